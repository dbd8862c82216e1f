/*
 * Four one-shot enumerators over PurchaseFlow's static state, each a small state machine driven by
 * MoveNext, whose state field is set to -1 before the switch so any later call returns false.
 * FlagStateIterator and FlagSetIterator clear isCheckingPurchases and set isUserCanceled.
 * EndVerificationIterator calls ScreenManager.LoadingSubCount and then clears isCheckingPurchases.
 * ConfigValueIterator is the only one that yields: if billingDirectory holds files, it deletes the
 * receipt for the first one, deletes the directory, yields null once and ends on the next call.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine.UI;

public static partial class PurchaseFlow
{
    private sealed partial class FlagStateIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        [DebuggerHidden]
        public FlagStateIterator()
        {
        }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return CurrentValue;
            }
        }

        /// <summary>
        /// The work runs only when State is 0, and both paths return false, so the step happens at
        /// most once and nothing is ever yielded.
        /// </summary>
        public bool MoveNext()
        {
            int arg = State;
            State = -1;
            switch (arg)
            {
                case 0:
                    PurchaseFlow.isCheckingPurchases = false;
                    PurchaseFlow.isUserCanceled = true;
                    break;
                default:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Resetting is not supported, so running the step again needs a new instance.
        /// </summary>
        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        [DebuggerHidden]
        public void Dispose()
        {
        }
    }

    private sealed class EndVerificationIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// The constructor leaves state at the int default of 0, so the first call runs case 0 and
        /// returns false with nothing yielded.
        /// </summary>
        public bool MoveNext()
        {
            int arg = state;
            state = -1;
            switch (arg)
            {
                case 0:
                    // LoadingSubCount runs before isCheckingPurchases is cleared.
                    ScreenManager.LoadingSubCount();
                    PurchaseFlow.isCheckingPurchases = false;
                    break;
                default:
                    return false;
            }
            return false;
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        object System.Collections.IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return currentValue;
            }
        }

        [DebuggerHidden]
        public void Dispose()
        {
        }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return currentValue;
            }
        }

        [DebuggerHidden]
        public EndVerificationIterator()
        {
        }

        internal object currentValue;

        internal bool disposing;

        internal int state;
    }

    private sealed class FlagSetIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        object System.Collections.IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return currentValue;
            }
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        [DebuggerHidden]
        public void Dispose()
        {
        }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return currentValue;
            }
        }

        [DebuggerHidden]
        public FlagSetIterator()
        {
        }

        /// <summary>
        /// This is the same single step as FlagStateIterator, but it reads the lower-case state
        /// field, which defaults to 0.
        /// </summary>
        public bool MoveNext()
        {
            int arg = state;
            state = -1;
            switch (arg)
            {
                case 0:
                    PurchaseFlow.isCheckingPurchases = false;
                    PurchaseFlow.isUserCanceled = true;
                    break;
                default:
                    return false;
            }
            return false;
        }

        internal object currentValue;

        internal bool disposing;

        internal int state;
    }

    private sealed partial class ConfigValueIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        object System.Collections.IEnumerator.Current
        {
            get
            {
                return CurrentItem;
            }
        }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return CurrentItem;
            }
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Disposing forces State to -1, and the check before the yield keeps it there, so the next
        /// MoveNext returns false.
        /// </summary>
        [DebuggerHidden]
        public void Dispose()
        {
            IsDisposed = true;
            State = -1;
        }

        [DebuggerHidden]
        public ConfigValueIterator()
        {
        }

        public bool MoveNext()
        {
            // Casting to uint sends any negative State to the default path, for example -1 becomes
            // 4294967295, which matches no case, so the method returns false.
            uint arg = (uint)State;
            State = -1;
            switch (arg)
            {
                case 0:
                    Results = new System.Collections.ArrayList();
                    // The listing fills Results by ref with the names found in billingDirectory.
                    TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "*", ref Results, false);
                    // When the list is empty, nothing is deleted and the first call returns false
                    // without yielding.
                    if (Results.Count > 0)
                    {
                        // Only the first entry is used, and its name is passed to
                        // DeleteReceiptIfExists before the whole directory is removed.
                        CurrentValue = (string)Results[0];
                        PurchaseFlow.DeleteReceiptIfExists(CurrentValue);
                        PurchaseFlow.DeleteBillingDirectory();
                        // The yielded value is null, and callers read it through either Current
                        // property.
                        CurrentItem = null;
                        // If Dispose ran during the deletions, State stays -1, so the following
                        // call ends the iteration.
                        if (!IsDisposed)
                        {
                            State = 1;
                        }
                        return true;
                    }
                    break;
                // The second call only finishes the iteration, since all work was done in case 0.
                case 1:
                    State = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Results is kept as a field so the listing outlives the MoveNext call that builds it.
        /// </summary>
        internal ArrayList Results;

        internal string CurrentValue;

        internal object CurrentItem;

        internal bool IsDisposed;

        internal int State;
    }
}
