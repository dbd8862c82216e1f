/*
 * Drives tutorial steps by pairing a progress value with a callback on the owning TutorialManager,
 * then triggering the next action: a scene load, a focus effect, a sound or a timed wait. Scene
 * callbacks record progress first and then call UnitySceneManager.LoadScene with a one-entry
 * argument dictionary. The data handlers copy values from a server response into GameDataHub and
 * the manager, then refresh the header. The two iterator classes are hand-written IEnumerator
 * state machines: the first MoveNext yields a WaitForSeconds, the second hands a progress setter
 * to ShowProgressDescription, and later calls return false. Cached static Action delegates all end
 * in TutorialManager.TutorialProcessRun.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// チュートリアルシステムを管理するシングルトンクラス.
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    private sealed partial class SceneLoadCallbacks
    {
        /// <summary>
        /// Records the progress value before the load, so it is already set when LoadScene runs;
        /// the dictionary carries the ScreenId the target scene receives under the given key.
        /// </summary>
        internal void OpenMainMenu()
        {
            // SetFirstProgress takes the progress value, an optional callback (null here, so
            // nothing runs when the step is reached) and a flag that is passed through unchanged.
            Owner.SetFirstProgress(TutorialManager.TutorialProgress.StoryTypeSelectDesc, null, true);
            // A fresh dictionary per call, so arguments from one load never leak into another; it
            // holds exactly one entry.
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["open_menu"] = (object)ScreenId.StoryMenuSelect;
            // The third argument is false here and in OpenMainMenuWithRecord and
            // ReplaceWithTestMainMenu, but true in the other loads; its effect is defined by
            // UnitySceneManager.
            UnitySceneManager.LoadScene(SceneName.MainMenu, args, false);
        }
        /// <summary>
        /// Same order as the other loaders: set progress, build a one-entry argument dictionary,
        /// then load the Boot scene.
        /// </summary>
        internal void ShowBossRecoveryBoot()
        {

            // C# lets any int be cast to an enum, so progress values such as 161 or the negative
            // ones below need not be named members of TutorialProgress.
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)161, null, true);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["eventRaid/bossRecovery"] = (object)ScreenId.PresentBox;
            UnitySceneManager.LoadScene(SceneName.Boot, args, true);
        }
        /// <summary>
        /// Unlike ShowBossRecoveryBoot, this passes false to SetFirstProgress, but it still loads
        /// Boot with true as the final argument.
        /// </summary>
        internal void ReturnToBootWithStorySelect()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)175, null, false);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["back_data"] = (object)ScreenId.MenuCardStorySelect;
            UnitySceneManager.LoadScene(SceneName.Boot, args, true);
        }
        /// <summary>
        /// Uses SetFirstProgress2 rather than SetFirstProgress. The negative cast value passes
        /// straight through to that method.
        /// </summary>
        internal void OpenStoryScene()
        {
            // No callback is supplied, so this loader leaves the follow-up to whatever handles the
            // Story scene.
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-185), null, true);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["menu_com_title_pvpselect"] = (object)ScreenId.SkinShipCardStatus;
            UnitySceneManager.LoadScene(SceneName.Story, args, true);
        }
        /// <summary>
        /// Invokes OnComplete directly, with no progress change and no scene load;
        /// InvokeOnCompleteRetry and InvokeOnCompleteFinal do the same.
        /// </summary>
        internal void InvokeOnComplete2()
        {
            OnComplete.Invoke();
        }

        /// <summary>
        /// Sets progress 128 through SetFirstProgress2 with the flag false, then loads the Download
        /// scene with a ScreenId argument.
        /// </summary>
        internal void OpenDownloadScene()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)128, null, false);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["targetUserId"] = (object)ScreenId.ArmySelect;
            UnitySceneManager.LoadScene(SceneName.Download, args, true);
        }
        /// <summary>
        /// Same as OpenDownloadScene except for the progress value, the flag, the argument key and
        /// the Title scene.
        /// </summary>
        internal void OpenTitleScene()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)186, null, true);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["card_thum/ca_thum_"] = (object)ScreenId.ArmySelect;
            UnitySceneManager.LoadScene(SceneName.Title, args, true);
        }
        /// <summary>
        /// Calling OnComplete() is the same delegate invocation as OnComplete.Invoke() in the other
        /// two completion methods.
        /// </summary>
        internal void InvokeOnCompleteRetry()
        {
            OnComplete();
        }

        /// <summary>
        /// Loads TestIphone5MainMenu with the final argument true; ReplaceWithTestMainMenu loads
        /// the same scene with false.
        /// </summary>
        internal void OpenTestMainMenu()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-10), null, false);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["mst_dl_txt"] = (object)ScreenId.ArmySelect;
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, args, true);
        }
        /// <summary>
        /// Identical in effect to InvokeOnComplete2 and InvokeOnCompleteRetry.
        /// </summary>
        internal void InvokeOnCompleteFinal()
        {
            OnComplete.Invoke();
        }
        /// <summary>
        /// Uses SetFirstProgress (not the 2 variant) with the flag false before loading the Battle
        /// scene.
        /// </summary>
        internal void OpenBattleScene()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)150, null, false);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["raid_boss_type"] = (object)ScreenId.SkinShipTransferPerfume;
            UnitySceneManager.LoadScene(SceneName.Battle, args, true);
        }
        /// <summary>
        /// Targets the Title scene like OpenTitleScene, but with a negative progress value and a
        /// different key and ScreenId.
        /// </summary>
        internal void ReplaceWithTitleScene()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-171), null, true);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args[".png"] = (object)ScreenId.StoryMenuSelect;
            UnitySceneManager.LoadScene(SceneName.Title, args, true);
        }
        /// <summary>
        /// Targets MainMenu like OpenMainMenu and also passes false as the final LoadScene
        /// argument, but uses another key and ScreenId.
        /// </summary>
        internal void OpenMainMenuWithRecord()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-91), null, true);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["recordID"] = (object)ScreenId.MainStorySelect;
            UnitySceneManager.LoadScene(SceneName.MainMenu, args, false);
        }
        /// <summary>
        /// Uses SetFirstProgress2 with the flag false, and false as the final LoadScene argument.
        /// </summary>
        internal void ReplaceWithTestMainMenu()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-21), null, false);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["story_name"] = (object)ScreenId.SkinShipCardStatus;
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, args, false);
        }
    }

    /// <summary>
    /// Callbacks that apply server data or advance the tutorial after a sound. Callers must set
    /// Owner, and set Arguments for the focus methods, before any of them run.
    /// </summary>
    private sealed class DataApplyHandlers
    {
        /// <summary>
        /// Indexed directly: ShowBigEffect needs at least one element and ShowEffectType8 needs at
        /// least two, or an IndexOutOfRangeException is thrown.
        /// </summary>
        internal object[] Arguments;
        internal TutorialManager Owner;
        /// <summary>
        /// Static, so all instances share it. It is built on first use by whichever setter runs
        /// first, either wrapping RunTutorialStep or RunTutorialStepLoop. Both wrappers just call
        /// TutorialProcessRun, so the delegate does the same thing either way.
        /// </summary>
        private static System.Action sharedCallback;

        /// <summary>
        /// Same sequence as ApplyUserItemData; only the keys read from the response differ.
        /// </summary>
        internal void ApplyInitialData(object response)
        {
            // Wraps the raw response so list and scalar values can be read by key.
            ObjectReader reader = new ObjectReader(response);
            List<ItemRecord> records =
                reader.GetObjectList<ItemRecord>("_", null);
            // The updates are applied before Tier is read on the next line, so
            // BeginnerMissionProgress takes the value GameDataHub holds after them.
            GameDataHub.ApplyUserUpdates(records);
            // The three manager fields below are each overwritten from a single int value in the
            // response.
            Owner.BeginnerMissionProgress = GameDataHub.Tier;
            Owner.EditingCardIndex = reader.GetValue<int>(":{0}/{1}");
            Owner.maxBattlePoints = reader.GetValue<int>("mst_chara_message_id");
            Owner.battlePoints = reader.GetValue<int>("PopupOptionMain");
            // Called last, so the header is rebuilt only after all four manager fields have been
            // updated.
            Owner.RefreshHeaderUI();
        }
        /// <summary>
        /// Focuses on Arguments[0] with no transform (null) and the Big effect size.
        /// </summary>
        internal void ShowBigEffect()
        {
            Owner.FocusTarget(Arguments[0], null, TutorialManager.EffectSize.Big);
        }
        /// <summary>
        /// Plays a sound, removes canvas components from CardSelectTarget, then records progress
        /// -182 with the shared callback. The callback calls TutorialProcessRun, so the tutorial
        /// continues once that step is handled.
        /// </summary>
        internal void PlayConfirmSeAndAdvance()
        {
            // Sound id 7 with the second argument false; PlayLoopSeAndStart is the one call here
            // that passes true.
            SoundManager.PlaySE(7u, false);
            // Runs before the progress change, so CardSelectTarget is cleaned up before the next
            // step can start.
            Owner.RemoveCanvasComponents(Owner.CardSelectTarget);
            TutorialManager manager = Owner;
            int progress = -182;
            // Lazy cache: the delegate is allocated once and reused on later calls and by the
            // other setters.
            if (sharedCallback == null)
            {
                sharedCallback = new System.Action(RunTutorialStep);
            }
            // Passes true as the flag; PlayCancelSeAndAdvance passes false with progress -173.
            manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, sharedCallback, true);
        }
        /// <summary>
        /// Target of the cached delegate; it ignores the instance and simply re-enters the static
        /// tutorial loop.
        /// </summary>
        private static void RunTutorialStep()
        {
            TutorialManager.TutorialProcessRun();
        }
        /// <summary>
        /// Focuses on Arguments[1] with no transform. It casts 8 to EffectSize, which C# allows
        /// even if 8 is not a named member.
        /// </summary>
        internal void ShowEffectType8()
        {
            Owner.FocusTarget(Arguments[1], null,
                (TutorialManager.EffectSize)8);
        }
        /// <summary>
        /// Same steps as PlayConfirmSeAndAdvance but with sound 2, progress -173 and the flag
        /// false.
        /// </summary>
        internal void PlayCancelSeAndAdvance()
        {
            SoundManager.PlaySE(2u, false);
            Owner.RemoveCanvasComponents(Owner.CardSelectTarget);
            TutorialManager manager = Owner;
            int progress = -173;
            if (sharedCallback == null)
            {
                sharedCallback = new System.Action(RunTutorialStep);
            }
            manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, sharedCallback, false);
        }
        /// <summary>
        /// Same steps with sound 2, progress 503001 and the flag true.
        /// </summary>
        internal void PlaySeAndAdvanceSpecial()
        {
            SoundManager.PlaySE(2u, false);
            Owner.RemoveCanvasComponents(Owner.CardSelectTarget);
            TutorialManager manager = Owner;
            int progress = 503001;
            if (sharedCallback == null)
            {
                sharedCallback = new System.Action(RunTutorialStep);
            }
            manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, sharedCallback, true);
        }
        /// <summary>
        /// Same flow as ApplyInitialData, reading the item list and three ints from a different set
        /// of keys before refreshing the header.
        /// </summary>
        internal void ApplyUserItemData(object response)
        {
            ObjectReader reader = new ObjectReader(response);
            List<ItemRecord> records =
                reader.GetObjectList<ItemRecord>("userItemDataList", null);
            GameDataHub.ApplyUserUpdates(records);
            Owner.BeginnerMissionProgress = GameDataHub.Tier;
            Owner.EditingCardIndex = reader.GetValue<int>("stone");
            Owner.maxBattlePoints =
                reader.GetValue<int>("user_max_bp");
            Owner.battlePoints = reader.GetValue<int>("user_bp");
            Owner.RefreshHeaderUI();
        }

        /// <summary>
        /// Plays sound 4 with the second argument true, clears CardSelectTarget, then records
        /// progress 45 through SetFirstProgress2 with the flag false.
        /// </summary>
        internal void PlayLoopSeAndStart()
        {
            SoundManager.PlaySE(4u, true);
            Owner.RemoveCanvasComponents(Owner.CardSelectTarget);
            TutorialManager manager = Owner;
            int progress = 45;
            // If another setter filled sharedCallback first, RunTutorialStepLoop is never wrapped,
            // but the delegate still calls TutorialProcessRun.
            if (sharedCallback == null)
            {
                sharedCallback = new System.Action(RunTutorialStepLoop);
            }
            manager.SetFirstProgress2((TutorialManager.TutorialProgress)progress, sharedCallback, false);
        }
        /// <summary>
        /// Has the same body as RunTutorialStep.
        /// </summary>
        private static void RunTutorialStepLoop()
        {
            TutorialManager.TutorialProcessRun();
        }
    }

    /// <summary>
    /// Holds two arguments and the owner so these parameterless methods can be passed around as
    /// Action delegates. Each method calls FocusTarget with one argument as the focus object, the
    /// transform of another as the anchor, and a Middle or Small size.
    /// </summary>
    private sealed class ChapterStartContext
    {
        /// <summary>
        /// Must hold at least two elements. Any element used as an anchor must be a GameObject:
        /// "as" yields null for any other type, and reading .transform then throws
        /// NullReferenceException.
        /// </summary>
        internal object[] Arguments;
        internal TutorialManager Owner;
        /// <summary>
        /// Focus and anchor are both Arguments[0], with Middle size. Several later methods repeat
        /// exactly this pairing.
        /// </summary>
        internal void PlaceFirstOnFirstMiddle()
        {
            // The first argument is passed as object; the second is the anchor Transform taken
            // from a GameObject.
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceSecondOnSecondSmall()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        /// <summary>
        /// Cross pairing: Arguments[1] is focused, anchored to the transform of Arguments[0].
        /// </summary>
        internal void PlaceSecondOnFirstMiddle()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceFirstOnFirstSmall()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceFirstOnFirstMiddleB()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        /// <summary>
        /// Reverse cross pairing: Arguments[0] is focused, anchored to the transform of
        /// Arguments[1].
        /// </summary>
        internal void PlaceFirstOnSecondMiddle()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceFirstOnSecondSmall()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceSecondOnSecondMiddle()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceSecondOnSecondSmallB()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceSecondOnSecondMiddleB()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceSecondOnFirstMiddleB()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceSecondOnSecondMiddleC()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceSecondOnFirstSmall()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceSecondOnFirstSmallB()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceFirstOnFirstMiddleC()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceFirstOnSecondSmallB()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceSecondOnSecondMiddleD()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceSecondOnFirstMiddleC()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceFirstOnFirstSmallB()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceFirstOnSecondMiddleB()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceSecondOnSecondMiddleE()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceFirstOnFirstMiddleD()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceSecondOnFirstMiddleD()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceFirstOnFirstMiddleE()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceFirstOnFirstMiddleF()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceSecondOnSecondMiddleF()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
    }

    /// <summary>
    /// Same shape and preconditions as ChapterStartContext. Each method focuses one of two
    /// arguments, anchored to the GameObject transform of the same or the other one.
    /// </summary>
    private sealed class MainStoryVoiceContext
    {
        internal object[] Arguments;
        internal TutorialManager Owner;
        /// <summary>
        /// Focus and anchor are both Arguments[0], with Small size. Arguments[0] must be a
        /// GameObject for the transform access to succeed.
        /// </summary>
        internal void PlaceFirstOnFirstSmallC()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceSecondOnSecondSmallC()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceFirstOnFirstMiddleG()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceFirstOnFirstSmallD()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceSecondOnFirstSmallC()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceFirstOnFirstSmallE()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceFirstOnSecondMiddleC()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceSecondOnFirstMiddleE()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceFirstOnFirstSmallF()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceSecondOnSecondSmallD()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceFirstOnSecondMiddleD()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
        internal void PlaceFirstOnSecondSmallC()
        {
            Owner.FocusTarget(Arguments[0], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceSecondOnFirstSmallD()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[0] as
                GameObject).transform,
                TutorialManager.EffectSize.Small);
        }
        internal void PlaceSecondOnSecondMiddleG()
        {
            Owner.FocusTarget(Arguments[1], (Arguments[1] as
                GameObject).transform,
                TutorialManager.EffectSize.Middle);
        }
    }

    /// <summary>
    /// Waits a fixed time, then lets ShowProgressDescription run a progress setter. Only MoveNext
    /// is the interface step method; MoveNextWaitA, B and C follow the same states with other wait
    /// lengths and setters.
    /// </summary>
    private sealed class DelayedStepIterator : IEnumerator,
        IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Must be set before the second step, which calls Owner.ShowProgressDescription.
        /// </summary>
        internal TutorialManager Owner;
        /// <summary>
        /// Holds the WaitForSeconds yielded by the first step; both Current properties return it.
        /// </summary>
        internal object CurrentValue;
        /// <summary>
        /// Set by Dispose. If set before the first step finishes, State stays -1, so the next call
        /// returns false without running the second step.
        /// </summary>
        internal bool DisposeRequested;
        /// <summary>
        /// 0 means not started, 1 means the wait was yielded, and -1 means finished or disposed.
        /// </summary>
        internal int State;
        /// <summary>
        /// Static, so it is shared by every instance of this class. Setters that run the flow
        /// reuse one cached delegate, and setters that resume it reuse another.
        /// </summary>
        private static System.Action sharedCallback;
        /// <summary>
        /// Lazily created and shared by SetStageProgressNeg184 and SetStageProgressNeg44; both wrap
        /// AdvanceTutorialFlow.
        /// </summary>
        private static System.Action sharedResumeCallback;
        /// <summary>
        /// One of several static wrappers with identical bodies; which one the cached delegate
        /// holds depends on which setter ran first.
        /// </summary>
        private static void ContinueTutorialFlow()
        {
            TutorialManager.TutorialProcessRun();
        }
        /// <summary>
        /// Returns whatever the last step stored: a WaitForSeconds after the first step, and
        /// unchanged after that.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return CurrentValue;
            }
        }
        object IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return CurrentValue;
            }
        }




        /// <summary>
        /// Marks the iterator finished by setting State to -1, so it can no longer move to the next
        /// step.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            DisposeRequested = true;
            State = -1;
        }

        private static void ResumeTutorialFlow()
        {
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// Step 1: State is 0, so it yields a 1-second WaitForSeconds, moves to State 1 and returns
        /// true. Step 2: it passes SetStageProgress601001 to ShowProgressDescription and returns
        /// false.
        /// </summary>
        public bool MoveNext()
        {
            // Casting to uint makes -1 the value 4294967295, which matches no case, so a finished
            // or disposed iterator falls through and returns false.
            uint previousState = (uint)State;
            State = -1;
            switch (previousState)
            {
                // State is cleared to -1 before the switch, so an exception thrown in a case
                // leaves the iterator finished rather than repeating the step.
                case 0:
                    CurrentValue = new WaitForSeconds(1f);
                    // Skips the advance if Dispose was called during this step, so the yield still
                    // happens but there is no second step.
                    if (!DisposeRequested)
                    {
                        State = 1;
                    }
                    return true;
                // The setter is not run here but handed over as a delegate; when it runs is up to
                // ShowProgressDescription.
                case 1:
                    Owner.ShowProgressDescription(new System.Action(SetStageProgress601001));
                    State = -1;
                    break;
            } return false;
        }
        /// <summary>
        /// Same body as the other static wrappers: it re-enters TutorialProcessRun.
        /// </summary>
        private static void RestartTutorialFlow()
        {
            TutorialManager.TutorialProcessRun();
        }


        /// <summary>
        /// Restarting is not supported; a new iterator must be created instead.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new NotSupportedException();
        }
        private static void ReenterTutorialFlow()
        {
            TutorialManager.TutorialProcessRun();
        }
        private static void FinishTutorialFlow()
        {
            TutorialManager.TutorialProcessRun();
        }
        private static void ProceedTutorialFlow()
        {
            TutorialManager.TutorialProcessRun();
        }
        private static void ProceedTutorialFlowB()
        {
            TutorialManager.TutorialProcessRun();
        }
        /// <summary>
        /// Same two-step pattern with a 789-second wait, then it hands over SetStageProgressNeg184.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public bool MoveNextWaitA()
        {
            uint previousState = (uint)State;
            State = -1;
            switch (previousState)
            {
                case 0:
                    CurrentValue = new WaitForSeconds(789f);
                    if (!DisposeRequested)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    Owner.ShowProgressDescription(new System.Action(SetStageProgressNeg184));
                    State = -1;
                    break;
            }
            return false;
        }


        /// <summary>
        /// Records progress 151 through SetFirstProgress with the flag false and the shared flow
        /// delegate; MoveNextWaitB and MoveNextWaitC both end here.
        /// </summary>
        internal void SetStageProgress151()
        {
            TutorialManager manager = Owner;
            int progress = 151;
            // Shares sharedCallback with SetStageProgress601001 and SetStageProgressNeg65. The
            // first of these three to run decides the wrapped method, and each candidate calls
            // TutorialProcessRun.
            if (sharedCallback == null)
            {
                sharedCallback = new System.Action(ContinueTutorialFlow);
            }
            manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, sharedCallback, false);
        }
        private static void AdvanceTutorialFlow()
        {
            TutorialManager.TutorialProcessRun();
        }

        private static void ResumeTutorialFlowB()
        {
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// Records progress -184 with the flag true; it is reached from MoveNextWaitA.
        /// </summary>
        internal void SetStageProgressNeg184()
        {
            TutorialManager manager = Owner;
            int progress = -184;
            // Shares the cached delegate with SetStageProgressNeg44; both wrap
            // AdvanceTutorialFlow, so the delegate is the same whichever runs first.
            if (sharedResumeCallback == null)
            {
                sharedResumeCallback = new System.Action(AdvanceTutorialFlow);
            }
            manager.SetFirstProgress((TutorialManager.TutorialProgress)progress, sharedResumeCallback, true);
        }

        /// <summary>
        /// Uses SetFirstProgress2 instead of SetFirstProgress. The cached delegate is shared with
        /// the other resume setter.
        /// </summary>
        internal void SetStageProgressNeg44()
        {
            TutorialManager manager = Owner;
            int progress = -44;
            if (sharedResumeCallback == null)
            {
                sharedResumeCallback = new System.Action(AdvanceTutorialFlow);
            }
            manager.SetFirstProgress2((TutorialManager.TutorialProgress)progress, sharedResumeCallback, true);
        }

        private static void ReturnTutorialFlow()
        {
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// Records progress 601001 with the flag true; it is the setter the interface MoveNext
        /// hands over after its 1-second wait.
        /// </summary>
        internal void SetStageProgress601001()
        {
            TutorialManager manager = Owner;
            int progress = 601001;
            // Wraps ReturnTutorialFlow only if sharedCallback is still null. If
            // SetStageProgress151 ran first, the cached delegate wraps ContinueTutorialFlow
            // instead.
            if (sharedCallback == null)
            {
                sharedCallback = new System.Action(ReturnTutorialFlow);
            }
            manager.SetFirstProgress((TutorialManager.TutorialProgress)
                progress, sharedCallback, true);
        }
        /// <summary>
        /// Same pattern with a 944-second wait, ending in SetStageProgress151.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public bool MoveNextWaitC()
        {
            uint previousState = (uint)State;
            State = -1;
            switch (previousState)
            {
                case 0:
                    CurrentValue = new WaitForSeconds(944f);
                    if (!DisposeRequested)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    Owner.ShowProgressDescription(new System.Action(SetStageProgress151));
                    State = -1;
                    break;
            }
            return false;
        }
        
        /// <summary>
        /// Records progress -65 with the flag true through the same shared flow delegate as
        /// SetStageProgress601001.
        /// </summary>
        internal void SetStageProgressNeg65()
        {
            TutorialManager manager = Owner;
            int progress = -65;
            if (sharedCallback == null)
            {
                sharedCallback = new System.Action(ReturnTutorialFlow);
            }
            manager.SetFirstProgress((TutorialManager.TutorialProgress)progress,
                sharedCallback, true);
        }





        /// <summary>
        /// Plain accessor for CurrentValue, like the other GetCurrentValue variants below.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValue()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValueBoxed()
        {
            return CurrentValue;
        }


        /// <summary>
        /// Same effect as Dispose: it sets the flag and finishes the state machine.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void RequestDispose()
        {
            DisposeRequested = true;
            State = -1;
        }
        /// <summary>
        /// Throws on every call, like Reset and the two variants below.
        /// </summary>
        public void ResetUnsupported()
        {
            throw new NotSupportedException();
        }
        public void ResetUnsupportedB()
        {
            throw new NotSupportedException();
        }
        public void ResetUnsupportedC()
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Same pattern with a 1840-second wait, ending in SetStageProgress151 like MoveNextWaitC.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public bool MoveNextWaitB()
        {
            uint previousState = (uint)State;
            State = -1;
            switch (previousState)
            {
                case 0:
                    CurrentValue = new WaitForSeconds(1840f);
                    if (!DisposeRequested)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    Owner.ShowProgressDescription(new System.Action(SetStageProgress151));
                    State = -1;
                    break;
            }
            return false;
        }


        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValueCopy()
        {
            return CurrentValue;
        }



        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValueAlt()
        {
            return CurrentValue;
        }



        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrentValueFinal()
        {
            return CurrentValue;
        }
    }


    /// <summary>
    /// Captures the iterator and its target so the delegate built in
    /// DelayedCallbackIterator.MoveNext can still reach them when it runs after the wait.
    /// </summary>
    private sealed class StepCallbackScope
    {
        /// <summary>
        /// The link back to the iterator gives the callback access to Manager without a separate
        /// field.
        /// </summary>
        internal DelayedCallbackIterator Iterator;
        internal object Target;

        /// <summary>
        /// Focuses Target with no transform and Small size. It needs Iterator.Manager to be set by
        /// the time the delegate runs.
        /// </summary>
        internal void ShowSmallTipThenProgressE()
        {
            Iterator.Manager.FocusTarget(Target, null, TutorialManager.EffectSize.Small);
        }
    }

    private sealed partial class DelayedCallbackIterator : IEnumerator,
        IDisposable, IEnumerator<object>
    {
        internal object Arguments;
        internal TutorialManager Manager;
        internal object CurrentValue;
        internal bool DisposeRequested;
        internal int State;
        private StepCallbackScope Capture;


        /// <summary>
        /// Step 1 creates the capture, yields a 1933-second wait and moves to State 1 unless
        /// disposed. Step 2 hands the capture's focus method to ShowProgressDescription and returns
        /// false.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public bool MoveNext()
        {
            uint previousState = (uint)State;
            State = -1;
            switch (previousState)
            {
                case 0:
                    // The capture is made in the first step, so the second step always finds it
                    // set; a disposed iterator never reaches the step that reads it.
                    Capture = new StepCallbackScope();
                    Capture.Iterator = this;
                    // Copies the reference held in Arguments at this moment; reassigning Arguments
                    // later does not change what the callback focuses.
                    Capture.Target = Arguments;
                    // The wait object is stored in CurrentValue, and the caller receives it
                    // through either Current property.
                    CurrentValue = new WaitForSeconds(1933f);
                    if (!DisposeRequested)
                    {
                        State = 1;
                    }
                    return true;
                // The delegate is bound to the capture instance, not to the iterator, so it keeps
                // working after this method returns false.
                case 1:
                    Manager.ShowProgressDescription(
                        new System.Action(Capture.ShowSmallTipThenProgressE));
                    State = -1;
                    break;
            }
            return false;
        }
        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return CurrentValue;
            }
        }
        /// <summary>
        /// Same value as the generic Current; both return the last stored step result.
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                return CurrentValue;
            }
        }
        /// <summary>
        /// Throws on every call, so the iterator cannot be restarted.
        /// </summary>
        public void Reset()
        {
            throw new NotSupportedException();
        }
        public void Dispose()
        {
            // The next MoveNext then matches no case.
            DisposeRequested = true;
            State = -1;
        }
        /// <summary>
        /// Same effect as Dispose: DisposeRequested is set and State becomes -1.
        /// </summary>
        public void RequestDisposeDelayedB()
        {
            DisposeRequested = true;
            State = -1;
        }



        /// <summary>
        /// Returns CurrentValue, the same value the Current properties give.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetDelayedCurrent()
        {
            return CurrentValue;
        }

    }
}
