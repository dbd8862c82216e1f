/*
 * Builds the present box screen: Init shows the common UI, title and home button, then initialises
 * the list with the atlas. In the callback passed to the list, the screen fades in and the touch
 * guard is turned off. Going back turns the touch guard on, fades out and then loads the main
 * menu.
 */
using UnityEngine;

public class PresentBoxMenu : BaseMenu
{
	private const string TXT_KEY_TITLE = "menu_prebox_title";

	[SerializeField]
	[Header("--アトラス")]
	private UnityUIAtlas m_Atlas;

	[SerializeField]
	[Header("--プレゼントボックスリスト")]
	private PresentBoxList m_PresentBoxList;

	private PresentListScreen m_PresentBoxData;

	public override void Init(System.Collections.Generic.Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.Show(CommonUI.MenuKind.PvPSelect);
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutB);
		CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText("menu_prebox_title", string.Empty));
		CommonUI.ShowHome();
		m_PresentBoxList.Init(m_Atlas, delegate
		{
			ScreenManager.FadeIn(delegate
			{
				ScreenManager.TouchGuardEnabled = false;
			});
		});
	}

	protected override void OnBack()
	{
		base.OnBack();
		// The guard goes on before the fade starts, so touches are blocked until the main menu
		// load is requested.
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
		});
	}
}
