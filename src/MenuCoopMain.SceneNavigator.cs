/*
 * Routes the player to a scene after a voice-data check. Each Request method passes VoiceData and
 * one bool callback to AssetLoader.EnsureVoiceAvailable. On true, a callback opens the download
 * scene for its target through AssetLoader.OpenDownloadScene. On false, it loads a scene directly
 * with UnitySceneManager.LoadScene, sometimes a different scene, passing SceneParams and a fixed
 * third flag. VoiceData and SceneParams are read on every route. The Invoke methods only forward
 * to OnReady, and CoopMenuIterator keeps the state of a routine that Dispose2 ends and Reset5
 * refuses to restart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MenuCoopMain : BaseMenu
{
	private sealed partial class SceneNavigator
	{
		internal void ShowLengthOrTitle(bool available)
		{
			// True takes the download route and false the direct load, and every Show and Load
			// callback below splits the same way.
			if (available)
			{
				// The download screen targets Length, but the fallback goes to Title, not Length.
				AssetLoader.OpenDownloadScene(VoiceData, SceneName.Length, SceneParams);
			}
			else
			{
				// This direct load passes false as its last argument, as ShowBootOrTitle and
				// ShowLengthScene do; every other fallback here passes true.
				UnitySceneManager.LoadScene(SceneName.Title, SceneParams, false);
			}
		}

		/// <summary>
		/// RequestBootScene uses this callback, and it is the only request here that reaches Boot.
		/// Both branches target Boot.
		/// </summary>
		internal void ShowBoot(bool available)
		{
			if (available)
			{
				AssetLoader.OpenDownloadScene(VoiceData, SceneName.Boot, SceneParams);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Boot, SceneParams, true);
			}
		}

		internal void RequestBootLoad()
		{
			// Same callback as RequestLengthScene and RequestLengthOrIphone5Menu, so despite the
			// name this leads to Length or TestIphone5MainMenu, never Boot.
			AssetLoader.EnsureVoiceAvailable(VoiceData, ShowLengthOrIphone5Menu);
		}

		internal void ShowBootOrTitle(bool available)
		{
			if (available)
			{
				AssetLoader.OpenDownloadScene(VoiceData, SceneName.Boot, SceneParams);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Title, SceneParams, false);
			}
		}

		internal void RequestBootScene()
		{
			AssetLoader.EnsureVoiceAvailable(VoiceData, ShowBoot);
		}

		/// <summary>
		/// Same branches and flag as LoadStoryScene. RequestStoryScene passes this one and
		/// RequestStoryLoad passes the other, so both reach Story either way.
		/// </summary>
		internal void ShowStoryOrFallback(bool available)
		{
			if (available)
			{
				AssetLoader.OpenDownloadScene(VoiceData, SceneName.Story, SceneParams);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Story, SceneParams, true);
			}
		}

		internal void RequestLengthScene()
		{
			AssetLoader.EnsureVoiceAvailable(VoiceData, ShowLengthOrIphone5Menu);
		}

		internal void ShowLengthOrIphone5Menu(bool available)
		{
			if (available)
			{
				AssetLoader.OpenDownloadScene(VoiceData, SceneName.Length, SceneParams);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneParams, true);
			}
		}

		internal void RequestStoryScene()
		{
			AssetLoader.EnsureVoiceAvailable(VoiceData, ShowStoryOrFallback);
		}

		internal void RequestTitleScene()
		{
			AssetLoader.EnsureVoiceAvailable(VoiceData, ShowTitleOrStory);
		}

		/// <summary>
		/// InvokeCompletion, InvokeFinished and InvokeReturn all call OnReady.
		/// </summary>
		internal void InvokeCompletion()
		{
			// None of the three Invoke methods keeps a flag, so calling them twice calls OnReady
			// twice.
			OnReady();
		}

		internal void InvokeFinished()
		{
			OnReady();
		}

		internal void ShowLengthScene(bool available)
		{
			if (available)
			{
				AssetLoader.OpenDownloadScene(VoiceData, SceneName.Length, SceneParams);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Length, SceneParams, false);
			}
		}

		internal void LoadStoryScene(bool available)
		{
			if (available)
			{
				AssetLoader.OpenDownloadScene(VoiceData, SceneName.Story, SceneParams);
			}
			else
			{
				// Uses LoadScene where the other fallbacks use ChangeScene; keep them distinct if
				// the two calls differ.
				UnitySceneManager.LoadScene(SceneName.Story, SceneParams, true);
			}
		}

		internal void ShowTitleOrStory(bool available)
		{
			if (available)
			{
				AssetLoader.OpenDownloadScene(VoiceData, SceneName.Title, SceneParams);
			}
			else
			{
				// The download screen targets Title, while the fallback goes to Story.
				UnitySceneManager.LoadScene(SceneName.Story, SceneParams, true);
			}
		}

		/// <summary>
		/// Differs from ShowLengthScene only in the true flag on the direct load. RequestLengthLoad
		/// uses this callback and RequestLengthFallback uses the other.
		/// </summary>
		internal void LoadLengthScene(bool available)
		{
			if (available)
			{
				AssetLoader.OpenDownloadScene(VoiceData, SceneName.Length, SceneParams);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Length, SceneParams, true);
			}
		}

		internal void InvokeReturn()
		{
			OnReady();
		}

		internal void RequestLengthOrIphone5Menu()
		{
			AssetLoader.EnsureVoiceAvailable(VoiceData, ShowLengthOrIphone5Menu);
		}

		internal void RequestLengthFallback()
		{
			AssetLoader.EnsureVoiceAvailable(VoiceData, ShowLengthScene);
		}

		internal void RequestLengthLoad()
		{
			AssetLoader.EnsureVoiceAvailable(VoiceData, LoadLengthScene);
		}

		internal void RequestMainMenuOrTitle()
		{
			// Both MainMenuOrTitle variants pass the same callback, OnStoryFadeDone.
			AssetLoader.EnsureVoiceAvailable(VoiceData, OnStoryFadeDone);
		}

		internal void RequestMainMenuOrTitleAlt()
		{
			AssetLoader.EnsureVoiceAvailable(VoiceData, OnStoryFadeDone);
		}

		/// <summary>
		/// The download route targets Story, but the direct load goes to MainMenu and passes true.
		/// </summary>
		internal void ShowStoryOrMainMenu(bool available)
		{
			if (available)
			{
				AssetLoader.OpenDownloadScene(VoiceData, SceneName.Story, SceneParams);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.MainMenu, SceneParams, true);
			}
		}

		internal void RequestStoryLoad()
		{
			AssetLoader.EnsureVoiceAvailable(VoiceData, LoadStoryScene);
		}
	}

	private sealed partial class CoopMenuIterator
	{
		internal bool isEventSession;
		internal Color storyButtonColor;
		internal Action onComplete;
		internal MenuCoopMain owner;
		internal object current;
		internal bool IsDisposing;
		/// <summary>
		/// Set to -1 on disposal.
		/// </summary>
		internal int state;
		private CallbackScope callbackScope;
		private RewardCallbacks rewardCallbacks;

		public void Dispose2()
		{
			// Marks the routine as finished so it goes no further.
			IsDisposing = true;
			state = -1;
		}

		public void Reset5()
		{
			// Restarting the routine is not supported.
			throw new NotSupportedException();
		}
	}
}
