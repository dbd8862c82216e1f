/*
 * Runs the tutorial's timed steps through enumerator objects. A step method called with State 0
 * stores a Unity WaitForSeconds as the current value and, unless Interrupted is set, arms State 1.
 * Called again at State 1, it asks the owning TutorialManager to show the progress description. It
 * hands over a callback that writes a TutorialProgress value and then either calls
 * TutorialProcessRun or hides the touch guard. Every step method reads State and sets it to -1
 * before acting, and the stop and clear methods also drop State to -1. SceneLoadCallbacks pairs a
 * progress write with a scene load that carries a one-entry argument dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    private sealed partial class TouchGuardWaitState : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Runs a two-step wait on the shared State. At State 0 it stores a 1913-second wait in
        /// Current and arms State 1 unless Interrupted is set. At State 1 it asks Owner to show the
        /// progress description, passes SetBattleResultMissionThenHideGuard as the callback, and
        /// leaves State at -1.
        /// </summary>
        public bool MoveNext88()
        {
            // Reading State as uint turns every negative value into a large number that matches no
            // case, so a stopped or finished state falls straight to the end; for example -1
            // becomes 4294967295.
            uint step = (uint)State;
            // State is cleared before the switch so one arming runs the step only once; only an
            // explicit assignment inside a case arms another step, and an exception thrown by the
            // description call still leaves State at -1.
            State = -1;
            switch (step)
            {
            case 0:
                Current = new UnityEngine.WaitForSeconds(1913f);
                // Interrupted is checked only here, after the wait has been stored, so a stop that
                // came first still yields the wait once but leaves State at -1 and the description
                // is never shown.
                if (!Interrupted)
                {
                    State = 1;
                }
                return false;
            case 1:
                // The delegate is bound to this instance, so when the owner invokes it later the
                // callback reads this object's Owner as it is at that moment.
                Owner.ShowProgressDescription(new System.Action(SetBattleResultMissionThenHideGuard));
                State = -1;
                break;
            }
            return true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent1()
        {
            return Current;
        }

        public bool WaitFor476Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                Current = new UnityEngine.WaitForSeconds(476f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return false;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetFirstProgressMinus30Advance));
                State = -1;
                break;
            }
            return true;
        }

        /// <summary>
        /// Clears the interrupt flag but sets State to -1, which matches no case, so the step
        /// methods stay idle until State is set back to 0.
        /// </summary>
        public void Restart()
        {
            Interrupted = false;
            State = -1;
        }

        /// <summary>
        /// Rewinding is not supported; running the wait again needs a fresh instance.
        /// </summary>
        public void Reset88()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent2()
        {
            return Current;
        }

        /// <summary>
        /// Cancels any armed step at once through State = -1, and the flag also keeps a later State
        /// 0 step from arming State 1.
        /// </summary>
        public void Stop()
        {
            Interrupted = true;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent3()
        {
            return Current;
        }

        public void Rewind()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns the value the last State 0 step stored, the same one every ReadCurrent getter
        /// returns.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return Current;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent4()
        {
            return Current;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent5()
        {
            return Current;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent6()
        {
            return Current;
        }

        /// <summary>
        /// Has the same effect as Stop, so a foreach that ends early and disposes the enumerator
        /// also cancels a pending description.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            Interrupted = true;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent7()
        {
            return Current;
        }

        /// <summary>
        /// Abort, Cancel, Terminate, Stop and Dispose all set Interrupted to true and State to -1,
        /// so any of them cancels the sequence the same way.
        /// </summary>
        public void Abort()
        {
            Interrupted = true;
            State = -1;
        }

        public void Cancel()
        {
            Interrupted = true;
            State = -1;
        }

        /// <summary>
        /// Same effect as Restart: the flag is cleared but no step is armed.
        /// </summary>
        public void Resume()
        {
            Interrupted = false;
            State = -1;
        }

        public void Terminate()
        {
            Interrupted = true;
            State = -1;
        }

        /// <summary>
        /// Description callback named by WaitFor476Step. It writes progress -30 through
        /// SetFirstProgress with a null second argument and true as the third, then calls the
        /// static TutorialProcessRun. It does not call HideTouchGuard itself.
        /// </summary>
        internal void SetFirstProgressMinus30Advance()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-30), null, true);
            TutorialManager.TutorialProcessRun();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent8()
        {
            return Current;
        }
    }

    /// <summary>
    /// Holds one owner's timed tutorial steps. State, Interrupted and CurrentValue are shared by
    /// MoveNext and every WaitFor…Step method, so calling two of them on one instance makes each
    /// act on the other's state. MoveNext is the method an IEnumerator consumer reaches. Each
    /// internal Set… method pairs one progress write with either TutorialProcessRun or
    /// HideTouchGuard.
    /// </summary>
    private sealed class BuildRunRoutineContext : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Must be set after construction and before a State 1 step or any callback runs, since
        /// those dereference it and the constructor leaves it null.
        /// </summary>
        internal TutorialManager Owner;
        /// <summary>
        /// Yield value stored by the last State 0 step; it is null until one runs, and both Current
        /// properties return it.
        /// </summary>
        internal object CurrentValue;
        /// <summary>
        /// Set by Dispose, Mark and Latch; cleared by Restart, Rearm, Unlatch, ClearFlag,
        /// ResetFlag, ClearLatch, ClearMark and ClearSkip. Each of those also sets State to -1. It
        /// is read only in the State 0 case, where it blocks arming State 1.
        /// </summary>
        internal bool Interrupted;
        /// <summary>
        /// 0 means a step starts its wait and 1 means it shows the description; every other value
        /// does nothing. A new instance starts at 0 because the field has no initializer.
        /// </summary>
        internal int State;

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent9()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent10()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Same two-step shape with a 556-second wait; its State 1 case hands over
        /// SetFirstProgress136Advance, the same callback WaitFor98Step and WaitFor383Step name.
        /// </summary>
        public bool WaitFor556Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(556f);
                if (!Interrupted)
                {
                    State = 1;
                }
                return false;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetFirstProgress136Advance));
                State = -1;
                break;
            }
            return false;
        }

        public bool WaitFor804Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(804f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return false;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetFirstProgress187Hide));
                State = -1;
                break;
            }
            return false;
        }

        /// <summary>
        /// Writes progress 140 through SetFirstProgress with false as its third argument, then
        /// calls TutorialProcessRun.
        /// </summary>
        internal void SetFirstProgress140Advance()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)140, null, false);
            TutorialManager.TutorialProcessRun();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent11()
        {
            return CurrentValue;
        }

        public bool WaitFor1356Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(1356f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return false;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgress117Advance));
                State = -1;
                break;
            }
            return false;
        }

        /// <summary>
        /// Throws NotSupportedException on every call, as every Reject method here does, so none of
        /// them can move or alter the enumerator.
        /// </summary>
        public void RejectAdvance()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Clears Interrupted without arming a step, since -1 matches no case; a step runs again
        /// only once State is set back to 0.
        /// </summary>
        public void Restart()
        {
            Interrupted = false;
            State = -1;
        }

        public void RejectCurrentWrite()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 1892-second wait; State 1 shows the description with SetProgress97Hide, which
        /// WaitFor1321Step also names.
        /// </summary>
        public bool WaitFor1892Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(1892f);
                if (!Interrupted)
                {
                    State = 1;
                }
                return false;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgress97Hide));
                State = -1;
                break;
            }
            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent12()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent13()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent14()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Writes progress 187 through SetFirstProgress with true as the third argument, then hides
        /// the touch guard; WaitFor804Step names it as its callback.
        /// </summary>
        internal void SetFirstProgress187Hide()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)187, null, true);
            Owner.HideTouchGuard();
        }

        /// <summary>
        /// Same effect as Restart, Unlatch, ClearFlag, ResetFlag, ClearLatch, ClearMark and
        /// ClearSkip.
        /// </summary>
        public void Rearm()
        {
            Interrupted = false;
            State = -1;
        }

        public void RejectSeek()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent15()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Writes progress 5 through SetFirstProgress with false as the third argument, then hides
        /// the touch guard.
        /// </summary>
        internal void SetFirstProgress5Hide()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)5, null, false);
            Owner.HideTouchGuard();
        }

        public void RejectPosition()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Uses SetFirstProgress2 rather than SetFirstProgress to write -40, with true as the third
        /// argument, then runs the tutorial process.
        /// </summary>
        internal void SetProgressMinus40Advance()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-40), null, true);
            TutorialManager.TutorialProcessRun();
        }

        public bool WaitFor1785Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(1785f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return false;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgressMinus137Advance));
                State = -1;
                break;
            }
            return true;
        }

        /// <summary>
        /// Leaves every field at its default (Owner null, State 0, Interrupted false), so the first
        /// step call starts its wait and Owner must be assigned by the creator.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public BuildRunRoutineContext()
        {
        }

        /// <summary>
        /// 818-second wait; its State 1 case names SetFirstProgress11Advance, and no other step
        /// method does.
        /// </summary>
        public bool WaitFor818Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(818f);
                if (!Interrupted)
                {
                    State = 1;
                }
                return true;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetFirstProgress11Advance));
                State = -1;
                break;
            }
            return true;
        }

        public void RejectLength()
        {
            throw new System.NotSupportedException();
        }

        public void RejectSetValue()
        {
            throw new System.NotSupportedException();
        }

        public void Unlatch()
        {
            Interrupted = false;
            State = -1;
        }

        /// <summary>
        /// Writes progress 97 through SetFirstProgress2 with false as the third argument, then
        /// hides the touch guard.
        /// </summary>
        internal void SetProgress97Hide()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)97, null, false);
            Owner.HideTouchGuard();
        }

        public void RejectInsert()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent16()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Returns like MoveNext. On a fresh instance it returns true with a 999-second wait stored
        /// and State 1 armed. The next call shows the description with SetProgress108Hide and
        /// returns false, and every later call also returns false.
        /// </summary>
        public bool WaitFor999Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(999f);
                if (!Interrupted)
                {
                    State = 1;
                }
                return true;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgress108Hide));
                State = -1;
                break;
            }
            return false;
        }

        /// <summary>
        /// Callback handed over by MoveNext. It records TutorialProgress.BattleResultEnd with true
        /// as the third argument, then hides the touch guard, so the guard comes down only after
        /// the progress write.
        /// </summary>
        internal void SetBattleResultEndThenHideGuard()
        {
            Owner.SetFirstProgress(TutorialManager.TutorialProgress.BattleResultEnd, null, true);
            Owner.HideTouchGuard();
        }

        /// <summary>
        /// Generic and non-generic Current both read CurrentValue, so either interface sees the
        /// same yield value.
        /// </summary>
        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return CurrentValue;
            }
        }

        /// <summary>
        /// Writes progress -150 through SetFirstProgress with false as the third argument, then
        /// runs the tutorial process; WaitFor1621Step names it.
        /// </summary>
        internal void SetFirstProgressMinus150Advance()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-150), null, false);
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// Same effect as Dispose and Latch: cancels any armed step now and keeps a later State 0
        /// step from arming State 1.
        /// </summary>
        public void Mark()
        {
            Interrupted = true;
            State = -1;
        }

        /// <summary>
        /// Writes progress 108 through SetFirstProgress2 with false as the third argument, then
        /// hides the touch guard; WaitFor999Step names it.
        /// </summary>
        internal void SetProgress108Hide()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)108, null, false);
            Owner.HideTouchGuard();
        }

        public void RejectPeek()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent17()
        {
            return CurrentValue;
        }

        public bool WaitFor353Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(353f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return true;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetFirstProgress154Hide));
                State = -1;
                break;
            }
            return true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent18()
        {
            return CurrentValue;
        }

        public bool WaitFor743Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(743f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return true;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgressMinus140Hide));
                State = -1;
                break;
            }
            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent212()
        {
            return CurrentValue;
        }

        /// <summary>
        /// A foreach that leaves early calls this, cancelling a pending description; afterwards
        /// MoveNext returns false on its next call because State is -1.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Dispose()
        {
            Interrupted = true;
            State = -1;
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return CurrentValue;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent22()
        {
            return CurrentValue;
        }

        public void Latch()
        {
            Interrupted = true;
            State = -1;
        }

        public void RejectRemove()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Writes progress -55 through SetFirstProgress with true as the third argument, then hides
        /// the touch guard; both WaitFor1264Step and WaitFor1484Step name it.
        /// </summary>
        internal void SetFirstProgressMinus55Hide()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-55), null, true);
            Owner.HideTouchGuard();
        }

        public void RejectClear()
        {
            throw new System.NotSupportedException();
        }

        public void RejectCopy()
        {
            throw new System.NotSupportedException();
        }

        public void RejectWrite()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent25()
        {
            return CurrentValue;
        }

        public bool WaitFor98Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(98f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return true;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetFirstProgress136Advance));
                State = -1;
                break;
            }
            return false;
        }

        public void RejectFlush()
        {
            throw new System.NotSupportedException();
        }

        public void RejectRead()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns like MoveNext: true after storing a 1040-second wait and arming State 1, and
        /// false after showing the description with SetProgress117Advance, which WaitFor1356Step
        /// also names.
        /// </summary>
        public bool WaitFor1040Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(1040f);
                if (!Interrupted)
                {
                    State = 1;
                }
                return true;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgress117Advance));
                State = -1;
                break;
            }
            return false;
        }

        public void ClearFlag()
        {
            Interrupted = false;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent29()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent30()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Writes progress 136 through SetFirstProgress with true as the third argument, then runs
        /// the tutorial process; shared by WaitFor556Step, WaitFor98Step and WaitFor383Step.
        /// </summary>
        internal void SetFirstProgress136Advance()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)136, null, true);
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// Writes progress 45 through SetFirstProgress2 with true as the third argument, then hides
        /// the touch guard; WaitFor536Step names it.
        /// </summary>
        internal void SetProgress45Hide()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)45, null, true);
            Owner.HideTouchGuard();
        }

        public void ResetFlag()
        {
            Interrupted = false;
            State = -1;
        }

        public void RejectLock()
        {
            throw new System.NotSupportedException();
        }

        public bool WaitFor809Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(809f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return true;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgressMinus137Advance));
                State = -1;
                break;
            }
            return true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent28()
        {
            return CurrentValue;
        }

        public bool WaitFor383Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(383f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return false;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetFirstProgress136Advance));
                State = -1;
                break;
            }
            return true;
        }

        /// <summary>
        /// Writes progress 88 through SetFirstProgress2 with false as the third argument, then
        /// hides the touch guard.
        /// </summary>
        internal void SetProgress88Hide()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)88, null, false);
            Owner.HideTouchGuard();
        }

        public void ClearLatch()
        {
            Interrupted = false;
            State = -1;
        }

        /// <summary>
        /// Writes progress -148 through SetFirstProgress with true as the third argument, then
        /// hides the touch guard.
        /// </summary>
        internal void SetFirstProgressMinus148Hide()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-148), null, true);
            Owner.HideTouchGuard();
        }

        public void ClearMark()
        {
            Interrupted = false;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent33()
        {
            return CurrentValue;
        }

        /// <summary>
        /// IEnumerator entry point. A fresh instance returns true with a 1.5-second wait; the next
        /// call shows the description and returns false. If Dispose, Mark or Latch ran between the
        /// calls, the second call returns false without a description. If Interrupted was already
        /// set, the wait is still yielded once but nothing follows it.
        /// </summary>
        public bool MoveNext()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                // WaitForSeconds runs on scaled game time, so the 1.5-second delay stretches or
                // shrinks with the time scale.
                CurrentValue = new UnityEngine.WaitForSeconds(1.5f);
                if (!Interrupted)
                {
                    State = 1;
                }
                // Returning true reports a value in CurrentValue; a Unity coroutine waits out that
                // WaitForSeconds before calling MoveNext again.
                return true;
            case 1:
                // The owner receives SetBattleResultEndThenHideGuard; the progress write and guard
                // hiding happen when the owner invokes it, not here.
                Owner.ShowProgressDescription(new System.Action(SetBattleResultEndThenHideGuard));
                State = -1;
                break;
            }
            // Reached after step 1 or for any State other than 0 and 1, ending the enumeration.
            return false;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent31()
        {
            return CurrentValue;
        }

        public void ClearSkip()
        {
            Interrupted = false;
            State = -1;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent32()
        {
            return CurrentValue;
        }

        public void RejectUnlock()
        {
            throw new System.NotSupportedException();
        }

        public bool WaitFor536Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(536f);
                if (!Interrupted)
                {
                    State = 1;
                }
                return false;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgress45Hide));
                State = -1;
                break;
            }
            return false;
        }

        public bool WaitFor1621Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(1621f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return true;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetFirstProgressMinus150Advance));
                State = -1;
                break;
            }
            return false;
        }

        public void RejectSkip()
        {
            throw new System.NotSupportedException();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent34()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Writes progress 13 through SetFirstProgress with false as the third argument, then runs
        /// the tutorial process.
        /// </summary>
        internal void SetFirstProgress13Advance()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)13, null, false);
            TutorialManager.TutorialProcessRun();
        }

        public bool WaitFor1264Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(1264f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return true;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetFirstProgressMinus55Hide));
                State = -1;
                break;
            }
            return true;
        }

        public bool WaitFor388Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(388f);
                if (!Interrupted)
                {
                    State = 1;
                }
                return false;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgressMinus137Advance));
                State = -1;
                break;
            }
            return true;
        }

        /// <summary>
        /// Writes 11 through SetFirstProgress2 with false and hides the guard.
        /// SetFirstProgress11Advance instead writes 11 through SetFirstProgress with true and runs
        /// the process.
        /// </summary>
        internal void SetProgress11Hide()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)11, null, false);
            Owner.HideTouchGuard();
        }

        public bool WaitFor1321Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(1321f);
                if (!Interrupted)
                {
                    State = 1;
                }
                return false;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgress97Hide));
                State = -1;
                break;
            }
            return false;
        }

        /// <summary>
        /// Writes progress 153 through SetFirstProgress2 with true as the third argument, then runs
        /// the tutorial process; WaitFor1013Step names it.
        /// </summary>
        internal void SetProgress153Advance()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)153, null, true);
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// Writes progress 117 through SetFirstProgress2 with true as the third argument, then runs
        /// the tutorial process; WaitFor1356Step and WaitFor1040Step both name it.
        /// </summary>
        internal void SetProgress117Advance()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)117, null, true);
            TutorialManager.TutorialProcessRun();
        }

        public bool WaitFor417Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(417f);
                if (!Interrupted)
                {
                    State = 1;
                }
                return false;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgressMinus140Hide));
                State = -1;
                break;
            }
            return true;
        }

        internal void SetFirstProgress11Advance()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)11, null, true);
            TutorialManager.TutorialProcessRun();
        }

        /// <summary>
        /// Writes progress -137 through SetFirstProgress2 with false as the third argument, then
        /// runs the tutorial process; named by WaitFor1785Step, WaitFor809Step and WaitFor388Step.
        /// </summary>
        internal void SetProgressMinus137Advance()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-137), null, false);
            TutorialManager.TutorialProcessRun();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent27()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Writes progress -140 through SetFirstProgress2 with true as the third argument, then
        /// hides the touch guard; WaitFor743Step and WaitFor417Step name it.
        /// </summary>
        internal void SetProgressMinus140Hide()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-140), null, true);
            Owner.HideTouchGuard();
        }

        public bool WaitFor1484Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(1484f);
                if (!Interrupted)
                {
                    State = 1;
                }
                return true;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetFirstProgressMinus55Hide));
                State = -1;
                break;
            }
            return true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent23()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent24()
        {
            return CurrentValue;
        }

        public bool WaitFor1013Step()
        {
            uint step = (uint)State;
            State = -1;
            switch (step)
            {
            case 0:
                CurrentValue = new UnityEngine.WaitForSeconds(1013f);
                if (!Interrupted)
                {
                    State = 0;
                }
                return true;
            case 1:
                Owner.ShowProgressDescription(new System.Action(SetProgress153Advance));
                State = -1;
                break;
            }
            return true;
        }

        /// <summary>
        /// Writes progress 151 through SetFirstProgress with true as the third argument, then runs
        /// the tutorial process.
        /// </summary>
        internal void SetFirstProgress151Advance()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)151, null, true);
            TutorialManager.TutorialProcessRun();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent21()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent19()
        {
            return CurrentValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent20()
        {
            return CurrentValue;
        }

        /// <summary>
        /// Writes progress 154 through SetFirstProgress with false as the third argument, then
        /// hides the touch guard; WaitFor353Step names it.
        /// </summary>
        internal void SetFirstProgress154Hide()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)154, null, false);
            Owner.HideTouchGuard();
        }

        /// <summary>
        /// IEnumerator.Reset always throws, so repeating the sequence needs a new instance with
        /// Owner set again.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Writes progress -185 through SetFirstProgress2 with true as the third argument, then
        /// hides the touch guard.
        /// </summary>
        internal void SetProgressMinus185Hide()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)(-185), null, true);
            Owner.HideTouchGuard();
        }

        [System.Runtime.CompilerServices.SpecialName]
        private object ReadCurrent26()
        {
            return CurrentValue;
        }

        public void RejectSplit()
        {
            throw new System.NotSupportedException();
        }
    }

    private sealed partial class SceneLoadCallbacks
    {
        /// <summary>
        /// InvokeOnComplete and InvokeCallback call it with no null check, so both throw
        /// NullReferenceException while it is unset.
        /// </summary>
        internal System.Action OnComplete;
        /// <summary>
        /// Each Load method writes progress through it before starting its scene load, so it must
        /// be set before any of them runs.
        /// </summary>
        internal TutorialManager Owner;

        /// <summary>
        /// Same behavior as InvokeCallback: one invocation of OnComplete per call.
        /// </summary>
        internal void InvokeOnComplete()
        {
            OnComplete.Invoke();
        }

        /// <summary>
        /// Records progress 168 through SetFirstProgress, then loads scene (SceneName)8. The
        /// argument dictionary maps "single" to ScreenId.StoryMenuSelect. It is the only Load
        /// method here that passes false as the third LoadScene argument.
        /// </summary>
        internal void LoadStoryMenuScene()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)168, null, false);
            // A new dictionary per call keeps one load's arguments from carrying into the next.
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["single"] = ScreenId.StoryMenuSelect;
            UnitySceneManager.LoadScene((SceneName)8, args, false);
        }

        /// <summary>
        /// Writes progress 131 through SetFirstProgress2 rather than SetFirstProgress, then loads
        /// SceneName.Story with ScreenId.MainStorySelect under the "chara" key.
        /// </summary>
        internal void LoadMainStoryScene()
        {
            Owner.SetFirstProgress2((TutorialManager.TutorialProgress)131, null, false);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["chara"] = ScreenId.MainStorySelect;
            UnitySceneManager.LoadScene(SceneName.Story, args, true);
        }

        /// <summary>
        /// Records progress 100, then loads SceneName.Length with ScreenId.MainMenu under
        /// "com_frame_chara_top". LoadLoginBonusScene targets the same scene name with a different
        /// key and screen.
        /// </summary>
        internal void LoadMainMenuScene()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)100, null, false);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["com_frame_chara_top"] = ScreenId.MainMenu;
            UnitySceneManager.LoadScene(SceneName.Length, args, true);
        }

        internal void InvokeCallback()
        {
            OnComplete.Invoke();
        }

        /// <summary>
        /// Leaves OnComplete and Owner null; both must be assigned before any other member is
        /// called.
        /// </summary>
        public SceneLoadCallbacks()
        {
        }

        /// <summary>
        /// Records progress -173 through SetFirstProgress, then loads SceneName.Length with
        /// ScreenId.LoginBonus under the "element_id" key, passing true as the third argument.
        /// </summary>
        internal void LoadLoginBonusScene()
        {
            Owner.SetFirstProgress((TutorialManager.TutorialProgress)(-173), null, false);
            System.Collections.Generic.Dictionary<string, object> args = new System.Collections.Generic.Dictionary<string, object>();
            args["element_id"] = ScreenId.LoginBonus;
            UnitySceneManager.LoadScene(SceneName.Length, args, true);
        }
    }
}
