/*
 * Recovers a purchase that a previous session saved but may not have finished. The enumerator
 * first checks the saved product code and user id against the current user. It then queries the
 * billing inventory for that one product and polls each frame until a callback arrives. Any owned
 * purchases are handed to PendingPurchasesRoutine, and OnSuccess runs after that routine finishes.
 * Query errors go to RetryOrFail instead, and RetryClosure's methods reissue RetryWithDelay with
 * the attempt count either kept or lowered by one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Prime31;

public static partial class PurchaseFlow
{
    /// <summary>
    /// Steps through an inventory query as a state machine that the host drives through MoveNext,
    /// so that it can wait across frames for the billing callbacks.
    /// </summary>
    private sealed class InventoryQueryEnumerator : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal BillingManager ActiveBilling;
        internal string ProductId;
        /// <summary>
        /// Holds the saved user id read by LoadTempUserId, not a billing status.
        /// </summary>
        internal ulong ResultCode;
        internal Action OnFailure;
        internal string[] ProductIds;
        /// <summary>
        /// Retry count copied into the callbacks and later passed to RetryOrFail when the query
        /// fails.
        /// </summary>
        internal int Attempt;
        internal Action OnComplete;
        internal object Current;
        /// <summary>
        /// Set by Dispose, and while true MoveNext still yields but records no next state.
        /// </summary>
        internal bool Disposing;
        /// <summary>
        /// 0 means not started, 1 means waiting for the query callback, 2 means the
        /// pending-purchases coroutine was started, and -1 means finished.
        /// </summary>
        internal int State;

        /// <summary>
        /// Shared with the query lambdas, which write the result and flags here, and MoveNext reads
        /// them on later steps.
        /// </summary>
        private InventoryQueryCallbacks callbacks;

        object IEnumerator<object>.Current
        {
            get { return Current; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            int step = State;
            // Cleared before dispatch, so any exit that does not store a new state ends the
            // enumeration.
            State = -1;
            switch (step)
            {
                case 0:
                    callbacks = new InventoryQueryCallbacks
                    {
                        Owner = this,
                        RetryCount = Attempt,
                        OnSuccess = OnComplete,
                        OnFailure = OnFailure
                    };
                    ActiveBilling = SingletonMonoBehaviour<BillingManager>.Instance;
                    callbacks.IsPending = true;
                    callbacks.SuppressSuccess = false;
                    ProductId = LoadTempProductCode();
                    ResultCode = LoadTempUserId();
                    // A saved id that differs from the current user, or an empty product code,
                    // fails at once, and OnSuccess is never called.
                    if (ResultCode != GameDataHub.UserId || string.IsNullOrEmpty(ProductId))
                    {
                        callbacks.OnFailure();
                        return false;
                    }
                    ProductIds = new string[] { ProductId };
                    // Cleared so that the later count check only sees the result of this query.
                    callbacks.Purchases = null;
                    // The first callback stores the result, which becomes null if it is not a List
                    // of GooglePurchase, and the second handles errors. Either one clears
                    // IsPending, which releases the polling loop below.
                    ActiveBilling.QueryInventory(ProductIds, (object result) =>
                    {
                        callbacks.Purchases = result as List<GooglePurchase>;
                        callbacks.IsPending = false;
                    }, (string error, bool flag) =>
                    {
                        // Failure is handed to RetryOrFail with the current count. SuppressSuccess
                        // then makes the final step skip OnSuccess, so a failed query never
                        // reports success.
                        RetryOrFail(error, callbacks.RetryCount, callbacks.OnSuccess, callbacks.OnFailure);
                        callbacks.IsPending = false;
                        callbacks.SuppressSuccess = true;
                    });
                    break;
                case 1:
                case 2:
                    break;
                default:
                    return false;
            }

            // Step 2 means the pending-purchases coroutine already completed, so polling and
            // starting it again are skipped.
            if (step != 2)
            {
                if (callbacks.IsPending)
                {
                    // Yielding null waits one frame, and the next call enters through case 1 and
                    // checks IsPending again.
                    Current = null;
                    if (!Disposing)
                    {
                        State = 1;
                    }
                    return true;
                }
                // An empty list is treated like null. For example, a query that returns zero
                // purchases falls straight through to OnSuccess.
                if (callbacks.Purchases != null && 0 < callbacks.Purchases.Count)
                {
                    // Yielding the Coroutine makes the host wait for it to finish, and the next
                    // call enters at step 2.
                    Current = ActiveBilling.StartCoroutine(PendingPurchasesRoutine(callbacks.Purchases));
                    if (!Disposing)
                    {
                        State = 2;
                    }
                    return true;
                }
            }

            // Reached after a successful query with no purchases, or after the pending purchases
            // have been processed.
            if (!callbacks.SuppressSuccess)
            {
                callbacks.OnSuccess();
            }
            State = -1;
            return false;
        }

        void IEnumerator.Reset()
        {
            // The sequence cannot be restarted, so a new enumerator must be created.
            throw new NotSupportedException();
        }

        [DebuggerHiddenAttribute]
        public void Dispose()
        {
            Disposing = true;
            // The next MoveNext then reads -1 and returns false without invoking either callback.
            State = -1;
        }

        /// <summary>
        /// Holds the query state written by the billing lambdas and read across MoveNext calls,
        /// along with the success and failure actions chosen at start.
        /// </summary>
        private sealed class InventoryQueryCallbacks
        {
            internal List<GooglePurchase> Purchases;
            internal bool IsPending;
            internal int RetryCount;
            internal Action OnSuccess;
            internal Action OnFailure;
            internal bool SuppressSuccess;
            internal InventoryQueryEnumerator Owner;
            public InventoryQueryCallbacks()
            {
            }
        }
    }
    private sealed partial class RetryClosure
    {
        internal Action OnSuccess;
        internal Action OnFailure;
        internal int RemainingAttempts;
        internal void RetryKeepCountOne(int value)
        {
                    // Subtracting zero passes the count through unchanged. For example, with
                    // RemainingAttempts at 3, RetryWithDelay receives 3 and the field stays 3.
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 0);
        }

        internal void RetryKeepCountTwo(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 0);
        }

        internal void RetryDecrementOne(int value)
        {
                    // The count is lowered before it is passed. For example, 3 becomes 2 and
                    // RetryWithDelay receives 2, and a second call on the same instance would pass
                    // 1 because the field keeps the new value.
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryDecrementTwo(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryDecrementThree(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryDecrementFour(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryDecrementFive(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryDecrementSix(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryDecrementSeven(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryKeepCountThree(int value)
        {
                    // Same as the other keep-count methods: the count passed equals the stored
                    // count.
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 0);
        }
        public RetryClosure()
        {
        }

        internal void RetryKeepCountFour(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 0);
        }

        internal void RetryDecrementEight(int value)
        {
                    // Same as the other decrement methods: one attempt is used up and the new
                    // count is kept in the field.
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryDecrementNine(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryDecrementTen(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryKeepCountFive(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 0);
        }

        internal void RetryKeepCountSix(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 0);
        }

        internal void RetryDecrementEleven(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryDecrementTwelve(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryDecrementThirteen(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryKeepCountSeven(int value)
        {
                    // A keep-count variant, so repeated calls on one instance keep passing the
                    // same number.
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 0);
        }

        internal void RetryKeepCountEight(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 0);
        }

        internal void RetryDecrementFourteen(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryDecrementFifteen(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }

        internal void RetryKeepCountNine(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 0);
        }

        internal void RetryKeepCountTen(int value)
        {
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 0);
        }

        internal void RetryDecrementSixteen(int value)
        {
                    // A decrement variant, so each call on this instance lowers RemainingAttempts
                    // by one before rescheduling.
                    PurchaseFlow.RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts -= 1);
        }
    }
}
