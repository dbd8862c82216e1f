/*
 * Menu screen whose three click handlers each play a sound effect, then either start an
 * AssetLoader coroutine for the "card" category or fade out toward the main-story or event-story
 * voice menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VoiceMangeMenu : BaseMenu
{
	/// <summary>
	/// Cached fade-out callback for OnClickMainStory; the lambda is built on the first click and
	/// reused afterward, so repeated clicks allocate no new delegate.
	/// </summary>
	private static Action m_pSingleton;

	private static Action singleton;

	public void OnClickCardStory()
	{
		SoundManager.PlaySE(2u, false);
		base.StartCoroutine(AssetLoader.DeleteVoiceRoutine(TextCatalog.GetText(TextCategory.Menu, "voice_all_card_story", string.Empty), string.Empty, null, new string[] { "card" }));
	}

	public void OnClickEventStory()
	{
		SoundManager.PlaySE(2u, false);
		// Same caching as m_pSingleton, but wrapping the static LoadEventStoryVoiceMenu method.
		if (singleton == null)
		{
			singleton = LoadEventStoryVoiceMenu;
		}
		ScreenManager.FadeOut(singleton);
	}

	public void OnClickMainStory()
	{
		SoundManager.PlaySE(2u, false);
		if (m_pSingleton == null)
		{
			m_pSingleton = () =>
			{
				UnitySceneManager.LoadMenu(ScreenId.MainStoryVoiceMenu, null, false);
			};
		}
		ScreenManager.FadeOut(m_pSingleton);
	}

	private static void LoadEventStoryVoiceMenu()
	{
		UnitySceneManager.LoadMenu(ScreenId.EventStoryVoiceMenu, null, false);
	}

	public override void Init(Dictionary<string, object> dicParam)
	{
		base.Init(dicParam);
		CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextCategory.Menu, "voice_manage_menu_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();
		ScreenManager.FadeIn((Action)null);
	}

	protected override void OnBack()
	{
		base.OnBack();
		OnMoveTop();
	}
}
