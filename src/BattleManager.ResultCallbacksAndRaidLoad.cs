/*
 * Receives battle result responses and prepares the raid-boss cut-in that follows them. The
 * APIResultCallbackHolder handlers each wrap a raw response in an EventDataResponse stored on the
 * owning BattleManager. They then run the tutorial step, notify an optional waiting callback and
 * check for events. ResultInitCapture hands that stored result to the result manager together with
 * ResultEnd. LoadRoutine is a hand-built coroutine that reads the stored result's RaidBossData,
 * loads one or two sprites through SpriteLoader and then starts the matching appear cut-in, so
 * m_ResultData must be set before it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;


public partial class BattleManager : SingletonMonoBehaviour<BattleManager> {

    #region 完成まで
    private sealed partial class ResultInitCapture {
        /// <summary>
        /// Passes the stored result and the ResultEnd callback to the result manager, then sets
        /// resultInit to true. m_ResultData is read as it stands, so it must already hold a
        /// response written by one of the result handlers below.
        /// </summary>
        internal void InitializeResult() {
            Owner.m_ResultMgr.Initialize(Owner.m_ResultData, new System.Action(Owner.ResultEnd));
            Owner.resultInit = true;
        }
        /// <summary>
        /// onComplete must be assigned before this runs, since it is invoked directly.
        /// </summary>
        internal void InvokeComplete() {
            this.onComplete.Invoke();
        }
        /// <summary>
        /// Identical in effect to InitializeResult: same result data, same ResultEnd callback, same
        /// resultInit flag.
        /// </summary>
        internal void InitializeResultSecond() {
            Owner.m_ResultMgr.Initialize(Owner.m_ResultData, new System.Action(Owner.ResultEnd));
            Owner.resultInit = true;
        }
        /// <summary>
        /// Identical in effect to InvokeComplete, and onComplete must likewise be set beforehand.
        /// </summary>
        internal void InvokeCompleteSecond() {
            this.onComplete.Invoke();
        }
    }
    #endregion
    /// <summary>
    /// Holds the owner and an optional onResultReady callback for server result responses. Every
    /// HandleResult method from 01 to 31 runs the same four steps in the same order, so any change
    /// to the flow has to be repeated in all 31 of them.
    /// </summary>
    private sealed class APIResultCallbackHolder {
        /// <summary>
        /// Optional; when it is left null, the handlers go straight from the tutorial step to the
        /// event check.
        /// </summary>
        internal System.Action onResultReady;
        /// <summary>
        /// Must be set before any handler runs, since each handler writes to it and reads from it
        /// without a check.
        /// </summary>
        internal BattleManager owner;
        public APIResultCallbackHolder() {
        }
        /// <summary>
        /// Stores the wrapped response first, so that onResultReady and CheckAFEvent both see the
        /// new result rather than a previous one. The tutorial step runs before the callback, and
        /// the callback runs before the event check.
        /// </summary>
        internal void HandleResult01(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            // The cast to object compares the delegate reference directly instead of going through
            // delegate equality.
            if ((object)onResultReady != null) {
                onResultReady();
            }
            // Reads m_ResultData from the owner again after the callback, so if onResultReady
            // replaced it, the check uses the replacement.
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult02(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            // Same steps as HandleResult01.
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult03(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult04(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult05(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult06(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult07(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult08(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult09(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult10(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult11(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult12(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult13(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult14(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult15(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult16(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult17(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult18(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult19(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult20(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult21(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult22(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult23(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult24(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult25(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult26(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult27(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult28(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult29(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult30(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
        internal void HandleResult31(object response) {
            owner.m_ResultData = new EventDataResponse(response);
            TutorialManager.TutorialProcessRun();
            if ((object)onResultReady != null) {
                onResultReady();
            }
            owner.CheckAFEvent(owner.m_ResultData);
        }
    }
    private sealed partial class LoadRoutine : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
        /// <summary>
        /// BattleManager whose StartCoroutine runs the sprite loads and whose stored result
        /// supplies the image ids and boss type.
        /// </summary>
        internal BattleManager Owner;
        /// <summary>
        /// Holds the value last yielded. After state 0 and state 1 it is the Coroutine started for
        /// a sprite load, so an outer coroutine waits for that load before calling MoveNext again.
        /// </summary>
        internal object CurrentValue;
        /// <summary>
        /// Set by Dispose. While it is true, a step leaves State at -1 after yielding, so the next
        /// MoveNext ends the routine.
        /// </summary>
        internal bool IsSuspended;
        /// <summary>
        /// Holds the step to run next: 0 starts, 1 follows the raid image load, 2 follows the boss
        /// image load, and -1 means finished or disposed.
        /// </summary>
        internal int State;
        /// <summary>
        /// Created in state 0 and shared by every callback and cut-in started here, so the sprite
        /// callbacks and the cut-in work with the same ParameterTable.
        /// </summary>
        private BattleManager.LoadRoutine.LoadCallbackContext CallbackContext;
        /// <summary>
        /// Each call runs one step. State is cleared to -1 first, so a step that throws, or any
        /// unexpected value, leaves the routine finished. Example: with BossType 0, the first call
        /// yields the raid image load, and the second starts RaidAppear and returns false. With
        /// BossType 1, a third call is needed, because the boss image is loaded in between and
        /// EvoRaidAppear is started instead.
        /// </summary>
        public bool MoveNext() {
            uint num = (uint)State;
            State = -1;
            switch (num) {
            case 0U:
                // The context must exist before the load starts, because the load's callback is a
                // method on it.
                this.CallbackContext = new BattleManager.LoadRoutine.LoadCallbackContext();
                this.CallbackContext.Routine = this;
                this.CallbackContext.ParameterTable = new System.Collections.Hashtable();
                // Starts loading the sprite for RaidImageId. AddWhiteoutRaidParams receives the
                // id, handle and sprite once the load delivers them.
                this.CurrentValue = Owner.StartCoroutine(SpriteLoader.PIAKGHFNBMP(Owner.m_ResultData.RaidBossData.RaidImageId, new Action<ulong, AssetHandle, UnityEngine.Sprite>(this.CallbackContext.AddWhiteoutRaidParams)));
                if (!this.IsSuspended) {
                    this.State = (1);
                }
                return true;
            case 1U:
                // Only BossType 1 takes the second load and the evolved cut-in; every other value
                // goes straight to RaidAppear.
                if (Owner.m_ResultData.RaidBossData.BossType == 1) {
                    this.CurrentValue = Owner.StartCoroutine(SpriteLoader.PIAKGHFNBMP(Owner.m_ResultData.RaidBossData.BossImageId, new Action<ulong, AssetHandle, UnityEngine.Sprite>(this.CallbackContext.OnResourceLoaded13)));
                    if (!this.IsSuspended) {
                        this.State = (2);
                    }
                    return true;
                }
                // Hands the shared parameter table to the cut-in manager with SetStateEnd as the
                // completion callback. The routine then returns false at once, without waiting for
                // the cut-in to play.
                SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.RaidAppear, this.CallbackContext.ParameterTable, new Action(this.CallbackContext.SetStateEnd));
                this.State = (-1);
                return false;
            case 2U:
                // Works like the RaidAppear branch, but uses the evolved cut-in type and passes
                // SetStateEndOnFinish as its callback.
                SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.EvoRaidAppear, this.CallbackContext.ParameterTable, new Action(this.CallbackContext.SetStateEndOnFinish));
                this.State = (-1);
                return false;
            }
            // State -1, or any value other than 0, 1 and 2, ends the iteration.
            return false;
        }
        /// <summary>
        /// Both Current properties return the same field, so the generic and non-generic views
        /// always agree.
        /// </summary>
        object System.Collections.IEnumerator.Current {
            [System.Diagnostics.DebuggerHidden]
            get {
                return CurrentValue;
            }
        }
        object System.Collections.Generic.IEnumerator<object>.Current {
            [System.Diagnostics.DebuggerHidden]
            get {
                return CurrentValue;
            }
        }
        [System.Diagnostics.DebuggerHidden]
        public LoadRoutine() {
        }
        /// <summary>
        /// Marks the routine suspended and finished, so any further MoveNext returns false without
        /// starting another load or cut-in.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        public void Dispose() {
            this.IsSuspended = true;
            this.State = -1;
        }
        [System.Diagnostics.DebuggerHidden]
        public void Reset() {
            throw new System.NotSupportedException();
        }
    }
}
