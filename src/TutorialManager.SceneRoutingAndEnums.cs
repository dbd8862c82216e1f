/*
 * Groups the scene-switching helpers and step enumerations used by TutorialManager. Each helper
 * method clears the common UI and then calls UnitySceneManager.LoadScene with a fixed scene and
 * the context's SceneArgs dictionary. BattleResultContext then shows a touch guard and adjusts
 * sound, and ConditionalSceneRouter picks between AssetLoader.OpenDownloadScene and a direct load
 * based on a bool. The contexts hold no logic beyond their fields, so the caller must set
 * SceneArgs (and Manager or Target) before using a helper. The enums define tutorial progress
 * steps, event conditions, battle description kinds and effect sizes.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	private sealed partial class BattleGenerateContext
	{
		/// <summary>
		/// This partial half holds only transition methods and reads SceneArgs, which it does not
		/// declare here. Each method makes one UI call followed by one LoadScene call, with no
		/// return value.
		/// </summary>
		internal void EnterBattleKeepingUi()
		{
			// Two UI-clearing calls appear across these contexts, CommonUI.DeactivateRootNow and
			// CommonUI.Hide. In every method the UI call comes before LoadScene.
			CommonUI.DeactivateRootNow();
			// Passes true as the third argument; OpenLengthOverlay differs from this method in the
			// scene and in passing false.
			UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
		}

		internal void OpenLengthOverlay()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, false);
		}

		internal void EnterSceneEightHidingUi()
		{
			// Uses CommonUI.Hide rather than DeactivateRootNow but loads MainMenu with the same
			// true flag as EnterBattleKeepingUi.
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
		}

		internal void HideUiLoadBattleReplace()
		{
			CommonUI.Hide();
			// Apart from the method name, HideUiLoadBattle differs from this method only in
			// passing true.
			UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, false);
		}

		internal void HideUiLoadBattle()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
		}

		internal void HideUiEnterDownload()
		{
			CommonUI.Hide();
			// HideUiEnterDownload and HideUiOverlayDownload have identical bodies, so either name
			// yields the same UI call and the same LoadScene arguments.
			UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, true);
		}

		internal void HideUiOverlayDownload()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, true);
		}

		internal void HideUiEnterBattleAlt()
		{
			CommonUI.Hide();
			// Same calls and arguments as HideUiLoadBattle.
			UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
		}

		internal void HideUiOverlayMainMenu()
		{
			CommonUI.Hide();
			// Passes false, unlike the other MainMenu load in this class.
			UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, false);
		}
	}

	/// <summary>
	/// Each method runs four steps in a fixed order: clear the UI, request the scene load, show the
	/// owner's touch guard, then make one SoundManager call. The methods differ only in which UI
	/// call, scene, load flag, sound method and sound flag they use.
	/// </summary>
	private sealed class BattleResultContext
	{
		/// <summary>
		/// This dictionary reference goes unchanged to every LoadScene call here. Whatever the
		/// caller stored, including null, is what the scene loader receives.
		/// </summary>
		internal Dictionary<string, object> SceneArgs;
		/// <summary>
		/// Must be assigned before any method runs. If it is null, ShowTouchGuard throws a
		/// NullReferenceException after LoadScene has already been called, and the sound step never
		/// happens.
		/// </summary>
		internal TutorialManager Manager;

		/// <summary>
		/// Worked case: hides the UI, loads Download with true, shows the touch guard, then calls
		/// StopMainBgm(true).
		/// </summary>
		internal void HideUiDownloadSoundOn()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, true);
			// The touch guard is shown only after the load request, so there is a window between
			// the UI call and this line where no guard is shown by this method.
			Manager.ShowTouchGuard();
			// Four sound calls appear across this class, StopMainBgm, StopBGM, PauseMusic and
			// PauseBgm, each taking one bool. The flag does not follow the method name in every
			// case; trust the literal, not the name.
			SoundManager.StopMainBgm(true);
		}

		internal void HideUiTitleSoundOff()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Title, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopMainBgm(false);
		}

		internal void HideUiLengthReplaceSoundOn()
		{
			CommonUI.Hide();
			// Passes false to LoadScene and true to PauseMusic, so the two flags are independent
			// of each other.
			UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(true);
		}

		internal void HideUiMainMenuStopBgmOn()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopBGM(true);
		}

		internal void HideUiLengthSoundOff()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.PauseBgm(false);
		}

		/// <summary>
		/// From here some methods use CommonUI.DeactivateRootNow instead of Hide. The scene, load
		/// flag and sound step stay the same kind as in the Hide variants.
		/// </summary>
		internal void UiHiddenSceneEightSoundOn()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(false);
		}

		/// <summary>
		/// Identical to UiHiddenSceneEightOverlayBgmOn below; both load MainMenu with true and call
		/// StopMainBgm(true).
		/// </summary>
		internal void UiHiddenSceneEightBgmOn()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopMainBgm(true);
		}

		internal void HideUiLengthReplaceStopBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		internal void UiHiddenDownloadReplaceSoundOff()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.PauseBgm(false);
		}

		internal void UiHiddenTestMenuOverlaySoundOn()
		{
			CommonUI.DeactivateRootNow();
			// One of the helpers targeting TestIphone5MainMenu, here with the load flag true.
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(true);
		}

		internal void HideUiLengthOverlayStopBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		internal void HideUiMainMenuOverlaySoundOff()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(false);
		}

		internal void UiHiddenDownloadOverlaySoundOn()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(true);
		}

		internal void HideUiStoryReplaceSoundOff()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Story, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.PauseBgm(false);
		}

		internal void HideUiLengthOverlaySoundOff()
		{
			CommonUI.Hide();
			// Shares scene and load flag with HideUiLengthOverlayStopBgm and
			// HideUiLengthOverlayBgmOff; only the sound call differs.
			UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(false);
		}

		internal void HideUiLengthOverlayBgmOff()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopMainBgm(false);
		}

		internal void HideUiTestMenuStopBgmOn()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopBGM(true);
		}

		internal void HideUiBootOverlayBgmOn()
		{
			CommonUI.Hide();
			// Loads Boot with false and then calls PauseBgm(true).
			UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.PauseBgm(true);
		}

		internal void UiHiddenStorySoundOn()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.Story, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.PauseBgm(true);
		}

		internal void UiHiddenBattleOverlayBgmOff()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopMainBgm(false);
		}

		internal void UiHiddenSceneEightReplaceBgmOff()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.PauseBgm(false);
		}

		internal void HideUiBootOverlayStopBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		internal void HideUiBattleStopBgm()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		internal void HideUiTitleOverlaySoundOff()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Title, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(false);
		}

		internal void UiHiddenTestMenuReplaceStopBgm()
		{
			CommonUI.DeactivateRootNow();
			// UiHiddenTestMenuReplaceStopBgmOff below has the same body, so both names give
			// StopBGM(false).
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		internal void UiHiddenMainMenuReplaceBgmOn()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.StopMainBgm(true);
		}

		internal void HideUiLengthOverlayStopBgmOn()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopBGM(true);
		}

		internal void HideUiStoryBgmOff()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Story, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopMainBgm(false);
		}

		internal void UiHiddenStoryOverlayStopBgm()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.Story, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopBGM(true);
		}

		internal void UiHiddenSceneEightOverlayBgmOn()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.StopMainBgm(true);
		}

		internal void UiHiddenBootOverlaySoundOff()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(false);
		}

		internal void HideUiBattleOverlayBgmOn()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.PauseBgm(true);
		}

		internal void HideUiLengthOverlaySoundOn()
		{
			CommonUI.Hide();
			// Despite sharing a name pattern with the Length helpers above, this one passes false
			// to LoadScene.
			UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(true);
		}

		internal void HideUiLengthOverlayStopBgmOff()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, false);
			Manager.ShowTouchGuard();
			// Passes true to StopBGM even though the method name ends in Off.
			SoundManager.StopBGM(true);
		}

		internal void UiHiddenLengthReplaceSoundOn()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(true);
		}

		internal void UiHiddenTestMenuReplaceStopBgmOff()
		{
			CommonUI.DeactivateRootNow();
			UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.StopBGM(false);
		}

		internal void HideUiBattleOverlaySoundOff()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(false);
		}

		internal void HideUiSceneEightReplaceSoundOn()
		{
			CommonUI.Hide();
			UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.PauseMusic(true);
		}

		internal void HideUiStoryOverlayBgmOn()
		{
			CommonUI.Hide();
			// Loads Story with false, then pauses BGM with true.
			UnitySceneManager.LoadScene(SceneName.Story, SceneArgs, false);
			Manager.ShowTouchGuard();
			SoundManager.PauseBgm(true);
		}
	}

	/// <summary>
	/// Each method turns one bool into one of two transitions. When it is true,
	/// AssetLoader.OpenDownloadScene receives Target, a scene and SceneArgs; when it is false,
	/// UnitySceneManager.LoadScene runs directly with a scene and a fixed flag. No UI, touch guard
	/// or sound call is made here.
	/// </summary>
	private sealed class ConditionalSceneRouter
	{
		/// <summary>
		/// Read only on the confirmed branch, so a declined call works whatever Target holds.
		/// </summary>
		internal MenuState Target;
		/// <summary>
		/// Shared by both branches of every method, so the same arguments reach either the download
		/// path or the direct load.
		/// </summary>
		internal Dictionary<string, object> SceneArgs;

		/// <summary>
		/// Worked case: true calls OpenDownloadScene(Target, Download, SceneArgs), and false calls
		/// LoadScene(MainMenu, SceneArgs, false).
		/// </summary>
		internal void RouteDownloadOrMainMenu(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Download, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, false);
			}
		}

		internal void RouteEventRaidOrDownload(bool confirmed)
		{
			if (confirmed)
			{
				// The confirmed branch passes MainMenu and the declined branch loads Download with
				// true, so the scenes are the reverse of RouteDownloadOrMainMenu.
				AssetLoader.OpenDownloadScene(Target, SceneName.MainMenu, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, true);
			}
		}

		internal void RouteDownloadOrBoot(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Download, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, false);
			}
		}

		internal void RouteBootOrTitle(bool confirmed)
		{
			if (confirmed)
			{
				// Boot goes to the download path, and the fallback loads Title with true.
				AssetLoader.OpenDownloadScene(Target, SceneName.Boot, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Title, SceneArgs, true);
			}
		}

		internal void RouteTestMenuOrMainMenu(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.TestIphone5MainMenu, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, false);
			}
		}

		internal void RouteMainMenuOverlay(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.MainMenu, SceneArgs);
			}
			else
			{
				// Both branches name MainMenu, so the bool only chooses between the download path
				// and a direct load with true.
				UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
			}
		}

		internal void RouteBootOrLength(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Boot, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, false);
			}
		}

		internal void RouteStoryOrDownload(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Story, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, true);
			}
		}

		internal void RouteStoryOrMainMenuOverlay(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Story, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, false);
			}
		}

		internal void RouteStoryOrLength(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Story, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, false);
			}
		}

		internal void RouteDownloadOrLength(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Download, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, true);
			}
		}

		internal void RouteTestMenuOrBattle(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.TestIphone5MainMenu, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
			}
		}

		internal void RouteTitleOrDownload(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Title, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, true);
			}
		}

		internal void RouteMainMenuOrBootOverlay(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.MainMenu, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, false);
			}
		}

		internal void RouteLengthOrTestMenu(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Length, SceneArgs);
			}
			else
			{
				// The fallback loads TestIphone5MainMenu with false.
				UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs, false);
			}
		}

		internal void RouteBootOrSceneEight(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Boot, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
			}
		}

		internal void RouteLengthOrBattleOverlay(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Length, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
			}
		}

		internal void RouteLengthOrBoot(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Length, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, true);
			}
		}

		internal void RouteStoryBoth(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Story, SceneArgs);
			}
			else
			{
				// Both branches use Story; true routes through OpenDownloadScene and false loads
				// Story with true.
				UnitySceneManager.LoadScene(SceneName.Story, SceneArgs, true);
			}
		}

		internal void RouteTitleOverlay(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Title, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Title, SceneArgs, true);
			}
		}

		internal void RouteEventRaidOrMainMenuOverlay(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.MainMenu, SceneArgs);
			}
			else
			{
				// Same body as RouteMainMenuOverlay.
				UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
			}
		}

		internal void RouteBootOrStoryOverlay(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.Boot, SceneArgs);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Story, SceneArgs, false);
			}
		}

		internal void RouteTestMenuOrBattleOverlay(bool confirmed)
		{
			if (confirmed)
			{
				AssetLoader.OpenDownloadScene(Target, SceneName.TestIphone5MainMenu, SceneArgs);
			}
			else
			{
				// Unlike RouteTestMenuOrBattle, the direct Battle load here passes false.
				UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, false);
			}
		}
	}

	// 機能解放によるリセット用のステップ定義.
	public enum EventCondition
	{
		/// <summary>
		/// Numbering starts at 0 and each later member is one higher, with no gaps.
		/// </summary>
		SkinshipAwaking = 0,
		SkinshipSeparation,
		BattleLoss,
		BattleSpecialQuest,
		BattlePvP,
		StoryCorrelation,
		GachaArmy,
		EditUnit,
		EventRaid,
		Friend,
		/// <summary>
		/// Max has the value 10, equal to the number of members before it, so it can bound a loop
		/// or size an array over those conditions.
		/// </summary>
		Max,
	}

	public enum BattleDescType
	{
		/// <summary>
		/// Two members, 0 and 1.
		/// </summary>
		AreaReward = 0,
		Recovery,
	}

	private enum EffectSize
	{
		/// <summary>
		/// Private to TutorialManager, with values 0 through 4 in declaration order.
		/// </summary>
		Small = 0,
		Middle,
		Big,
		ViewDialog,
		WindowDialog,
	}

	public enum TutorialProgress
	{
		/// <summary>
		/// Values are six-digit numbers whose leading digits group related steps, such as 101xxx
		/// for the prologue and 302xxx for card selection, with a counter in the last digits.
		/// Numeric order therefore follows the declaration order within each group.
		/// </summary>
		PrologueADV = 101001,
		PrologueADVEnd = 101002,
		OPMovie = 102001,
		OPMovieEnd = 102002,
		DateDL = 103001,
		DLEnd = 103002,
		UnionSelectStart = 201001,
		UnionSelectDesc = 201002,
		UnionSelect = 201003,
		GachaResult = 202001,
		GachaResultMenu = 202002,
		Story_0_1_Start = 203001,
		Story_0_1_Run = 203002,
		Story_0_1_End = 204001,
		DateDL2 = 205001,
		DLEnd2 = 205002,
		SkinshipMenuStart = 301001,
		SkinshipMenuStartDesc = 301002,
		SkinshipCardSelectStart = 302001,
		SkinshipCardSelect = 302002,
		SkinshipCardSelectOK = 302003,
		SkinshipCardMap = 302004,
		SkinshipItemTransfer = 302005,
		/// <summary>
		/// Nothing is named between 302006 and 302013; casting those integers yields enum values
		/// with no name, and Enum.IsDefined returns false for them.
		/// </summary>
		SkinshipItemTransferBef_1 = 302006,
		SkinshipItemTransferAft_4 = 302013,
		SkinshipItemTransferEnd = 302014,
		SkinshipADVStart = 303001,
		SkinshipADVRun = 303002,
		SkinshipADVEnd = 304001,
		SkinshipResult = 305001,
		SkinshipResultMapDesc = 305002,

		/// <summary>
		/// No member uses 401xxx; the battle steps begin at 402001, right after the skinship group
		/// ends at 305002.
		/// </summary>
		BattleTypeSelect = 402001,
		BattleTypeSelectDesc = 402002,
		BattleStageSelect = 403001,
		BattleStageSelectDesc = 403002,
		BattleStageSelectOK = 403003,
		BattleSupportSelect = 403004,
		BattleStartWait = 403005,
		BattleStartOK = 403006,
		BattleStart = 404001,
		BattleRun = 404002,
		BattleEnd = 405001,
		BattleResultLevelUp = 405002,
		BattleResultMission = 405003,
		BattleResultEnd = 405004,

		/// <summary>
		/// Story steps run from 502001 to 503007 with no 501xxx members.
		/// </summary>
		StoryTypeSelect = 502001,
		StoryTypeSelectDesc = 502002,
		StoryArmySelect = 503001,
		StoryArmySelectDesc = 503002,
		StoryChapterSelectDesc = 503003,
		StoryChapterSelect = 503004,
		StoryChapterOpen = 503005,
		StoryChapterUnlock = 503006,
		StoryChapterUnlockAft = 503007,

		/// <summary>
		/// Credit steps are numbered consecutively from 601001 to 601005.
		/// </summary>
		CreditStart = 601001,
		CreditDesc = 601002,
		CreditOptionBtActive = 601003,
		CreditMenuDesc = 601004,
		CreditEnd = 601005,

		ReviewMenuStart = 701001,
		ReviewMenuDesc = 701002,

		/// <summary>
		/// 9xxxxx: steps that TutorialProcess does not dispatch; nothing in the guided flow sets them.
		/// </summary>
		Battle = 900001,
		/// <summary>
		/// The 9xxxxx members count up by one from 900001 to 900031 with no gaps, so each is
		/// smaller than End.
		/// </summary>
		BattleWaitTmpStatus = 900002,
		ClearTutorial = 900003,
		SkinshipEnd = 900004,
		AppTokenCheck = 900005,
		BattleTitleSet = 900006,
		BootBgmPlay = 900007,
		CardDetailOpen = 900008,
		CardFrameView = 900009,
		CardStandView = 900010,
		CardStoryTitle = 900011,
		CreditView = 900012,
		DownloadDash = 900013,
		EventRaidRankingMenuResult = 900014,
		GachaResultList = 900015,
		GachaWindowOpen = 900016,
		ItemListOpen = 900017,
		LoginBonusStory = 900018,
		MainMenuReturn = 900019,
		MenuCoopMainMatchingConfirm = 900020,
		MenuSelectOpen = 900021,
		MoviePlay = 900022,
		PopUpSkinshipPointReleaseOff = 900023,
		SkinshipEvolutionResult = 900024,
		StoryCountView = 900025,
		StoryNameSelect = 900026,
		StoryReleaseStatus = 900027,
		StoryRewardReceive = 900028,
		TitleCdnCheck = 900029,
		TutorialSkipStory = 900030,
		WebsiteOpen = 900031,

		/// <summary>
		/// 999999 is larger than every other member, so any named step compares below End.
		/// </summary>
		End = 999999,
	}
}
