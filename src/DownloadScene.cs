/*
 * Runs a download screen. Init reads the destination and download mode from the scene parameters
 * and gives the menu two callbacks. The menu calls DownloadConfirm to start the download, either
 * directly or after a popup. When the download ends it calls DownloadFinish, which clears the flag
 * set in Init and moves on to the next menu, the next scene or a short download check.
 */
using System.Collections.Generic;
using UnityEngine;

public class DownloadScene : BaseScene
{
	[SerializeField]
	[Header("--DL画面")]
	private DownloadMenu m_DownloadMenu;

	private Dictionary<string, object> m_NextSceneUserParam;

	private SceneName m_NextSceneType;

	private ScreenId m_NextMenu;

	private AssetDownloader.DownloadMode m_DownloadType;

	public override void Init(Dictionary<string, object> param)
	{
		base.Init(param);
		SoundManager.UninstallMusic();
		SoundManager.InstallMusic(true);
		SoundManager.PlayBGM(AppStrings.SceneId.MainMenu);
		m_NextSceneUserParam = ParamReader.ReadOrDefault<Dictionary<string, object>>(param, "passHash", null);
		m_NextSceneType = ParamReader.ReadOrDefault<SceneName>(param, "nextScene", SceneName.None);
		m_NextMenu = ParamReader.ReadOrDefault<ScreenId>(param, "nextMenu", ScreenId.None);
		// The mode is read as an int and cast, so a missing key gives mode 0.
		m_DownloadType = (AssetDownloader.DownloadMode)ParamReader.ReadOrDefault<int>(param, "dlType", 0);
		DownloadMenu.DisplayMode opt = ParamReader.ReadOrDefault<DownloadMenu.DisplayMode>(param, "tipsType", DownloadMenu.DisplayMode.Random);
		if (m_DownloadType == AssetDownloader.DownloadMode.Short || m_DownloadType == AssetDownloader.DownloadMode.Short4)
		{
			// DownloadFinish writes 0 back for the same two modes, so the mode checks there and
			// here must stay in step.
			PlayerPrefsStore.SaveInt(DeckDownloadState.ResourcesDownloading, 1);
		}
		MenuState downloadList = ParamReader.ReadOrDefault<MenuState>(param, "downloadList", null);
		if (downloadList == null)
		{
			m_DownloadMenu.Init(DownloadFinish, DownloadConfirm, opt);
		}
		else
		{
			m_DownloadMenu.Init(downloadList, DownloadFinish, DownloadConfirm, opt);
		}
		m_DownloadMenu.SetDispEnable(true);
	}

	private void DownloadFinish()
	{
		if (TutorialManager.IsTutorialIncomplete && (m_DownloadType == AssetDownloader.DownloadMode.Short2 || m_DownloadType == AssetDownloader.DownloadMode.Short3))
		{
			TutorialManager.TutorialProcessRun();
		}
		if (m_DownloadType == AssetDownloader.DownloadMode.Short || m_DownloadType == AssetDownloader.DownloadMode.Short4)
		{
			PlayerPrefsStore.SaveInt(DeckDownloadState.ResourcesDownloading, 0);
		}
		// With neither destination set, control returns to the startup check. A next menu takes
		// precedence over a next scene when both are set.
		if (m_NextMenu == ScreenId.None && m_NextSceneType == SceneName.None)
		{
			StartupFlow.BeginShortDownloadCheck(null);
		}
		else if (m_NextMenu != ScreenId.None)
		{
			ScreenManager.FadeOut((System.Action)(() => UnitySceneManager.LoadMenu(m_NextMenu, m_NextSceneUserParam, true)));
		}
		else
		{
			ScreenManager.FadeOut((System.Action)(() => UnitySceneManager.LoadScene(m_NextSceneType, m_NextSceneUserParam, true)));
		}
	}

	private void DownloadConfirm()
	{
		ScreenManager.FadeIn((System.Action)null);
		// With a popup instance, the download waits until the popup calls DownloadStart.
		if (PopupManager.IsHaveInstance())
		{
			PopupManager.PopupDLStart(DownloadStart);
		}
		else
		{
			m_DownloadMenu.StartDL(m_DownloadType);
		}
	}

	private void DownloadStart()
	{
		m_DownloadMenu.StartDL(m_DownloadType);
	}

	public DownloadScene()
	{
	}
}
