/*
 * Runs a batch inventory query against the billing manager as a resumable step machine, and logs
 * level and account events to a tracker. Each call to MoveNext44 or AdvanceRestore resumes from
 * the integer State, does one slice of work, and parks by storing the next state. The step machine
 * and the callbacks it hands to BillingManager.QueryInventory share one ResultState and one
 * BusyScope, so callbacks that fire later change what the next step reads. The caller keeps
 * calling while billing is busy, until OnComplete receives the final success flag.
 * LevelEventTracker runs a BeforeLog action and then sends one fixed tracking event carrying its
 * Level as text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class PurchaseFlow
{
    private sealed partial class BatchPurchaseIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Returns false on every path, so progress lives in State and not in the return value.
        /// Start at State 0. A call in state 2 checks whether billing is still busy. A call in
        /// state 1 goes straight to completion. Any other state returns at once without doing
        /// anything.
        /// </summary>
        public bool MoveNext44()
        {
            // State is set to -1 before any work, so a path that never stores a new state finishes
            // the run, and later calls then hit the default branch.
            int step = this.State;
            this.State = -1;
            bool waitForBilling = false;
            switch (step)
            {
                case 0:
                    // ResultState starts as success. Only a callback that writes Succeeded, or the
                    // early exit below, changes it before OnComplete reads it.
                    this.result = new PurchaseFlow.BatchPurchaseIterator.ResultState();
                    this.result.Owner = this;
                    this.result.Succeeded = true;
                    // Early exit when the billing directory check is true. The iterator parks in
                    // state 1, so the next call skips the query and reports OnComplete(true).
                    if (PurchaseFlow.BillingDirectoryExists())
                    {
                        this.result.Succeeded = true;
                        this.Current = null;
                        if (!this.IsDisposed)
                        {
                            this.State = 1;
                        }
                        return false;
                    }

                    // The BusyScope is created before the ProductCounts check because the
                    // completion path only reads it when waitForBilling is set.
                    this.busy = new PurchaseFlow.BatchPurchaseIterator.BusyScope();
                    this.busy.Owner = this;
                    this.busy.IsBusy = true;
                    // With no ProductCounts, waitForBilling stays false. The switch falls through
                    // to OnComplete with Succeeded still true, in this same call, and no query is
                    // made.
                    if (this.ProductCounts == null)
                    {
                        break;
                    }

                    // The holder receives the same result and busy objects the step machine reads.
                    // Its handlers' writes are therefore visible on the next MoveNext44 call.
                    this.callbacks = new PurchaseFlow.BatchPurchaseIterator.CallbackHolder();
                    this.callbacks.Owner = this;
                    this.callbacks.Result = this.result;
                    this.callbacks.Busy = this.busy;
                    // The loading counter is touched once here when the query starts, and once
                    // more when waiting ends, before OnComplete.
                    ScreenManager.LoadingSubCount();
                    this.busy.IsBusy = true;
                    // If another purchase is flagged as running, the step logs a fixed message and
                    // runs failureCallback when one is set. It returns with State at -1, so
                    // OnComplete is never called for this run.
                    if (PurchaseFlow.isPurchasing)
                    {
                        GameLogger.LogErrorMessage01("id_token");
                        if (PurchaseFlow.failureCallback != null)
                        {
                            PurchaseFlow.failureCallback();
                        }
                        return false;
                    }

                    PurchaseFlow.isPurchasing = false;
                    // The keys of ProductCounts are copied into an array sized to their count. For
                    // example, a map with three products gives a three-element ProductIds that is
                    // passed to the query.
                    this.ProductIds = new string[this.ProductCounts.Keys.Count];
                    this.ProductCounts.Keys.CopyTo(this.ProductIds, 0);
                    // OnSuccess and OnFailure must be set before QueryInventory. The inventory
                    // handler reads them from the holder and passes them on to
                    // CheckPendingPurchases.
                    this.callbacks.OnSuccess = new System.Action(this.callbacks.BeginBusyMarkFailed);
                    this.callbacks.OnFailure = new System.Action(this.callbacks.EndBusyOnFailure);
                    // PublishAccepted forwards the returned inventory with 1uL.
                    // HandleProductActivated ignores its error text and flag and sets IsBusy to
                    // true.
                    SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new System.Action<object>(this.callbacks.PublishAccepted), new System.Action<string, bool>(this.callbacks.HandleProductActivated));
                    // This marks that the shared busy flag must be checked before completing, both
                    // in this call and in every call that resumes in state 2.
                    waitForBilling = true;
                    break;
                // State 1 is only stored by the early directory exit, so it finishes the run
                // straight away without touching the loading counter.
                case 1:
                    break;
                // State 2 is the polling state: each call checks the shared busy flag again.
                case 2:
                    waitForBilling = true;
                    break;
                default:
                    return false;
            }

            if (waitForBilling)
            {
                // While IsBusy is true, Current is cleared and the machine parks in state 2. For
                // example, if no callback runs, every later call re-parks here. Once a callback
                // clears IsBusy, the next call moves on.
                if (this.busy.IsBusy)
                {
                    this.Current = null;
                    // A disposed iterator is not parked. State stays -1, so the next call returns
                    // through the default branch.
                    if (!this.IsDisposed)
                    {
                        this.State = 2;
                    }
                    return false;
                }

                ScreenManager.LoadingSubCount();
            }

            // OnComplete is optional. It receives whatever Succeeded holds after the callbacks
            // have run.
            if (this.OnComplete != null)
            {
                this.OnComplete(this.result.Succeeded);
            }

            this.State = -1;
            return false;
        }

        /// <summary>
        /// Follows the same step layout as MoveNext44 but with different flags and handlers. The
        /// busy flag starts cleared. The early exit reports failure. A busy wait parks in state 1
        /// instead of 2.
        /// </summary>
        public bool AdvanceRestore()
        {
            int step = this.State;
            this.State = -1;
            bool waitForBilling = false;
            switch (step)
            {
                case 0:
                    this.result = new PurchaseFlow.BatchPurchaseIterator.ResultState();
                    this.result.Owner = this;
                    this.result.Succeeded = true;
                    if (PurchaseFlow.BillingDirectoryExists())
                    {
                        // The early exit here marks failure and parks in state 0. The next call
                        // therefore starts over, builds a fresh ResultState and runs the directory
                        // check again.
                        this.result.Succeeded = false;
                        this.Current = null;
                        if (!this.IsDisposed)
                        {
                            this.State = 0;
                        }
                        return false;
                    }

                    this.busy = new PurchaseFlow.BatchPurchaseIterator.BusyScope();
                    this.busy.Owner = this;
                    // IsBusy starts false in this path, so it only becomes true if a handler sets
                    // it.
                    this.busy.IsBusy = false;
                    if (this.ProductCounts == null)
                    {
                        break;
                    }

                    this.callbacks = new PurchaseFlow.BatchPurchaseIterator.CallbackHolder();
                    this.callbacks.Owner = this;
                    this.callbacks.Result = this.result;
                    this.callbacks.Busy = this.busy;
                    ScreenManager.LoadingSubCount();
                    this.busy.IsBusy = false;
                    if (PurchaseFlow.isPurchasing)
                    {
                        // Same guard as in MoveNext44, with a different fixed log message. No
                        // OnComplete is called and State stays -1.
                        GameLogger.LogErrorMessage06("card_list_thum/ca_list_thum_");
                        if (PurchaseFlow.failureCallback != null)
                        {
                            PurchaseFlow.failureCallback();
                        }
                        return false;
                    }

                    PurchaseFlow.isPurchasing = false;
                    this.ProductIds = new string[this.ProductCounts.Keys.Count];
                    this.ProductCounts.Keys.CopyTo(this.ProductIds, 0);
                    // Both handlers passed on to CheckPendingPurchases clear IsBusy. The success
                    // one also sets Succeeded to false, while the failure one leaves Succeeded
                    // unchanged.
                    this.callbacks.OnSuccess = new System.Action(this.callbacks.ClearBusyMarkFailed);
                    this.callbacks.OnFailure = new System.Action(this.callbacks.ClearBusyPending);
                    // MirrorRejected forwards the inventory with 0uL, unlike the 1uL relay in
                    // MoveNext44. HandleProductApproved sets IsBusy to true.
                    SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new System.Action<object>(this.callbacks.MirrorRejected), new System.Action<string, bool>(this.callbacks.HandleProductApproved));
                    waitForBilling = true;
                    break;
                case 1:
                    break;
                case 2:
                    waitForBilling = true;
                    break;
                default:
                    return false;
            }

            if (waitForBilling)
            {
                // A busy wait parks in state 1. The next call takes case 1, which leaves
                // waitForBilling false. It reaches OnComplete without checking the busy flag again
                // and without the second loading-counter call.
                if (this.busy.IsBusy)
                {
                    this.Current = null;
                    if (!this.IsDisposed)
                    {
                        this.State = 1;
                    }
                    return false;
                }

                ScreenManager.LoadingSubCount();
            }

            if (this.OnComplete != null)
            {
                this.OnComplete(this.result.Succeeded);
            }

            this.State = -1;
            return false;
        }

        /// <summary>
        /// Throws NotSupportedException on every call.
        /// </summary>
        public void RejectCurrentWrite()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Clears IsDisposed but also sets State to -1. Later step calls return through the default
        /// branch, so this does not restart the run.
        /// </summary>
        public void ResumeRun()
        {
            IsDisposed = false;
            State = -1;
        }

        /// <summary>
        /// Marks the iterator disposed and ends the run. Any pending park is dropped, and later
        /// calls return at once.
        /// </summary>
        public void SuspendRun()
        {
            IsDisposed = true;
            State = -1;
        }

        /// <summary>
        /// Rewinding is not supported. A fresh iterator with State 0 is needed to run the query
        /// again.
        /// </summary>
        [System.Diagnostics.DebuggerHiddenAttribute]
        public void Reset()
        {
            throw new System.NotSupportedException();
        }

        public void RejectSetup()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Does the same as SuspendRun: it sets the disposed flag and ends the run by setting State
        /// to -1.
        /// </summary>
        public void Dispose2()
        {
            IsDisposed = true;
            State = -1;
        }

        /// <summary>
        /// Returns Current. Every parking path sets Current to null before returning.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private object GetCurrent()
        {
            return Current;
        }

        public void RejectRestart()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// A shared, mutable success flag. Holding it in an object lets the step machine and the
        /// callback holder see each other's writes.
        /// </summary>
        private sealed class ResultState
        {
            internal bool Succeeded;
            /// <summary>
            /// Owner points back to the iterator that created this object. The code shown only
            /// stores it and does not read it.
            /// </summary>
            internal PurchaseFlow.BatchPurchaseIterator Owner;
            public ResultState()
            {
            }
        }

        /// <summary>
        /// A shared busy flag. The step machine polls it while waiting, and the holder's handlers
        /// set or clear it.
        /// </summary>
        private sealed class BusyScope
        {
            internal bool IsBusy;
            internal PurchaseFlow.BatchPurchaseIterator Owner;
            public BusyScope()
            {
            }
        }

        /// <summary>
        /// Holds the handlers given to the billing manager. Each handler only writes the shared
        /// Busy and Result objects, or relays inventory together with OnSuccess and OnFailure.
        /// </summary>
        private sealed class CallbackHolder
        {
            /// <summary>
            /// OnSuccess and OnFailure are null until the step machine assigns them, and the relay
            /// handlers pass them on as they currently stand.
            /// </summary>
            internal System.Action OnSuccess;
            internal System.Action OnFailure;
            internal PurchaseFlow.BatchPurchaseIterator Owner;
            internal PurchaseFlow.BatchPurchaseIterator.ResultState Result;
            internal PurchaseFlow.BatchPurchaseIterator.BusyScope Busy;
            /// <summary>
            /// The parameterless handlers differ only in what they write. Some set IsBusy true,
            /// which keeps the step machine waiting. Others set it false, which lets the step
            /// machine complete. Some also write Succeeded.
            /// </summary>
            internal void EndBusyMarkSucceeded()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = true;
            }

            internal void EndBusy()
            {
                this.Busy.IsBusy = false;
            }

            internal void BeginBusy()
            {
                this.Busy.IsBusy = true;
            }

            /// <summary>
            /// This is the OnFailure handler used by MoveNext44. Clearing IsBusy lets the next
            /// state-2 call finish. Succeeded keeps its earlier value, which is true unless another
            /// handler changed it.
            /// </summary>
            internal void EndBusyOnFailure()
            {
                this.Busy.IsBusy = false;
            }

            /// <summary>
            /// Every handler taking a string and a bool ignores both arguments and only writes
            /// IsBusy.
            /// </summary>
            internal void HandleProductFailed(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            internal void HandleProductRecovered(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            /// <summary>
            /// Every inventory handler calls CheckPendingPurchases with the inventory and the
            /// current OnSuccess and OnFailure. The only difference between them is the first
            /// argument, 1uL or 0uL.
            /// </summary>
            internal void RelayAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void RelayRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void ResumeBusy()
            {
                this.Busy.IsBusy = true;
            }

            internal void ForwardAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void PassAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void ReturnAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            /// <summary>
            /// This is the OnSuccess handler used by MoveNext44. It sets IsBusy true and Succeeded
            /// false. After it runs, a state-2 call keeps parking until some handler clears IsBusy.
            /// </summary>
            internal void BeginBusyMarkFailed()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = false;
            }

            internal void EndBusyMarkFailed()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = false;
            }

            internal void ContinueBusy()
            {
                this.Busy.IsBusy = true;
            }

            internal void KeepBusy()
            {
                this.Busy.IsBusy = true;
            }

            internal void HandleProductDeclined(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            internal void HandleProductCanceled(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            internal void ReengageBusy()
            {
                this.Busy.IsBusy = true;
            }

            internal void ReleaseBusyRefused()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = false;
            }

            internal void ReleaseBusy()
            {
                this.Busy.IsBusy = false;
            }

            internal void HandleProductGranted(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void HoldBusyMarkFailed()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = false;
            }

            internal void BeginBusyMarkSucceeded()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void HandleProductQueued(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void MirrorAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void HandleProductSkipped(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            /// <summary>
            /// This is the inventory handler used by AdvanceRestore, and it passes 0uL as the first
            /// argument.
            /// </summary>
            internal void MirrorRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void HoldBusyMarkSucceeded()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void HandleProductAvailable(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void ReflectRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void RestartBusyMarkSucceeded()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void HandleProductLoaded(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void HandleProductMissing(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            internal void EchoRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void HandleProductUnlisted(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            internal void ClearBusyFlag()
            {
                this.Busy.IsBusy = false;
            }

            internal void ArmBusy()
            {
                this.Busy.IsBusy = true;
            }

            internal void EngageBusy()
            {
                this.Busy.IsBusy = true;
            }

            internal void HandleProductListed(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void ArmBusyMarkSucceeded()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void ProxyAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void DisengageBusy()
            {
                this.Busy.IsBusy = false;
            }

            internal void DisengageBusyMarkFailed()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = false;
            }

            internal void HandleProductBlocked(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            internal void DropBusy()
            {
                this.Busy.IsBusy = false;
            }

            internal void ProxyRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void MediateRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            /// <summary>
            /// This is the error handler used by MoveNext44. Because it sets IsBusy true, the step
            /// machine keeps waiting in state 2.
            /// </summary>
            internal void HandleProductActivated(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void MediateAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void ReopenBusyMarkSucceeded()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void HandleProductConfirmed(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void HandleProductRetired(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            internal void SealBusyMarkSucceeded()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void HandleProductDropped(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            internal void LatchBusyMarkSucceeded()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void ConveyAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void HandleProductOpened(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void ConveyRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void ResetBusyFlag()
            {
                this.Busy.IsBusy = false;
            }

            /// <summary>
            /// Fields start at their defaults: no handlers, no owner, and null Result and Busy. The
            /// step machine assigns all of them before any handler can run.
            /// </summary>
            public CallbackHolder()
            {
            }

            internal void HandleProductPurged(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            internal void HandleProductRestored(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void DisengageBusyAndDecline()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = false;
            }

            internal void DeliverRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void DeliverAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void SupplyRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void HoldBusyAndDecline()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = false;
            }

            /// <summary>
            /// This is the error handler used by AdvanceRestore. It sets IsBusy true, which makes a
            /// later step park in state 1.
            /// </summary>
            internal void HandleProductApproved(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void SupplyAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void UnlockBusy()
            {
                this.Busy.IsBusy = false;
            }

            internal void ServeRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void TenderRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void RaiseBusyMarkSucceeded()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void ReleaseBusyMarkSucceeded()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = true;
            }

            internal void HandleProductReleased(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            internal void OfferAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void PrimeBusyMarkSucceeded()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void FreeBusy()
            {
                this.Busy.IsBusy = false;
            }

            internal void HandleProductBound(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void HandleProductLinked(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void HandleProductUnlinked(string error, bool retry)
            {
                this.Busy.IsBusy = false;
            }

            internal void OfferRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            /// <summary>
            /// This is the OnFailure handler used by AdvanceRestore. It only clears IsBusy, so
            /// Succeeded keeps its current value.
            /// </summary>
            internal void ClearBusyPending()
            {
                this.Busy.IsBusy = false;
            }

            internal void StageRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void ClearBusyMarkSucceeded()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = true;
            }

            internal void HandleProductBacklogged(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            /// <summary>
            /// This is the OnSuccess handler used by AdvanceRestore. It clears IsBusy and sets
            /// Succeeded to false.
            /// </summary>
            internal void ClearBusyMarkFailed()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = false;
            }

            internal void ReleaseBusyPending()
            {
                this.Busy.IsBusy = false;
            }

            internal void EngageBusyDeclined()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = false;
            }

            internal void ReleaseBusyDeclined()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = false;
            }

            internal void HoldBusyFlag()
            {
                this.Busy.IsBusy = true;
            }

            internal void HoldBusyAccepted()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void TransmitAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void ClearBusyAccepted()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = true;
            }

            internal void ReleaseBusyAccepted()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = true;
            }

            internal void ForwardResultAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void HandleProductAcknowledged(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void RaiseBusyAccepted()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void BroadcastAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            /// <summary>
            /// This is the inventory handler used by MoveNext44, and it passes 1uL as the first
            /// argument.
            /// </summary>
            internal void PublishAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void EmitAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void SendAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void MarkBusy()
            {
                this.Busy.IsBusy = true;
            }

            internal void UnmarkBusyAccepted()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = true;
            }

            internal void DispatchAccepted(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(1uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void UnmarkBusy()
            {
                this.Busy.IsBusy = false;
            }

            internal void HandleProductTagged(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void ArmBusyDeclined()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = false;
            }

            internal void ReleaseBusyOpened()
            {
                this.Busy.IsBusy = false;
                this.Result.Succeeded = true;
            }

            internal void HandleProductMarked(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void RaiseBusyOpened()
            {
                this.Busy.IsBusy = true;
                this.Result.Succeeded = true;
            }

            internal void HandleProductFlagged(string error, bool retry)
            {
                this.Busy.IsBusy = true;
            }

            internal void BroadcastRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void PublishRejected(object inventory)
            {
                PurchaseFlow.CheckPendingPurchases(0uL, inventory, this.OnSuccess, this.OnFailure);
            }

            internal void EngageBusyRefused()
            {
                this.Busy.IsBusy = true;
                // Keeps IsBusy true while recording failure, so the step machine stays parked
                // while the result already reads false.
                this.Result.Succeeded = false;
            }
        }
    }

    private sealed partial class LevelEventTracker
    {
        /// <summary>
        /// Invoked with no null check before every event, so it must be assigned before any Track
        /// method is called.
        /// </summary>
        internal System.Action BeforeLog;
        /// <summary>
        /// Sent as decimal text. For example, a Level of 12 is logged as "12".
        /// </summary>
        internal uint Level;
        internal void TrackLevelAchieved()
        {
            // BeforeLog runs first, so its side effects happen before the event is sent.
            this.BeforeLog();
            AppsFlyerTracker.TrackSkillEffectEvent(AppsFlyerTracker.TrackingEvent.af_level_achieved, this.Level.ToString());
        }

        internal void TrackLevelSummary()
        {
            this.BeforeLog();
            // Sends the same level-achieved event as TrackLevelAchieved, but through a different
            // tracker method.
            AppsFlyerTracker.TrackMovieEvent(AppsFlyerTracker.TrackingEvent.af_level_achieved, this.Level.ToString());
        }

        internal void TrackTutorialEnd()
        {
            this.BeforeLog();
            AppsFlyerTracker.TrackUnitSkillInfoEvent(AppsFlyerTracker.TrackingEvent.af_tutorial_end, this.Level.ToString());
        }

        internal void TrackLevelCompletion()
        {
            this.BeforeLog();
            // Makes exactly the same call as TrackLevelAchieved.
            AppsFlyerTracker.TrackSkillEffectEvent(AppsFlyerTracker.TrackingEvent.af_level_achieved, this.Level.ToString());
        }

        internal void TrackStoneUse()
        {
            this.BeforeLog();
            // The stone-use event carries the Level value as its text argument.
            AppsFlyerTracker.TrackPurchaseEvent(AppsFlyerTracker.TrackingEvent.af_stone_use, this.Level.ToString());
        }

        internal void TrackTutorial()
        {
            this.BeforeLog();
            // Sends the tutorial event through the payment-retry tracker method, with the Level as
            // text.
            AppsFlyerTracker.TrackPaymentRetryEvent(AppsFlyerTracker.TrackingEvent.af_tutorial, this.Level.ToString());
        }

        internal void TrackAccountCreated()
        {
            this.BeforeLog();
            // Sends the account-created event with the Level as text.
            AppsFlyerTracker.TrackOpenMenuEvent(AppsFlyerTracker.TrackingEvent.af_accountmake, this.Level.ToString());
        }

        internal void TrackCharacterCreated()
        {
            this.BeforeLog();
            // Sends the character-created event with the Level as text.
            AppsFlyerTracker.TrackTimelineEvent(AppsFlyerTracker.TrackingEvent.af_charactormake, this.Level.ToString());
        }

        internal void TrackPurchase()
        {
            this.BeforeLog();
            // Sends the purchase event with the Level as text.
            AppsFlyerTracker.TrackEventStoryEvent(AppsFlyerTracker.TrackingEvent.af_purchase, this.Level.ToString());
        }
    }
}
