/*
 * Persists pending purchase receipts and drives purchase verification with retries.
 * ConsumeAllThenNotify writes one receipt file per purchase, clears the temp billing data and then
 * calls OnComplete. BillingStartIterator is a hand-written coroutine. Each step starts
 * VerifyPurchasesRoutine on the BillingManager and yields it, then reads the outcome stored in a
 * shared BatchState. It finishes with OnComplete on success or OnFailure when no retry is allowed,
 * and otherwise verifies again.
 */
using System.Collections;
using Prime31;
using System.Collections.Generic;
using System;

public static partial class PurchaseFlow
{
    private sealed partial class PendingCheckState
    {
        internal void ConsumeAllThenNotify()
        {
            // A ConsumeFlags value of 1 is replaced by the stored temp settlement id before any
            // receipt is saved.
            if (ConsumeFlags == 1UL)
            {
                ConsumeFlags = PurchaseFlow.LoadTempSettlementId();
            }
            BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
            for (int i = 0; i < Purchases.Count; i++)
            {
                // Every receipt is saved under the same id and gets its list index.
                PurchaseFlow.SaveReceiptFile(ConsumeFlags, Purchases[i], i);
            }
            // Temp billing data is cleared only after all receipts are written, and OnComplete
            // runs last.
            PurchaseFlow.SaveTempBillingData(string.Empty, 0UL, 1UL);
            if (OnComplete != null)
            {
                OnComplete();
            }
        }
    }

    private sealed partial class BillingStartIterator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal Action OnComplete;
        internal Action OnFailure;
        internal object current;
        internal bool disposed;
        internal int state;
        private BatchState batch;

        public BillingStartIterator()
        {
        }

        object IEnumerator.Current
        {
            get
            {
                return current;
            }
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return current;
            }
        }

        public bool MoveNext()
        {
            int step = state;
            // Because state is cleared first, any later call after the iterator ends, or with an
            // unknown state, returns false.
            state = -1;
            if (step == 0)
            {
                batch = new BatchState();
                batch.owner = this;
                batch.succeeded = false;
                batch.canRetry = false;
            }
            else if (step == 1)
            {
                // Step 1 runs after the yielded verification coroutine has finished.
                if (batch.succeeded)
                {
                    if (OnComplete != null)
                    {
                        OnComplete();
                    }
                    return false;
                }
                if (!batch.canRetry)
                {
                    if (OnFailure != null)
                    {
                        OnFailure();
                    }
                    return false;
                }
            }
            else
            {
                return false;
            }
            batch.succeeded = false;
            // Yielding the Unity Coroutine suspends an enclosing coroutine until verification
            // completes.
            current = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.VerifyPurchasesRoutine(null, new Action<bool, bool>(batch.SetOutcome2)));
            // After Dispose, state stays -1, so the next MoveNext stops.
            if (!disposed)
            {
                state = 1;
            }
            return true;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
