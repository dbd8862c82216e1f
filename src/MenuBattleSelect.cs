/*
 * Builds the battle-mode selection screen and routes the player onward from it. Init sets the
 * shared header, fills four button labels from the text catalog, fades in, and only then hands the
 * main button to the tutorial. OnTouchMainBattle turns a button index into a fade-out followed by
 * a screen load. OnBack fades out to the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuBattleSelect : BaseMenu
{
	private const string TXT_KEY_TITLE = "battleselect_title";
	private const string TXT_KEY_BTN_MAIN = "battleselect_main";
	private const string TXT_KEY_BTN_WEEK = "battleselect_week";
	private const string TXT_KEY_BTN_PVP = "battleselect_pvp";
	private const string TXT_KEY_BTN_EVENT = "battleselect_event";

	[SerializeField]
	private Text	m_MainText;

	[SerializeField]
	private Text m_EventText;

	[SerializeField]
	private Text m_SpecialText;

	[SerializeField]
	private Text m_PvPText;

	[SerializeField]
	private GameObject	m_MainButton;

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		CommonUI.ShowTitle(global::CommonUI.ContentTab.Battle, global::TextCatalog.GetText(global::TextCategory.Menu, TXT_KEY_TITLE, string.Empty));
		CommonUI.SetButtonLayout(global::CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();

		m_MainText.text = TextCatalog.GetText(TXT_KEY_BTN_MAIN, string.Empty);
		m_EventText.text = TextCatalog.GetText(TXT_KEY_BTN_EVENT, string.Empty);
		// The special-quest label is filled from the weekly text key, not from a key of its own.
		m_SpecialText.text = TextCatalog.GetText(TXT_KEY_BTN_WEEK, string.Empty);
		m_PvPText.text = TextCatalog.GetText(TXT_KEY_BTN_PVP, string.Empty);

		// The tutorial step runs in the fade-in callback, so it starts only once the screen is
		// visible.
		ScreenManager.FadeIn(delegate
		{
			TutorialManager.TutorialProcessRun(m_MainButton);
		});
	}

	/// <summary>
	/// Indices 0, 1 and 3 open the stage select with quest type Normal, Special or Event stored
	/// under "type". Index 2 opens the PvP select with no arguments, and any other index does
	/// nothing. For example, index 3 loads MenuStageBattleSelect with QuestType.Event.
	/// </summary>
	public void OnTouchMainBattle(int _index)
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		switch (_index)
		{
		case 0:
			dictionary["type"] = AppStrings.QuestType.Normal;
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(global::ScreenId.MenuStageBattleSelect, dictionary, false);
			});
			SoundManager.PlaySE(2);
			break;

		case 1:
			dictionary["type"] = AppStrings.QuestType.Special;
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(global::ScreenId.MenuStageBattleSelect, dictionary, false);
			});
			SoundManager.PlaySE(2);
			break;

		case 2:
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(ScreenId.MenuPvPBattleSelect, null, false);
			});
			SoundManager.PlaySE(2, false);
			break;

		case 3:
			dictionary["type"] = AppStrings.QuestType.Event;
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadMenu(global::ScreenId.MenuStageBattleSelect, dictionary, false);
			});
			SoundManager.PlaySE(2);
			break;
		}
	}

	protected override void OnBack()
	{
		base.OnBack();

		// Touch input is guarded before the fade-out starts.
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(global::ScreenId.MainMenu, null, true);
		});
	}
}
