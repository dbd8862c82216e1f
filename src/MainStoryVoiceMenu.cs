/*
 * Menu for deleting main-story voice data, either for one army picked from a button group or for
 * all armies at once; going back fades out and then loads the voice management menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MainStoryVoiceMenu : BaseMenu
{
	public override void Init(Dictionary<string, object> initFields)
	{
		base.Init(initFields);
		CommonUI.ShowTitle(CommonUI.ContentTab.Story, TextCatalog.GetText(TextCategory.Menu, "mainstory_menu_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();
		ScreenManager.FadeIn((Action)null);
	}

	private void Start()
	{
		// The button group reports a zero-based index, which OnClickArmy turns into a union id.
		this.m_ArmyGroup.onClickEvent += new Action<int>(this.OnClickArmy);
	}

	private void OnClickArmy(int index)
	{
		SoundManager.PlaySE(2, false);
		// Union ids start at 1, so index 0 becomes id 1 and path "main/1".
		uint unionId = (uint)(index + 1);
		UnionData union = MasterDataTable<UnionData>.GetRecord(unionId.ToString());
		base.StartCoroutine(AssetLoader.DeleteVoiceRoutine(union.Name + TextCatalog.GetText(TextCategory.Menu, "voice_union", string.Empty), string.Empty, null, new string[]
		{
			"main/" + unionId.ToString()
		}));
	}

	public void OnAllDelete()
	{
		SoundManager.PlaySE(2, false);
		// Passes the parent path "main" instead of a per-union "main/N" path.
		base.StartCoroutine(AssetLoader.DeleteVoiceRoutine(TextCatalog.GetText(TextCategory.Menu, "voice_all_union", string.Empty), string.Empty, null, new string[]
		{
			"main"
		}));
	}

	protected override void OnBack()
	{
		base.OnBack();
		// The menu load runs in the fade-out callback, so the scene changes only after the fade
		// ends.
		ScreenManager.FadeOut(delegate()
		{
			UnitySceneManager.LoadMenu(ScreenId.VoiceManageMenu, null, false);
		});
	}

	[SerializeField]
	[Header("--軍ボタングループ")]
	private MenuButtonGroup m_ArmyGroup;
}
