/*
 * Provides the helper objects that BattleManager hands out as coroutine enumerators and as
 * parameterless callbacks. EnemyEntranceEnumerator runs the enemy UI move-in. Its first step
 * creates an EntranceFlag and passes one of that flag's release methods to
 * m_BattleUIMgr.MoveInEnemyUI as the completion Action, then yields null until the flag's
 * keepWaiting is cleared. FailedEnumerator yields a single null step through MoveNext and then
 * ends. BillingItemCallback and ResultInitCapture each hold the owning BattleManager and a
 * captured Action: the first forwards its Action to APIContinue, and the second either initializes
 * m_ResultMgr and records resultInit, or invokes the captured completion. Both enumerators throw
 * on Reset, and Dispose or the finish methods park them at state -1 so that later MoveNext calls
 * return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = System.Random;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager> {
    private sealed partial class EnemyEntranceEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Supplies m_BattleUIMgr and m_IsSkip on every step that starts the move-in. It must be
        /// assigned before the first MoveNext, or the UI call throws NullReferenceException.
        /// </summary>
        internal BattleManager Owner;

        /// <summary>
        /// Both Current properties and the private getters return this value. Every step writes
        /// null, which a Unity coroutine runner treats as a request to resume on a later frame.
        /// </summary>
        internal object CurrentValue;

        /// <summary>
        /// Set by Dispose and by each finish method. If it is true when a step ends, StateIndex
        /// stays at -1 and the next MoveNext returns false.
        /// </summary>
        internal bool IsDisposing;

        /// <summary>
        /// Holds the resume point. A value of 0 starts the entrance and 1 polls the flag; any other
        /// value, including -1, ends the sequence. The field defaults to 0, so a new instance
        /// starts at the beginning.
        /// </summary>
        internal int StateIndex;

        /// <summary>
        /// This object is shared with the completion Action given to MoveInEnemyUI. That Action
        /// clears keepWaiting on this same instance, which is how the UI ends the polling loop.
        /// </summary>
        private BattleManager.EnemyEntranceEnumerator.EntranceFlag entrance;

        /// <summary>
        /// The generic and non-generic Current both read CurrentValue, which holds null after every
        /// step.
        /// </summary>
        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CurrentValue;
            }
        }

        /// <summary>
        /// Does the same as ForceFinish, StopEnumeration, MarkFinishedB and Dispose: it forces
        /// state -1, so any later MoveNext returns false without calling the UI again.
        /// </summary>
        public void MarkFinished()
        {
            this.IsDisposing = true;
            this.StateIndex = -1;
        }

        public void ForceFinish()
        {
            this.IsDisposing = true;
            this.StateIndex = -1;
        }

        /// <summary>
        /// Private accessor that returns the same value as Current. GetCurrentObjectA, B and C are
        /// identical.
        /// </summary>
        private object GetCurrentValue()
        {
            return this.CurrentValue;
        }

        public void StopEnumeration()
        {
            this.IsDisposing = true;
            this.StateIndex = -1;
        }

        /// <summary>
        /// Trace on a new instance: StateIndex 0 creates the flag, starts the move-in, sets
        /// StateIndex to 1 and returns true. If the UI has called ReleaseGate19 before the next
        /// call, that call returns false. Otherwise MoveNext calls MoveInEnemyUI again and yields
        /// once more.
        /// </summary>
        public bool MoveNext()
        {
            // The uint cast turns -1 into 4294967295, so the finished state reaches the default
            // branch without a separate negative check.
            uint step = (uint)this.StateIndex;
            // The state is cleared before the switch. An early return or an exception inside the
            // step therefore leaves the enumerator finished, not half-way through a state.
            this.StateIndex = -1;
            switch (step)
            {
                case 0u:
                    // Each run gets a new flag that starts at keepWaiting true. A callback bound
                    // to an earlier instance's flag cannot end this run.
                    this.entrance = new BattleManager.EnemyEntranceEnumerator.EntranceFlag();
                    this.entrance.parent = this;
                    this.entrance.keepWaiting = true;
                    break;
                case 1u:
                    // This is the only normal exit once the move-in has started: any release
                    // method that has run on entrance makes this step return false.
                    if (!this.entrance.keepWaiting)
                    {
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            // Runs on the first step and again on every later step where keepWaiting is still
            // true. While waiting, MoveInEnemyUI is therefore called again on each step, each time
            // with a new Action bound to the same flag, so whichever callback fires first ends the
            // loop. m_IsSkip is passed through unchanged.
            this.Owner.m_BattleUIMgr.MoveInEnemyUI(new Action(this.entrance.ReleaseGate19), this.Owner.m_IsSkip);
            this.CurrentValue = null;
            // If Dispose runs while MoveInEnemyUI is executing, StateIndex stays -1, and this true
            // is the last one the enumerator returns.
            if (!this.IsDisposing)
            {
                this.StateIndex = 1;
            }
            // Returning true asks the runner to call again. The sequence ends only through the
            // keepWaiting check or the default branch.
            return true;
        }

        /// <summary>
        /// Throws NotSupportedException without touching state, as do the other
        /// UnsupportedOperation methods.
        /// </summary>
        public void UnsupportedOperationA()
        {
            throw new NotSupportedException();
        }

        private object GetCurrentObjectA()
        {
            return this.CurrentValue;
        }

        private object GetCurrentObjectB()
        {
            return this.CurrentValue;
        }

        public void UnsupportedOperationB()
        {
            throw new NotSupportedException();
        }

        public void UnsupportedOperationC()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Forces state -1 like the finish methods. Calling it again changes nothing further.
        /// </summary>
        [DebuggerHidden]
        public void Dispose()
        {
            this.IsDisposing = true;
            this.StateIndex = -1;
        }

        private object GetCurrentObjectC()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Throws, so the enumerator cannot be rewound. Replaying the entrance needs a new instance
        /// starting at StateIndex 0.
        /// </summary>
        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Clears IsDisposing but still sets StateIndex to -1, so MoveNext keeps returning false
        /// afterwards. It does not restart the entrance.
        /// </summary>
        public void ResetFinishedFlag()
        {
            this.IsDisposing = false;
            this.StateIndex = -1;
        }

        /// <summary>
        /// Runs the same steps as MoveNext with ReleaseGate8 as the completion, but returns false
        /// on every path, even after it has started the move-in and set StateIndex to 1. A caller
        /// that stops on false will not poll. The flag is still cleared when the UI calls back, so
        /// a later MoveNext would see it and return false.
        /// </summary>
        public bool TryAdvanceOnce()
        {
            uint step = (uint)this.StateIndex;
            this.StateIndex = -1;
            switch (step)
            {
                case 0u:
                    this.entrance = new BattleManager.EnemyEntranceEnumerator.EntranceFlag();
                    this.entrance.parent = this;
                    this.entrance.keepWaiting = true;
                    break;
                case 1u:
                    if (!this.entrance.keepWaiting)
                    {
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            // Binds ReleaseGate8 of the current flag. Every release method clears the same field,
            // so only the method name differs from the MoveNext path.
            this.Owner.m_BattleUIMgr.MoveInEnemyUI(new Action(this.entrance.ReleaseGate8), this.Owner.m_IsSkip);
            this.CurrentValue = null;
            if (!this.IsDisposing)
            {
                this.StateIndex = 1;
            }
            // Unlike MoveNext, false here does not mean the move-in has finished.
            return false;
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CurrentValue;
            }
        }

        /// <summary>
        /// Same effect as MarkFinished.
        /// </summary>
        public void MarkFinishedB()
        {
            this.IsDisposing = true;
            this.StateIndex = -1;
        }

        public void UnsupportedOperationD()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same shape as TryAdvanceOnce, with ReleaseGate11 as the completion, and it also returns
        /// false on every path. From state 0 it still starts the move-in and leaves StateIndex at
        /// 1.
        /// </summary>
        public bool TryAdvanceIdle()
        {
            uint step = (uint)this.StateIndex;
            this.StateIndex = -1;
            switch (step)
            {
                case 0u:
                    this.entrance = new BattleManager.EnemyEntranceEnumerator.EntranceFlag();
                    this.entrance.parent = this;
                    this.entrance.keepWaiting = true;
                    break;
                case 1u:
                    if (!this.entrance.keepWaiting)
                    {
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            this.Owner.m_BattleUIMgr.MoveInEnemyUI(new Action(this.entrance.ReleaseGate11), this.Owner.m_IsSkip);
            this.CurrentValue = null;
            if (!this.IsDisposing)
            {
                this.StateIndex = 1;
            }
            return false;
        }

        /// <summary>
        /// Heap object shared between the enumerator and the Action it passes to the UI.
        /// keepWaiting is the only field its methods write: all nineteen ReleaseGate methods set it
        /// to false and all eleven HoldGate methods set it to true.
        /// </summary>
        private sealed class EntranceFlag
        {
            /// <summary>
            /// Stays true while the move-in is pending. The first poll that finds it false ends the
            /// sequence.
            /// </summary>
            internal bool keepWaiting;

            internal BattleManager.EnemyEntranceEnumerator parent;

            /// <summary>
            /// Any release ends the wait at the next poll. Calling a release method again changes
            /// nothing.
            /// </summary>
            internal void ReleaseGate1()
            {
                this.keepWaiting = false;
            }

            internal void ReleaseGate2()
            {
                this.keepWaiting = false;
            }

            /// <summary>
            /// If this runs after a release but before the next poll, the poll keeps waiting and
            /// calls MoveInEnemyUI again.
            /// </summary>
            internal void HoldGate1()
            {
                this.keepWaiting = true;
            }

            internal void ReleaseGate3()
            {
                this.keepWaiting = false;
            }

            internal void ReleaseGate4()
            {
                this.keepWaiting = false;
            }

            internal void HoldGate2()
            {
                this.keepWaiting = true;
            }

            internal void ReleaseGate5()
            {
                this.keepWaiting = false;
            }

            internal void ReleaseGate6()
            {
                this.keepWaiting = false;
            }

            internal void ReleaseGate7()
            {
                this.keepWaiting = false;
            }

            /// <summary>
            /// The completion that TryAdvanceOnce binds.
            /// </summary>
            internal void ReleaseGate8()
            {
                this.keepWaiting = false;
            }

            internal void HoldGate3()
            {
                this.keepWaiting = true;
            }

            internal void HoldGate4()
            {
                this.keepWaiting = true;
            }

            internal void HoldGate5()
            {
                this.keepWaiting = true;
            }

            internal void HoldGate6()
            {
                this.keepWaiting = true;
            }

            internal void ReleaseGate9()
            {
                this.keepWaiting = false;
            }

            internal void ReleaseGate10()
            {
                this.keepWaiting = false;
            }

            /// <summary>
            /// The completion that TryAdvanceIdle binds.
            /// </summary>
            internal void ReleaseGate11()
            {
                this.keepWaiting = false;
            }

            internal void ReleaseGate12()
            {
                this.keepWaiting = false;
            }

            internal void ReleaseGate13()
            {
                this.keepWaiting = false;
            }

            internal void ReleaseGate14()
            {
                this.keepWaiting = false;
            }

            internal void ReleaseGate15()
            {
                this.keepWaiting = false;
            }

            internal void HoldGate7()
            {
                this.keepWaiting = true;
            }

            internal void ReleaseGate16()
            {
                this.keepWaiting = false;
            }

            internal void ReleaseGate17()
            {
                this.keepWaiting = false;
            }

            internal void ReleaseGate18()
            {
                this.keepWaiting = false;
            }

            /// <summary>
            /// The completion that MoveNext binds, so MoveNext ends on the first poll after this
            /// runs.
            /// </summary>
            internal void ReleaseGate19()
            {
                this.keepWaiting = false;
            }

            /// <summary>
            /// Like the other HoldGate methods, it puts the flag back into the waiting state.
            /// </summary>
            internal void HoldGate8()
            {
                this.keepWaiting = true;
            }

            internal void HoldGate9()
            {
                this.keepWaiting = true;
            }

            internal void HoldGate10()
            {
                this.keepWaiting = true;
            }

            internal void HoldGate11()
            {
                this.keepWaiting = true;
            }
        }
    }

    /// <summary>
    /// Pairs an owner with a continuation so a parameterless method can be passed where an Action
    /// is expected. All sixteen ContinueWith methods are identical and hand the stored continuation
    /// to Owner.APIContinue.
    /// </summary>
    private sealed class BillingItemCallback
    {
        /// <summary>
        /// Read when a callback runs, not when the object is built. Assigning a different Action
        /// before the callback fires changes what APIContinue receives.
        /// </summary>
        internal Action continuation;

        /// <summary>
        /// Must be set before any ContinueWith method runs, because each one calls through it.
        /// </summary>
        internal BattleManager Owner;

        /// <summary>
        /// Forwards the continuation exactly as it is at call time, which is null if it was never
        /// assigned.
        /// </summary>
        internal void ContinueWithCallback01()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback02()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback03()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback04()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback05()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback06()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback07()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback08()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback09()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback10()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback11()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback12()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback13()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback14()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback15()
        {
            this.Owner.APIContinue(this.continuation);
        }

        internal void ContinueWithCallback16()
        {
            this.Owner.APIContinue(this.continuation);
        }
    }

    /// <summary>
    /// A new instance has state 0, so MoveNext returns true once with a null Current and then
    /// false. The Advance variants share the state field but return different values, so calling
    /// one of them before MoveNext on the same instance changes what MoveNext sees.
    /// </summary>
    private sealed class FailedEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Holds null after every step, and both Current properties and all the private getters
        /// return it.
        /// </summary>
        internal object current;

        /// <summary>
        /// Checked only in the first step. Because state 1 also ends the sequence, MoveNext yields
        /// exactly once whether or not this is set. Dispose and the MarkDone methods set it; the
        /// MarkPending methods clear it.
        /// </summary>
        internal bool finished;

        /// <summary>
        /// Holds 0 from construction, 1 after the first step and -1 once ended. Every method that
        /// reads it sets -1 before doing anything else.
        /// </summary>
        internal int state;

        public void UnsupportedStepA()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Clears finished but also forces state -1, so it does not make the enumerator yield
        /// again. MarkPending2 to MarkPending6 do the same.
        /// </summary>
        public void MarkPending1()
        {
            this.finished = false;
            this.state = -1;
        }

        /// <summary>
        /// Throws, so a finished instance cannot be rewound to state 0.
        /// </summary>
        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        private object CurrentValueSlot1()
        {
            return this.current;
        }

        /// <summary>
        /// Same effect as Dispose and the other MarkDone methods: finished is true and state -1.
        /// </summary>
        public void MarkDone1()
        {
            this.finished = true;
            this.state = -1;
        }

        public void UnsupportedStepB()
        {
            throw new NotSupportedException();
        }

        private object CurrentValueSlot2()
        {
            return this.current;
        }

        /// <summary>
        /// Matches MoveNext: true on the first call from state 0, then false.
        /// </summary>
        public bool AdvanceA()
        {
            uint step = (uint)this.state;
            this.state = -1;
            switch (step)
            {
                case 0u:
                    this.current = null;
                    if (!this.finished)
                    {
                        this.state = 1;
                    }
                    return true;
                case 1u:
                    this.state = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns the opposite of MoveNext. From state 0 it returns false and moves to 1; from 1
        /// or -1 it returns true. On a new instance the calls return false, true, true, and so on.
        /// </summary>
        public bool AdvanceB()
        {
            uint step = (uint)this.state;
            this.state = -1;
            switch (step)
            {
                case 0u:
                    this.current = null;
                    if (!this.finished)
                    {
                        this.state = 1;
                    }
                    return false;
                case 1u:
                    this.state = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Returns false on every path. Its only effect is to move state from 0 to 1 and then to
        /// -1. AdvanceD and AdvanceG behave the same.
        /// </summary>
        public bool AdvanceC()
        {
            uint step = (uint)this.state;
            this.state = -1;
            switch (step)
            {
                case 0u:
                    this.current = null;
                    if (!this.finished)
                    {
                        this.state = 1;
                    }
                    return false;
                case 1u:
                    this.state = -1;
                    break;
            }
            return false;
        }

        public void MarkDone2()
        {
            this.finished = true;
            this.state = -1;
        }

        /// <summary>
        /// Trace: state 0 sets current to null and state to 1, then returns true. State 1 sets -1
        /// and returns false. State -1 becomes 4294967295 as a uint, matches no case and returns
        /// false.
        /// </summary>
        public bool MoveNext()
        {
            uint step = (uint)this.state;
            this.state = -1;
            switch (step)
            {
                case 0u:
                    this.current = null;
                    if (!this.finished)
                    {
                        this.state = 1;
                    }
                    return true;
                case 1u:
                    this.state = -1;
                    break;
            }
            return false;
        }

        private object CurrentValueSlot3()
        {
            return this.current;
        }

        public void UnsupportedStepC()
        {
            throw new NotSupportedException();
        }

        private object CurrentValueSlot4()
        {
            return this.current;
        }

        public void MarkPending2()
        {
            this.finished = false;
            this.state = -1;
        }

        /// <summary>
        /// Leaves every field at its default of state 0, finished false and current null, so the
        /// instance is ready for its single step.
        /// </summary>
        [DebuggerHidden]
        public FailedEnumerator()
        {
        }

        private object CurrentValueSlot5()
        {
            return this.current;
        }

        public void MarkDone3()
        {
            this.finished = true;
            this.state = -1;
        }

        public bool AdvanceD()
        {
            uint step = (uint)this.state;
            this.state = -1;
            switch (step)
            {
                case 0u:
                    this.current = null;
                    if (!this.finished)
                    {
                        this.state = 1;
                    }
                    return false;
                case 1u:
                    this.state = -1;
                    break;
            }
            return false;
        }

        public void MarkPending3()
        {
            this.finished = false;
            this.state = -1;
        }

        /// <summary>
        /// Forces the same end state as the MarkDone methods, so any later MoveNext returns false.
        /// </summary>
        [DebuggerHidden]
        public void Dispose()
        {
            this.finished = true;
            this.state = -1;
        }

        private object CurrentValueSlot6()
        {
            return this.current;
        }

        private object CurrentValueSlot7()
        {
            return this.current;
        }

        /// <summary>
        /// Both Current properties return the same field as the private CurrentValueSlot getters.
        /// </summary>
        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }

        public void MarkDone4()
        {
            this.finished = true;
            this.state = -1;
        }

        private object CurrentValueSlot8()
        {
            return this.current;
        }

        public void MarkPending4()
        {
            this.finished = false;
            this.state = -1;
        }

        private object CurrentValueSlot9()
        {
            return this.current;
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.current;
            }
        }

        /// <summary>
        /// From state 0 it writes 0 back, not 1. On a new instance it therefore returns false on
        /// every call and stays at 0, unless finished was set first, in which case state drops to
        /// -1. From 1 or -1 it returns true. AdvanceF behaves the same.
        /// </summary>
        public bool AdvanceE()
        {
            uint step = (uint)this.state;
            this.state = -1;
            switch (step)
            {
                case 0u:
                    this.current = null;
                    if (!this.finished)
                    {
                        this.state = 0;
                    }
                    return false;
                case 1u:
                    this.state = -1;
                    break;
            }
            return true;
        }

        private object CurrentValueSlot10()
        {
            return this.current;
        }

        public bool AdvanceF()
        {
            uint step = (uint)this.state;
            this.state = -1;
            switch (step)
            {
                case 0u:
                    this.current = null;
                    if (!this.finished)
                    {
                        this.state = 0;
                    }
                    return false;
                case 1u:
                    this.state = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Clears finished and forces state -1, like the other MarkPending methods.
        /// </summary>
        public void MarkPending5()
        {
            this.finished = false;
            this.state = -1;
        }

        public bool AdvanceG()
        {
            uint step = (uint)this.state;
            this.state = -1;
            switch (step)
            {
                case 0u:
                    this.current = null;
                    if (!this.finished)
                    {
                        this.state = 1;
                    }
                    return false;
                case 1u:
                    this.state = -1;
                    break;
            }
            return false;
        }

        public void MarkPending6()
        {
            this.finished = false;
            this.state = -1;
        }

        private object CurrentValueSlot11()
        {
            return this.current;
        }
    }

    private sealed partial class ResultInitCapture
    {
        /// <summary>
        /// Every InvokeCompletion method calls this Action. If it is unassigned, those calls throw
        /// NullReferenceException.
        /// </summary>
        internal Action onComplete;

        /// <summary>
        /// Provides m_ResultMgr, m_ResultData and ResultEnd, and receives the resultInit flag.
        /// </summary>
        internal BattleManager Owner;

        /// <summary>
        /// Initializes the result manager with the owner's current result data and ResultEnd as its
        /// end callback, then sets resultInit to false. The flag is written only after Initialize
        /// returns. Anything Initialize triggers synchronously, including ResultEnd, sees the
        /// previous value, and an exception in Initialize leaves the flag as it was.
        /// </summary>
        internal void ResultInitOff1()
        {
            // Builds a new delegate on each call, bound to the owner's ResultEnd. m_ResultData is
            // read when the method runs, not when the capture was made.
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        /// <summary>
        /// Makes the same Initialize call, then sets resultInit to true. The other ResultInitOn
        /// methods are identical.
        /// </summary>
        internal void ResultInitOn1()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOn2()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOn3()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOff2()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void ResultInitOn4()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOn5()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOff3()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void ResultInitOn6()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        /// <summary>
        /// Runs the captured onComplete and nothing else. Every InvokeCompletion method is
        /// identical, so any of them can be bound.
        /// </summary>
        internal void InvokeCompletion1()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion2()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion3()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion4()
        {
            this.onComplete.Invoke();
        }

        internal void ResultInitOn7()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        /// <summary>
        /// Initializes first and then clears resultInit, with the same ordering as ResultInitOff1.
        /// </summary>
        internal void ResultInitOff4()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void InvokeCompletion5()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion6()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion7()
        {
            this.onComplete.Invoke();
        }

        internal void ResultInitOn8()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOn9()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void InvokeCompletion8()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion9()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion10()
        {
            this.onComplete.Invoke();
        }

        internal void ResultInitOn10()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOn11()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void InvokeCompletion11()
        {
            this.onComplete.Invoke();
        }

        internal void ResultInitOn12()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void InvokeCompletion12()
        {
            this.onComplete.Invoke();
        }

        internal void ResultInitOff5()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void InvokeCompletion13()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion14()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion15()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion16()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion17()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion18()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion19()
        {
            this.onComplete.Invoke();
        }

        /// <summary>
        /// Sets resultInit to true after Initialize, so it behaves like the ResultInitOn methods
        /// rather than the other ResultInitOff ones.
        /// </summary>
        internal void ResultInitOff6()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOff7()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void ResultInitOn13()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOff8()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void InvokeCompletion20()
        {
            this.onComplete.Invoke();
        }

        internal void ResultInitOn14()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOff9()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        /// <summary>
        /// Any exception thrown by onComplete propagates to whoever invoked this callback.
        /// </summary>
        internal void InvokeCompletion21()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion22()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion23()
        {
            this.onComplete.Invoke();
        }

        internal void ResultInitOff10()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void InvokeCompletion24()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion25()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion26()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion27()
        {
            this.onComplete.Invoke();
        }

        internal void ResultInitOff11()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void ResultInitOn15()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOn16()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void InvokeCompletion28()
        {
            this.onComplete.Invoke();
        }

        internal void ResultInitOn17()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOn18()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void InvokeCompletion29()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion30()
        {
            this.onComplete.Invoke();
        }

        /// <summary>
        /// Reads m_ResultMgr through Owner on every call, so swapping the owner's result manager
        /// changes which manager is initialized.
        /// </summary>
        internal void ResultInitOff12()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void InvokeCompletion31()
        {
            this.onComplete.Invoke();
        }

        internal void ResultInitOn19()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOff13()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void ResultInitOff14()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void ResultInitOn20()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOff15()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        internal void ResultInitOn21()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = true;
        }

        internal void ResultInitOff16()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }

        /// <summary>
        /// Invokes onComplete again on each call. Repeated calls run the completion repeatedly,
        /// with no guard.
        /// </summary>
        internal void InvokeCompletion32()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion33()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion34()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion35()
        {
            this.onComplete.Invoke();
        }

        internal void InvokeCompletion36()
        {
            this.onComplete.Invoke();
        }

        /// <summary>
        /// Initializes, then leaves resultInit false. If it is called after an On method, the flag
        /// ends up false even though Initialize ran both times.
        /// </summary>
        internal void ResultInitOff17()
        {
            this.Owner.m_ResultMgr.Initialize(this.Owner.m_ResultData, new Action(this.Owner.ResultEnd));
            this.Owner.resultInit = false;
        }
    }
}
