/*
 * Holds one-call helpers that TutorialManager's nested context classes use to set tutorial
 * progress flags, open menu screens and switch scenes. DialogProgressContext writes a flag in
 * Manager.ProgressFlags at its Index and then runs ChangedCallback, skipping both when its guard
 * against DefaultProgressId matches. CharaNameFadeContext changes the manager's touch guard and
 * then hands a ScreenId and its MenuOptions dictionary to UnitySceneManager.LoadMenu.
 * SceneLoader2, SceneTransitions and BattleGenerateContext each hold one options dictionary and
 * pass it with a SceneName to UnitySceneManager.LoadScene; BattleGenerateContext changes CommonUI
 * first. Each helper reads its fields at call time, so Manager and the options must be assigned
 * before a helper runs.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    private sealed partial class DialogProgressContext
    {
        /// <summary>
        /// The guard compares Index + 1 with DefaultProgressId, while the write targets
        /// ProgressFlags[Index]. Example: with Index 3 and DefaultProgressId 4 the sum is 4, so
        /// nothing is written and ChangedCallback does not run; with Index 4 the sum is 5, so
        /// ProgressFlags[4] becomes false and the callback fires.
        /// </summary>
        internal void DisableNextToggle(object arg)
        {
            if (Index + 1 != TutorialManager.DefaultProgressId)
            {
                Manager.ProgressFlags[Index] = false;
                // Runs after the write, so anything the callback reads from ProgressFlags already
                // holds the new value; it fires even if the flag was false before.
                ChangedCallback();
            }
        }

        /// <summary>
        /// The + 0 guard compares Index itself. With Index 4 and DefaultProgressId 4 the flag is
        /// left alone and no callback runs; with Index 3 ProgressFlags[3] becomes true and
        /// ChangedCallback runs.
        /// </summary>
        internal void EnableToggle(object arg)
        {
            if (Index + 0 != TutorialManager.DefaultProgressId)
            {
                Manager.ProgressFlags[Index] = true;
                ChangedCallback();
            }
        }

        /// <summary>
        /// Same body as DisableNextToggle: the Index + 1 guard, a false write at Index, then
        /// ChangedCallback. The two are separate bodies, so editing one does not change the other.
        /// </summary>
        internal void DisableFollowingToggle(object arg)
        {
            if (Index + 1 != TutorialManager.DefaultProgressId)
            {
                Manager.ProgressFlags[Index] = false;
                ChangedCallback();
            }
        }

        /// <summary>
        /// Counterpart of EnableToggle with the same + 0 guard, writing false instead of true at
        /// Index.
        /// </summary>
        internal void DisableToggle(object arg)
        {
            if (Index + 0 != TutorialManager.DefaultProgressId)
            {
                Manager.ProgressFlags[Index] = false;
                ChangedCallback();
            }
        }

        /// <summary>
        /// Identical to EnableToggle and EnableOwnToggle: sets the flag at Index to true unless
        /// Index equals DefaultProgressId.
        /// </summary>
        internal void EnableCurrentToggle(object arg)
        {
            if (Index + 0 != TutorialManager.DefaultProgressId)
            {
                Manager.ProgressFlags[Index] = true;
                ChangedCallback();
            }
        }

        /// <summary>
        /// Sets ProgressFlags[Index] to true unless Index + 1 equals DefaultProgressId. With Index
        /// 3 and DefaultProgressId 4 nothing happens; EnableFollowingToggle and
        /// EnableSubsequentToggle have this same body.
        /// </summary>
        internal void EnableNextToggle(object arg)
        {
            if (Index + 1 != TutorialManager.DefaultProgressId)
            {
                Manager.ProgressFlags[Index] = true;
                ChangedCallback();
            }
        }

        internal void EnableFollowingToggle(object arg)
        {
            if (Index + 1 != TutorialManager.DefaultProgressId)
            {
                Manager.ProgressFlags[Index] = true;
                ChangedCallback();
            }
        }

        /// <summary>
        /// With Index 0 and DefaultProgressId 1 this helper leaves ProgressFlags[0] untouched,
        /// while EnableCurrentToggle would set it to true because its guard compares 0 with 1.
        /// </summary>
        internal void EnableSubsequentToggle(object arg)
        {
            if (Index + 1 != TutorialManager.DefaultProgressId)
            {
                Manager.ProgressFlags[Index] = true;
                ChangedCallback();
            }
        }

        internal void EnableOwnToggle(object arg)
        {
            if (Index + 0 != TutorialManager.DefaultProgressId)
            {
                Manager.ProgressFlags[Index] = true;
                ChangedCallback();
            }
        }
    }

    /// <summary>
    /// Each helper is parameterless, so it matches System.Action. Every method named Guarded calls
    /// HideTouchGuard and every method named Prepared calls ShowTouchGuard, and in each helper the
    /// touch guard change comes before LoadMenu.
    /// </summary>
    private sealed class CharaNameFadeContext
    {
        /// <summary>
        /// Sent unchanged to every LoadMenu call below; the field is read when a helper runs, so
        /// assigning a new dictionary between calls changes what the next helper sends.
        /// </summary>
        internal Dictionary<string, object> MenuOptions;

        /// <summary>
        /// Must be set before any helper runs: each helper first calls a touch guard method on it,
        /// which throws NullReferenceException while it is null, and LoadMenu is then never
        /// reached.
        /// </summary>
        internal TutorialManager Manager;

        /// <summary>
        /// Leaves both fields null, so they must be assigned after construction and before any
        /// helper is called.
        /// </summary>
        public CharaNameFadeContext()
        {
        }

        internal void GuardedFadeMenuKeepFirst()
        {
            // The guard is hidden before LoadMenu starts, so if LoadMenu throws the guard stays
            // hidden.
            Manager.HideTouchGuard();
            // A raw int cast to ScreenId; C# accepts such a cast whether or not the enum defines
            // the value, so only LoadMenu decides what it opens. The trailing true selects the
            // three-argument form, while helpers without it use LoadMenu's two-argument form.
            UnitySceneManager.LoadMenu((ScreenId)(-111), MenuOptions, true);
        }

        internal void PreparedOpenEmptyMenuReset()
        {
            Manager.ShowTouchGuard();
            // Uses the named member MenuEmpty and no third argument.
            UnitySceneManager.LoadMenu(ScreenId.MenuEmpty, MenuOptions);
        }

        internal void PreparedShowMenuReset()
        {
            Manager.ShowTouchGuard();
            // ScreenId 60 goes here without the third argument; PreparedSwapMenuKeepSixth sends
            // the same 60 with true and the same ShowTouchGuard call, so the two differ only in
            // that flag.
            UnitySceneManager.LoadMenu((ScreenId)60, MenuOptions);
        }

        internal void GuardedReturnMenuReset()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-22), MenuOptions);
        }

        internal void PreparedOpenMenuResetSecond()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)112, MenuOptions);
        }

        internal void GuardedSwapMenuKeepSecond()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)80, MenuOptions, true);
        }

        internal void GuardedOpenMenuKeepThird()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-126), MenuOptions, true);
        }

        internal void GuardedSwapMenuKeepThird()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)81, MenuOptions, true);
        }

        internal void GuardedOpenMenuResetThird()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-92), MenuOptions);
        }

        internal void GuardedOpenGachaKeep()
        {
            Manager.HideTouchGuard();
            // GachaResultAnimation is also opened by PreparedOpenGachaReset, which shows the guard
            // instead of hiding it and omits true, so the two differ in both the guard and the
            // flag.
            UnitySceneManager.LoadMenu(ScreenId.GachaResultAnimation, MenuOptions, true);
        }

        internal void GuardedShowCreditsKeep()
        {
            Manager.HideTouchGuard();
            // OptionCredit is opened only by this helper, with the guard hidden and true passed.
            UnitySceneManager.LoadMenu(ScreenId.OptionCredit, MenuOptions, true);
        }

        internal void PreparedFadeMenuKeepSecond()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-123), MenuOptions, true);
        }

        internal void GuardedOpenMenuKeepFourth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-25), MenuOptions, true);
        }

        internal void PreparedOpenMenuKeepFifth()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)119, MenuOptions, true);
        }

        /// <summary>
        /// Passes true as the third argument, so its LoadMenu call has the same form as the Keep
        /// helpers; pick a helper by the arguments it sends rather than by its suffix.
        /// </summary>
        internal void GuardedShowMenuResetFifth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)103, MenuOptions, true);
        }

        internal void GuardedOpenMenuResetSixth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)92, MenuOptions);
        }

        /// <summary>
        /// Same guard change and the same call, ScreenId -3 with true, as GuardedSwapMenuKeepFifth.
        /// </summary>
        internal void GuardedShowMenuKeepSixth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-3), MenuOptions, true);
        }

        /// <summary>
        /// Passes true like the Keep helpers; ScreenId 84 is loaded only here, after the guard is
        /// shown.
        /// </summary>
        internal void PreparedSwapMenuResetSecond()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)84, MenuOptions, true);
        }

        /// <summary>
        /// ScreenId -4 with true; PreparedFadeMenuResetFifth loads the same -4 after the same
        /// ShowTouchGuard call but without the third argument.
        /// </summary>
        internal void PreparedOpenMenuKeepSeventh()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-4), MenuOptions, true);
        }

        internal void GuardedOpenMenuResetSeventh()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)91, MenuOptions);
        }

        /// <summary>
        /// Identical to PreparedSwapMenuKeepSeventh: guard shown, ScreenId -50, true.
        /// </summary>
        internal void PreparedSwapMenuKeepThird()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-50), MenuOptions, true);
        }

        /// <summary>
        /// MenuStillStory is loaded only here, after the guard is shown and with true passed.
        /// </summary>
        internal void PreparedOpenStillStoryKeep()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu(ScreenId.MenuStillStory, MenuOptions, true);
        }

        internal void GuardedSwapMenuKeepFourth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)74, MenuOptions, true);
        }

        /// <summary>
        /// ScreenId -69 with true after showing the guard; GuardedFadeMenuKeepFifth sends the same
        /// -69 and true but hides the guard first.
        /// </summary>
        internal void PreparedFadeMenuKeepThird()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-69), MenuOptions, true);
        }

        internal void GuardedSwapMenuKeepFifth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-3), MenuOptions, true);
        }

        internal void GuardedFadeMenuResetFourth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)127, MenuOptions);
        }

        internal void PreparedSwapMenuKeepSixth()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)60, MenuOptions, true);
        }

        /// <summary>
        /// Same ScreenId and guard call as PreparedOpenMenuKeepSeventh, but without true.
        /// </summary>
        internal void PreparedFadeMenuResetFifth()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-4), MenuOptions);
        }

        internal void PreparedSwapMenuResetThird()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)115, MenuOptions);
        }

        internal void PreparedSwapMenuResetFourth()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-31), MenuOptions);
        }

        internal void GuardedFadeMenuKeepFifth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-69), MenuOptions, true);
        }

        internal void GuardedShowMenuKeepSeventh()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-84), MenuOptions, true);
        }

        internal void PreparedSwapMenuResetFifth()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-83), MenuOptions);
        }

        internal void GuardedFadeMenuKeepSixth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-89), MenuOptions, true);
        }

        internal void GuardedShowMenuResetSixth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-45), MenuOptions);
        }

        /// <summary>
        /// Shows the guard and omits true, the reverse of GuardedOpenGachaKeep on both points.
        /// </summary>
        internal void PreparedOpenGachaReset()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu(ScreenId.GachaResultAnimation, MenuOptions);
        }

        internal void GuardedShowMenuKeepEighth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)99, MenuOptions, true);
        }

        internal void PreparedSwapMenuResetSixth()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-58), MenuOptions);
        }

        internal void GuardedFadeMenuResetSeventh()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-104), MenuOptions);
        }

        internal void PreparedSwapMenuKeepSeventh()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-50), MenuOptions, true);
        }

        internal void GuardedFadeMenuKeepSeventh()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-16), MenuOptions, true);
        }

        internal void PreparedSwapMenuResetSeventh()
        {
            Manager.ShowTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)(-107), MenuOptions);
        }

        internal void GuardedOpenMenuKeepEighth()
        {
            Manager.HideTouchGuard();
            UnitySceneManager.LoadMenu((ScreenId)79, MenuOptions, true);
        }

        internal void GuardedOpenMenuResetEighth()
        {
            Manager.HideTouchGuard();
            // The last helper; like every Guarded helper it leaves the touch guard hidden, here
            // with no third argument.
            UnitySceneManager.LoadMenu((ScreenId)76, MenuOptions);
        }
    }

    /// <summary>
    /// One LoadOptions dictionary is shared by all helpers here. Every method whose name contains
    /// Stacked passes true as LoadScene's third argument and every one whose name contains Direct
    /// omits it; the Load or Push prefix does not change the call, as PushStoryDirect and
    /// LoadStoryDirect show.
    /// </summary>
    private sealed class SceneLoader2
    {
        /// <summary>
        /// No constructor sets it, so it stays null until assigned; LoadScene receives whatever it
        /// holds at call time.
        /// </summary>
        internal Dictionary<string, object> LoadOptions;

        internal void LoadBootStacked()
        {
            // LoadBootStackedAgain makes this same call, Boot with true; the two are separate
            // bodies.
            UnitySceneManager.LoadScene(SceneName.Boot, LoadOptions, true);
        }

        internal void PushMainMenuDirect()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, LoadOptions);
        }

        internal void PushBootDirect()
        {
            // The only Boot load in this class without the third argument.
            UnitySceneManager.LoadScene(SceneName.Boot, LoadOptions);
        }

        internal void LoadStoryStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Story, LoadOptions, true);
        }

        internal void PushStoryDirect()
        {
            UnitySceneManager.LoadScene(SceneName.Story, LoadOptions);
        }

        internal void PushDownloadStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Download, LoadOptions, true);
        }

        internal void LoadTestIphone5Direct()
        {
            // The only TestIphone5MainMenu load in this class, and it omits the third argument.
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, LoadOptions);
        }

        internal void LoadLengthStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Length, LoadOptions, true);
        }

        internal void PushBattleDirect()
        {
            UnitySceneManager.LoadScene(SceneName.Battle, LoadOptions);
        }

        internal void LoadBootStackedAgain()
        {
            UnitySceneManager.LoadScene(SceneName.Boot, LoadOptions, true);
        }

        internal void PushMainMenuDirectAgain()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, LoadOptions);
        }

        /// <summary>
        /// Same call as PushMainMenuDirect and PushMainMenuDirectAgain: MainMenu without true.
        /// </summary>
        internal void LoadMainMenuDirect()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, LoadOptions);
        }

        internal void PushDownloadStackedAgain()
        {
            UnitySceneManager.LoadScene(SceneName.Download, LoadOptions, true);
        }

        internal void LoadLengthStackedAgain()
        {
            UnitySceneManager.LoadScene(SceneName.Length, LoadOptions, true);
        }

        internal void LoadStoryDirect()
        {
            UnitySceneManager.LoadScene(SceneName.Story, LoadOptions);
        }

        /// <summary>
        /// Third copy of the Length load with true, after LoadLengthStacked and
        /// LoadLengthStackedAgain.
        /// </summary>
        internal void LoadLengthStackedThird()
        {
            UnitySceneManager.LoadScene(SceneName.Length, LoadOptions, true);
        }

        internal void LoadBattleDirect()
        {
            UnitySceneManager.LoadScene(SceneName.Battle, LoadOptions);
        }

        internal void PushBattleDirectAgain()
        {
            UnitySceneManager.LoadScene(SceneName.Battle, LoadOptions);
        }

        /// <summary>
        /// (SceneName)8 is a raw cast that C# does not check against the enum's members; the same
        /// value appears in the fallback helpers of the next two classes.
        /// </summary>
        internal void PushFallbackSceneDirect()
        {
            UnitySceneManager.LoadScene((SceneName)8, LoadOptions);
        }
    }

    /// <summary>
    /// Follows the SceneLoader2 pattern with TransitionOptions: every name containing Stacked
    /// passes true and every name containing Direct omits it. Suffixes such as Alt, Second and
    /// Third only separate bodies that make identical calls, for example LoadMainMenuDirect,
    /// LoadMainMenuDirectAlt, LoadMainMenuDirectSecond, LoadMainMenuDirectThird, PushMainMenuDirect
    /// and PushMainMenuDirectAlt.
    /// </summary>
    private sealed class SceneTransitions
    {
        /// <summary>
        /// Null until assigned; every helper reads it when called and passes it straight to
        /// LoadScene.
        /// </summary>
        internal Dictionary<string, object> TransitionOptions;

        internal void LoadMainMenuStacked()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, TransitionOptions, true);
        }

        internal void PushLengthStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Length, TransitionOptions, true);
        }

        internal void PushDownloadStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Download, TransitionOptions, true);
        }

        /// <summary>
        /// Length without true; LoadLengthDirect and PushLengthDirectAlt make the same call, while
        /// PushLengthStacked and LoadLengthStacked add true.
        /// </summary>
        internal void PushLengthDirect()
        {
            UnitySceneManager.LoadScene(SceneName.Length, TransitionOptions);
        }

        internal void LoadBattleDirect()
        {
            UnitySceneManager.LoadScene(SceneName.Battle, TransitionOptions);
        }

        internal void LoadMainMenuDirect()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, TransitionOptions);
        }

        internal void LoadIphone5TestStacked()
        {
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, TransitionOptions, true);
        }

        internal void LoadLengthStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Length, TransitionOptions, true);
        }

        internal void LoadIphone5TestDirect()
        {
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, TransitionOptions);
        }

        internal void PushStoryStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Story, TransitionOptions, true);
        }

        internal void PushTitleStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Title, TransitionOptions, true);
        }

        internal void PushBattleStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Battle, TransitionOptions, true);
        }

        internal void PushTitleDirect()
        {
            UnitySceneManager.LoadScene(SceneName.Title, TransitionOptions);
        }

        /// <summary>
        /// Raw SceneName 8 without true; PushFallbackDirectAlt is identical, and
        /// PushFallbackStacked and LoadFallbackStacked add true.
        /// </summary>
        internal void PushFallbackDirect()
        {
            UnitySceneManager.LoadScene((SceneName)8, TransitionOptions);
        }

        internal void PushStoryStackedAlt()
        {
            UnitySceneManager.LoadScene(SceneName.Story, TransitionOptions, true);
        }

        internal void LoadBattleDirectAlt()
        {
            UnitySceneManager.LoadScene(SceneName.Battle, TransitionOptions);
        }

        internal void LoadMainMenuStackedAlt()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, TransitionOptions, true);
        }

        internal void PushBootDirect()
        {
            // The only Boot load in this class without the third argument; LoadBootStacked,
            // LoadBootStackedAlt and PushBootStacked all pass true.
            UnitySceneManager.LoadScene(SceneName.Boot, TransitionOptions);
        }

        internal void LoadMainMenuDirectAlt()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, TransitionOptions);
        }

        internal void LoadBootStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Boot, TransitionOptions, true);
        }

        internal void LoadBattleStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Battle, TransitionOptions, true);
        }

        internal void PushTitleStackedAlt()
        {
            UnitySceneManager.LoadScene(SceneName.Title, TransitionOptions, true);
        }

        internal void PushIphone5TestDirect()
        {
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, TransitionOptions);
        }

        internal void LoadBootStackedAlt()
        {
            UnitySceneManager.LoadScene(SceneName.Boot, TransitionOptions, true);
        }

        internal void LoadMainMenuDirectSecond()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, TransitionOptions);
        }

        internal void LoadTitleDirect()
        {
            UnitySceneManager.LoadScene(SceneName.Title, TransitionOptions);
        }

        /// <summary>
        /// The only Download load in this class without the third argument; PushDownloadStacked
        /// passes true.
        /// </summary>
        internal void LoadDownloadDirect()
        {
            UnitySceneManager.LoadScene(SceneName.Download, TransitionOptions);
        }

        internal void PushFallbackStacked()
        {
            UnitySceneManager.LoadScene((SceneName)8, TransitionOptions, true);
        }

        internal void PushBootStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Boot, TransitionOptions, true);
        }

        internal void PushStoryDirect()
        {
            UnitySceneManager.LoadScene(SceneName.Story, TransitionOptions);
        }

        internal void LoadFallbackStacked()
        {
            UnitySceneManager.LoadScene((SceneName)8, TransitionOptions, true);
        }

        internal void PushTitleStackedSecond()
        {
            UnitySceneManager.LoadScene(SceneName.Title, TransitionOptions, true);
        }

        internal void PushMainMenuDirect()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, TransitionOptions);
        }

        internal void LoadMainMenuStackedSecond()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, TransitionOptions, true);
        }

        internal void LoadTitleStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Title, TransitionOptions, true);
        }

        internal void PushMainMenuStacked()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, TransitionOptions, true);
        }

        internal void LoadMainMenuDirectThird()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, TransitionOptions);
        }

        internal void LoadStoryStacked()
        {
            UnitySceneManager.LoadScene(SceneName.Story, TransitionOptions, true);
        }

        internal void LoadTitleStackedAlt()
        {
            UnitySceneManager.LoadScene(SceneName.Title, TransitionOptions, true);
        }

        /// <summary>
        /// Same call as LoadIphone5TestStacked; the Direct variants of this scene omit true.
        /// </summary>
        internal void LoadIphone5TestStackedAlt()
        {
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, TransitionOptions, true);
        }

        internal void LoadLengthDirect()
        {
            UnitySceneManager.LoadScene(SceneName.Length, TransitionOptions);
        }

        internal void PushLengthDirectAlt()
        {
            UnitySceneManager.LoadScene(SceneName.Length, TransitionOptions);
        }

        internal void LoadIphone5TestDirectAlt()
        {
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, TransitionOptions);
        }

        internal void PushFallbackDirectAlt()
        {
            UnitySceneManager.LoadScene((SceneName)8, TransitionOptions);
        }

        /// <summary>
        /// Last of six helpers that all load MainMenu with TransitionOptions and no third argument.
        /// </summary>
        internal void PushMainMenuDirectAlt()
        {
            UnitySceneManager.LoadScene(SceneName.MainMenu, TransitionOptions);
        }
    }

    private sealed partial class BattleGenerateContext
    {
        /// <summary>
        /// Passed to every LoadScene call in this class after the CommonUI step; nothing here
        /// assigns it, so it is null until set.
        /// </summary>
        internal Dictionary<string, object> SceneArgs;

        /// <summary>
        /// Every PrepareUi helper calls CommonUI.DeactivateRootNow and every HideUi helper calls
        /// CommonUI.Hide, each before LoadScene, so the common UI has already changed when the load
        /// starts and stays changed if LoadScene throws.
        /// </summary>
        internal void PrepareUiPushBootStacked()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, true);
        }

        /// <summary>
        /// Differs from PrepareUiPushTitleStacked only in using Hide instead of DeactivateRootNow;
        /// both load Title with true.
        /// </summary>
        internal void HideUiPushTitleStacked()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Title, SceneArgs, true);
        }

        internal void PrepareUiPushDownloadStacked()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Download, SceneArgs, true);
        }

        internal void HideUiLoadLengthStacked()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, true);
        }

        /// <summary>
        /// HideUiPushStoryDirectAlt is identical: Hide, then Story without true.
        /// </summary>
        internal void HideUiPushStoryDirect()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Story, SceneArgs);
        }

        internal void PrepareUiPushBattleDirect()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs);
        }

        internal void HideUiPushBootDirect()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs);
        }

        /// <summary>
        /// PrepareUiLoadFallbackStackedAlt is identical; HideUiLoadFallbackStacked loads the same
        /// raw value 8 with true but calls Hide.
        /// </summary>
        internal void PrepareUiLoadFallbackStacked()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene((SceneName)8, SceneArgs, true);
        }

        internal void PrepareUiLoadMainMenuStacked()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
        }

        internal void HideUiLoadTitleDirect()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Title, SceneArgs);
        }

        internal void HideUiPushStoryDirectAlt()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Story, SceneArgs);
        }

        internal void HideUiLoadBattleDirect()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs);
        }

        internal void HideUiLoadFallbackStacked()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene((SceneName)8, SceneArgs, true);
        }

        internal void PrepareUiPushTitleStacked()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Title, SceneArgs, true);
        }

        /// <summary>
        /// Same steps as PrepareUiPushBootStacked and PrepareUiPushBootStackedAlt:
        /// DeactivateRootNow, then Boot with true.
        /// </summary>
        internal void PrepareUiLoadBootStacked()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, true);
        }

        internal void PrepareUiLoadTitleDirect()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Title, SceneArgs);
        }

        internal void HideUiLoadBattleStacked()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
        }

        /// <summary>
        /// HideUiLoadBootStacked and HideUiPushBootStackedAlt make these same two calls.
        /// </summary>
        internal void HideUiPushBootStacked()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, true);
        }

        internal void HideUiLoadIphone5TestDirect()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs);
        }

        internal void PrepareUiLoadTitleStacked()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Title, SceneArgs, true);
        }

        internal void PrepareUiPushBootStackedAlt()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, true);
        }

        internal void HideUiLoadIphone5TestStacked()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs, true);
        }

        internal void PrepareUiLoadBattleDirect()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs);
        }

        internal void PrepareUiLoadFallbackStackedAlt()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene((SceneName)8, SceneArgs, true);
        }

        /// <summary>
        /// Same steps as HideUiLoadBattleStacked: Hide, then Battle with true.
        /// </summary>
        internal void HideUiLoadBattleStackedAlt()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs, true);
        }

        internal void PrepareUiLoadMainMenuStackedAlt()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.MainMenu, SceneArgs, true);
        }

        internal void HideUiLoadFallbackDirect()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene((SceneName)8, SceneArgs);
        }

        internal void HideUiLoadBootStacked()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, true);
        }

        /// <summary>
        /// The only Boot load here that both deactivates the root and omits true;
        /// HideUiPushBootDirect omits true after Hide.
        /// </summary>
        internal void PrepareUiLoadBootDirect()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs);
        }

        internal void HideUiPushBootStackedAlt()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Boot, SceneArgs, true);
        }

        internal void PrepareUiPushStoryDirect()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Story, SceneArgs);
        }

        /// <summary>
        /// The only Download load in this class without true; PrepareUiPushDownloadStacked passes
        /// true after DeactivateRootNow.
        /// </summary>
        internal void HideUiPushDownloadDirect()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Download, SceneArgs);
        }

        internal void PrepareUiLoadLengthStacked()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.Length, SceneArgs, true);
        }

        internal void PrepareUiLoadFallbackDirect()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene((SceneName)8, SceneArgs);
        }

        internal void HideUiPushBattleDirect()
        {
            CommonUI.Hide();
            UnitySceneManager.LoadScene(SceneName.Battle, SceneArgs);
        }

        /// <summary>
        /// Pairs with HideUiLoadIphone5TestDirect: both load TestIphone5MainMenu without true,
        /// differing only in which CommonUI method runs first.
        /// </summary>
        internal void PrepareUiLoadIphone5TestDirect()
        {
            CommonUI.DeactivateRootNow();
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, SceneArgs);
        }
    }
}
