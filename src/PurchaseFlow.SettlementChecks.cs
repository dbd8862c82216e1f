/*
 * Runs purchase and settlement checks as hand-built enumerator state machines over shared static
 * PurchaseFlow fields. Each step method reads State and sets it to -1. A start call either reads
 * the first file in the billing directory or asks the BillingManager singleton for inventory for
 * the keys of a dictionary. Small nested objects carry the result and wait flags that both the
 * iterator and its callbacks write. Later calls check the wait flag, adjust the ScreenManager
 * loading counter, and pass the result to OnComplete. The static isPurchasing flag keeps a second
 * query from starting while one is flagged as running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class PurchaseFlow
{
	private sealed partial class CheckSettlementIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Runs one step of the same machine as MoveNext, but with the start and match values of
		/// Success flipped and with other callbacks; every path returns true.
		/// </summary>
		public bool RunRestoreSteps()
		{
			// The step is read and State cleared first, so any path that stores no new step leaves
			// the machine finished at -1.
			int step = this.State;
			this.State = -1;
			if (step == 0)
			{
				this.context = new PurchaseFlow.CheckSettlementIterator.PageLoadState();
				this.context.Owner = this;
				this.context.RequestId = this.RequestId;
				this.context.Success = true;
				// When the billing directory exists, the result comes from the first listed
				// receipt file and no inventory query is made.
				if (PurchaseFlow.BillingDirectoryExists())
				{
					this.LoadedItems = new ArrayList();
					// ListFiles fills LoadedItems through the ref argument; only its first entry
					// is read below.
					TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "処理できないレシート情報です。", ref this.LoadedItems, true);
					if (this.LoadedItems.Count > 0)
					{
						PurchaseFlow.hasPendingFiles = false;
						string text = (string)this.LoadedItems[0];
						PurchaseFlow.LoadReceiptFile(text);
						// lastReceiptSettlementId is compared after LoadReceiptFile has run on the
						// first file; on a match Success becomes false here, the reverse of
						// MoveNext.
						if (PurchaseFlow.lastReceiptSettlementId == this.context.RequestId)
						{
							this.context.Success = false;
						}
					}
					// Yields null once and stores step 1, so the next call goes straight to
					// OnComplete; a disposed iterator keeps State -1 instead.
					this.CurrentValue = null;
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				// The wait flag sits in its own object so the callback holder, which gets it as
				// Wait, can change it after this method has returned.
				this.bundleLoad = new PurchaseFlow.CheckSettlementIterator.BundleLoadState();
				this.bundleLoad.Owner = this;
				this.bundleLoad.IsWaiting = true;
				// With no product index there is nothing to query, so control drops to the
				// completion step within this same call.
				if (this.IndexByName == null)
				{
					step = 1;
				}
				else
				{
					// The holder gets the same result and wait objects, so its handlers write
					// straight into what step 2 and step 1 read.
					this.callbacks = new PurchaseFlow.CheckSettlementIterator.InventoryCallbacks();
					this.callbacks.Owner = this;
					this.callbacks.Result = this.context;
					this.callbacks.Wait = this.bundleLoad;
					ScreenManager.LoadingSubCount();
					this.bundleLoad.IsWaiting = true;
					// If a purchase is already flagged, this logs, calls failureCallback if one is
					// set, and returns with State still -1, so OnComplete is not called.
					if (PurchaseFlow.isPurchasing)
					{
						GameLogger.LogErrorMessage11("mstShopID");
						if (PurchaseFlow.failureCallback != null)
						{
							PurchaseFlow.failureCallback();
						}
						return true;
					}
					PurchaseFlow.isPurchasing = false;
					// The key array follows the dictionary's key order; an empty dictionary gives
					// an empty array that is still passed to QueryInventory.
					this.Paths = new string[this.IndexByName.Keys.Count];
					this.IndexByName.Keys.CopyTo(this.Paths, 0);
					// The success and failure actions are stored before the query because
					// ForwardInventoryResult reads them from the fields at the moment it runs.
					this.callbacks.OnSuccessCallback = new System.Action(this.callbacks.SucceedAndStopB);
					this.callbacks.OnFailureCallback = new System.Action(this.callbacks.MarkWaitingB);
					SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.Paths, new System.Action<object>(this.callbacks.ForwardInventoryResult), new System.Action<string, bool>(this.callbacks.HandleErrorClearFlag));
					// Step 2 runs in this same call, so if the wait flag is already clear the
					// result is reported without a yield.
					step = 2;
				}
			}
			if (step == 2)
			{
				// While the wait flag is set, this yields null and records step 5.
				if (this.bundleLoad.IsWaiting)
				{
					this.CurrentValue = null;
					if (!this.IsDisposed)
					{
						this.State = 5;
					}
					return true;
				}
				// Adjusts the screen loading counter once the wait has ended, before the result is
				// reported.
				ScreenManager.LoadingSubCount();
				step = 1;
			}
			// Reports the final Success value if a handler is set; State stays -1, so later calls
			// match no step and do nothing.
			if (step == 1)
			{
				if (this.OnComplete != null)
				{
					this.OnComplete(this.context.Success);
				}
				this.State = -1;
			}
			return true;
		}

		/// <summary>
		/// State 0 starts the check, State 2 polls the wait flag, State 1 reports. The method
		/// returns true only when it yields null to wait, and false once finished or when the
		/// purchase guard stops it.
		/// </summary>
		public bool MoveNext()
		{
			int step = this.State;
			this.State = -1;
			if (step == 0)
			{
				this.context = new PurchaseFlow.CheckSettlementIterator.PageLoadState();
				this.context.Owner = this;
				this.context.RequestId = this.RequestId;
				// Success starts false and turns true only on a matching receipt id or through
				// SucceedAndStop.
				this.context.Success = false;
				if (PurchaseFlow.BillingDirectoryExists())
				{
					this.LoadedItems = new ArrayList();
					TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "*", ref this.LoadedItems, false);
					if (this.LoadedItems.Count > 0)
					{
						PurchaseFlow.hasPendingFiles = false;
						string text = (string)this.LoadedItems[0];
						PurchaseFlow.LoadReceiptFile(text);
						if (PurchaseFlow.lastReceiptSettlementId == this.context.RequestId)
						{
							this.context.Success = true;
						}
					}
					this.CurrentValue = null;
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				this.bundleLoad = new PurchaseFlow.CheckSettlementIterator.BundleLoadState();
				this.bundleLoad.Owner = this;
				this.bundleLoad.IsWaiting = false;
				if (this.IndexByName == null)
				{
					step = 1;
				}
				else
				{
					this.callbacks = new PurchaseFlow.CheckSettlementIterator.InventoryCallbacks();
					this.callbacks.Owner = this;
					this.callbacks.Result = this.context;
					this.callbacks.Wait = this.bundleLoad;
					// Counts one loading operation and opens the wait; the LoadingSubCount in step
					// 2 undoes the count once the wait ends.
					ScreenManager.LoadingAddCount();
					this.bundleLoad.IsWaiting = true;
					// isPurchasing is static, so this check spans all iterators; when it is clear,
					// the flag is set below to claim the query.
					if (PurchaseFlow.isPurchasing)
					{
						GameLogger.LogErrorMessage13("multi buy error");
						if (PurchaseFlow.failureCallback != null)
						{
							PurchaseFlow.failureCallback();
						}
						return false;
					}
					PurchaseFlow.isPurchasing = true;
					this.Paths = new string[this.IndexByName.Keys.Count];
					this.IndexByName.Keys.CopyTo(this.Paths, 0);
					// SucceedAndStop ends the wait with Success true; ClearWaitingOnly and
					// HandleErrorKeepResult only end the wait, so Success keeps its value, false
					// unless a receipt matched.
					this.callbacks.OnSuccessCallback = new System.Action(this.callbacks.SucceedAndStop);
					this.callbacks.OnFailureCallback = new System.Action(this.callbacks.ClearWaitingOnly);
					SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.Paths, new System.Action<object>(this.callbacks.ForwardInventoryResult), new System.Action<string, bool>(this.callbacks.HandleErrorKeepResult));
					step = 2;
				}
			}
			if (step == 2)
			{
				// While waiting, this yields null and stores step 2, so each later call comes back
				// here and checks the flag again until a callback clears it.
				if (this.bundleLoad.IsWaiting)
				{
					this.CurrentValue = null;
					if (!this.IsDisposed)
					{
						this.State = 2;
					}
					return true;
				}
				// Balances the LoadingAddCount made before the query.
				ScreenManager.LoadingSubCount();
				step = 1;
			}
			if (step == 1)
			{
				if (this.OnComplete != null)
				{
					this.OnComplete(this.context.Success);
				}
				this.State = -1;
			}
			return false;
		}

		[DebuggerHidden]
		public void Reset()
		{
			// Rewinding is not supported; running the check again needs a new instance.
			throw new System.NotSupportedException();
		}

		public void Dispose39()
		{
			// Same effect as Dispose: IsDisposed stops yields from storing a resume step, and
			// State -1 ends the machine.
			this.IsDisposed = true;
			this.State = -1;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			// Setting IsDisposed means a step that yields afterwards leaves State at -1, and the
			// next call then does nothing.
			this.IsDisposed = true;
			this.State = -1;
		}

		/// <summary>
		/// Both Current views return CurrentValue, which every yield in this class sets to null.
		/// </summary>
		object IEnumerator.Current
		{
			get
			{
				return this.CurrentValue;
			}
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return this.CurrentValue;
			}
		}

		/// <summary>
		/// Returns CurrentValue, the same value the Current properties give.
		/// </summary>
		private object ReadCurrentSlot1()
		{
			return this.CurrentValue;
		}

		private object ReadCurrentSlot2()
		{
			return this.CurrentValue;
		}

		public void ResetNotSupported()
		{
			throw new System.NotSupportedException();
		}

		private object ReadCurrentSlot3()
		{
			return this.CurrentValue;
		}

		/// <summary>
		/// Holds the request id and result shared by the iterator and its callbacks; Owner points
		/// back to the iterator.
		/// </summary>
		private sealed class PageLoadState
		{
			internal bool Success;

			internal ulong RequestId;

			internal PurchaseFlow.CheckSettlementIterator Owner;
		}

		/// <summary>
		/// The flag step 2 polls; callbacks set or clear it to keep or end the wait.
		/// </summary>
		private sealed class BundleLoadState
		{
			internal bool IsWaiting;

			internal PurchaseFlow.CheckSettlementIterator Owner;
		}

		/// <summary>
		/// Handlers given to QueryInventory and CheckPendingPurchases. Each one writes the shared
		/// Wait flag, and some also write Result.Success or the static isUserCanceled.
		/// </summary>
		private sealed class InventoryCallbacks
		{
			internal System.Action OnSuccessCallback;

			internal System.Action OnFailureCallback;

			internal PurchaseFlow.CheckSettlementIterator Owner;

			internal PurchaseFlow.CheckSettlementIterator.PageLoadState Result;

			internal PurchaseFlow.CheckSettlementIterator.BundleLoadState Wait;

			/// <summary>
			/// MoveNext's error handler ends the wait and sets isUserCanceled whatever userCancel
			/// says, leaving Success unchanged.
			/// </summary>
			internal void HandleErrorKeepResult(string error, bool userCancel)
			{
				this.Wait.IsWaiting = false;
				PurchaseFlow.isUserCanceled = true;
			}

			internal void ClearWaitingOnly()
			{
				this.Wait.IsWaiting = false;
			}

			/// <summary>
			/// Passes the response on with the request id and the actions stored on this holder,
			/// read at the moment of the call.
			/// </summary>
			internal void ForwardInventoryResult(object response)
			{
				PurchaseFlow.CheckPendingPurchases(this.Result.RequestId, response, this.OnSuccessCallback, this.OnFailureCallback);
			}

			internal void FailAndStop()
			{
				this.Wait.IsWaiting = false;
				this.Result.Success = false;
			}

			/// <summary>
			/// Keeps the wait open on error and sets isUserCanceled.
			/// </summary>
			internal void HandleErrorAndRetry(string error, bool userCancel)
			{
				this.Wait.IsWaiting = true;
				PurchaseFlow.isUserCanceled = true;
			}

			internal void FailAndStopNoRetry()
			{
				this.Wait.IsWaiting = false;
				this.Result.Success = false;
			}

			internal void ForwardInventoryResultB(object response)
			{
				PurchaseFlow.CheckPendingPurchases(this.Result.RequestId, response, this.OnSuccessCallback, this.OnFailureCallback);
			}

			/// <summary>
			/// MoveNext's success action: ends the wait with Success true.
			/// </summary>
			internal void SucceedAndStop()
			{
				this.Wait.IsWaiting = false;
				this.Result.Success = true;
			}

			internal void ForwardInventoryResultC(object response)
			{
				PurchaseFlow.CheckPendingPurchases(this.Result.RequestId, response, this.OnSuccessCallback, this.OnFailureCallback);
			}

			internal void MarkWaiting()
			{
				this.Wait.IsWaiting = true;
			}

			/// <summary>
			/// RunRestoreSteps' error handler keeps the wait flag set and clears isUserCanceled.
			/// </summary>
			internal void HandleErrorClearFlag(string error, bool userCancel)
			{
				this.Wait.IsWaiting = true;
				PurchaseFlow.isUserCanceled = false;
			}

			internal void ForwardInventoryResultD(object response)
			{
				PurchaseFlow.CheckPendingPurchases(this.Result.RequestId, response, this.OnSuccessCallback, this.OnFailureCallback);
			}

			internal void ForwardInventoryResultE(object response)
			{
				PurchaseFlow.CheckPendingPurchases(this.Result.RequestId, response, this.OnSuccessCallback, this.OnFailureCallback);
			}

			internal void HandleErrorClearFlagB(string error, bool userCancel)
			{
				this.Wait.IsWaiting = true;
				PurchaseFlow.isUserCanceled = false;
			}

			internal void ForwardInventoryResultF(object response)
			{
				PurchaseFlow.CheckPendingPurchases(this.Result.RequestId, response, this.OnSuccessCallback, this.OnFailureCallback);
			}

			/// <summary>
			/// RunRestoreSteps' failure action leaves the wait flag set.
			/// </summary>
			internal void MarkWaitingB()
			{
				this.Wait.IsWaiting = true;
			}

			internal void HandleErrorClearFlagC(string error, bool userCancel)
			{
				this.Wait.IsWaiting = true;
				PurchaseFlow.isUserCanceled = false;
			}

			internal void ForwardInventoryResultG(object response)
			{
				PurchaseFlow.CheckPendingPurchases(this.Result.RequestId, response, this.OnSuccessCallback, this.OnFailureCallback);
			}

			internal void HandleErrorKeepResultB(string error, bool userCancel)
			{
				this.Wait.IsWaiting = false;
				PurchaseFlow.isUserCanceled = true;
			}

			internal void HandleErrorKeepResultC(string error, bool userCancel)
			{
				this.Wait.IsWaiting = false;
				PurchaseFlow.isUserCanceled = true;
			}

			internal void ForwardInventoryResultH(object response)
			{
				PurchaseFlow.CheckPendingPurchases(this.Result.RequestId, response, this.OnSuccessCallback, this.OnFailureCallback);
			}

			/// <summary>
			/// Sets Success true but keeps the wait open.
			/// </summary>
			internal void SucceedAndWait()
			{
				this.Wait.IsWaiting = true;
				this.Result.Success = true;
			}

			internal void HandleErrorClearFlagD(string error, bool userCancel)
			{
				this.Wait.IsWaiting = true;
				PurchaseFlow.isUserCanceled = false;
			}

			/// <summary>
			/// RunRestoreSteps' success action ends the wait with Success true.
			/// </summary>
			internal void SucceedAndStopB()
			{
				this.Wait.IsWaiting = false;
				this.Result.Success = true;
			}
		}
	}

	private sealed partial class BatchPurchaseIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Only the keys are read here; they are copied into ProductIds before each query.
		/// </summary>
		internal Dictionary<string, int> ProductCounts;

		internal string[] ProductIds;

		/// <summary>
		/// Receives result.Succeeded when a run reaches its completion step.
		/// </summary>
		internal System.Action<bool> OnComplete;

		internal object Current;

		internal bool IsDisposed;

		/// <summary>
		/// 0 starts a run and -1 means ended; each run method records its own resume values while
		/// waiting.
		/// </summary>
		internal int State;

		/// <summary>
		/// result, busy and callbacks are created fresh on each start and shared with the callback
		/// holder.
		/// </summary>
		private PurchaseFlow.BatchPurchaseIterator.ResultState result;

		private PurchaseFlow.BatchPurchaseIterator.BusyScope busy;

		private PurchaseFlow.BatchPurchaseIterator.CallbackHolder callbacks;

		private object ReadCurrentSlot1()
		{
			return this.Current;
		}

		private object ReadCurrentSlot2()
		{
			return this.Current;
		}

		private object ReadCurrentSlot3()
		{
			return this.Current;
		}

		private object ReadCurrentSlot4()
		{
			return this.Current;
		}

		/// <summary>
		/// With the billing directory present, this reports success after one yield without
		/// querying; otherwise it queries inventory and waits on busy.IsBusy. Every path returns
		/// true.
		/// </summary>
		public bool RunQueryStep()
		{
			int step = this.State;
			this.State = -1;
			if (step == 0)
			{
				this.result = new PurchaseFlow.BatchPurchaseIterator.ResultState();
				this.result.Owner = this;
				this.result.Succeeded = false;
				if (PurchaseFlow.BillingDirectoryExists())
				{
					// A present billing directory counts as success only in this method; the other
					// three run methods report failure for it.
					this.result.Succeeded = true;
					this.Current = null;
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				this.busy = new PurchaseFlow.BatchPurchaseIterator.BusyScope();
				this.busy.Owner = this;
				this.busy.IsBusy = false;
				if (this.ProductCounts == null)
				{
					step = 1;
				}
				else
				{
					this.callbacks = new PurchaseFlow.BatchPurchaseIterator.CallbackHolder();
					this.callbacks.Owner = this;
					this.callbacks.Result = this.result;
					this.callbacks.Busy = this.busy;
					// Counts one loading operation and marks the run busy before the guard below.
					ScreenManager.LoadingAddCount();
					this.busy.IsBusy = true;
					// When another purchase is flagged, this logs, calls failureCallback if set,
					// and returns with State -1, so OnComplete is not called.
					if (PurchaseFlow.isPurchasing)
					{
						GameLogger.LogErrorMessage14("atk");
						if (PurchaseFlow.failureCallback != null)
						{
							PurchaseFlow.failureCallback();
						}
						return true;
					}
					PurchaseFlow.isPurchasing = false;
					this.ProductIds = new string[this.ProductCounts.Keys.Count];
					this.ProductCounts.Keys.CopyTo(this.ProductIds, 0);
					// Success and failure actions are stored on the holder before QueryInventory
					// is called.
					this.callbacks.OnSuccess = new System.Action(this.callbacks.ClearBusyMarkFailed);
					this.callbacks.OnFailure = new System.Action(this.callbacks.ContinueBusy);
					SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new System.Action<object>(this.callbacks.ConveyRejected), new System.Action<string, bool>(this.callbacks.HandleProductTagged));
					step = 2;
				}
			}
			if (step == 2)
			{
				if (this.busy.IsBusy)
				{
					this.Current = null;
					if (!this.IsDisposed)
					{
						// While busy, this yields null and records step 3.
						this.State = 3;
					}
					return true;
				}
				// Undoes the LoadingAddCount made at the start of the query.
				ScreenManager.LoadingSubCount();
				step = 1;
			}
			if (step == 1)
			{
				if (this.OnComplete != null)
				{
					this.OnComplete(this.result.Succeeded);
				}
				this.State = -1;
			}
			return true;
		}

		private object ReadCurrentSlot5()
		{
			return this.Current;
		}

		private object ReadCurrentSlot6()
		{
			return this.Current;
		}

		private object ReadCurrentSlot7()
		{
			return this.Current;
		}

		public void ResetNotSupportedA()
		{
			throw new System.NotSupportedException();
		}

		private object ReadCurrentSlot8()
		{
			return this.Current;
		}

		private object ReadCurrentSlot9()
		{
			return this.Current;
		}

		/// <summary>
		/// Returns false on every path, while State still records step 1 or 2 for a later call; a
		/// present billing directory reports failure.
		/// </summary>
		public bool RunPurchaseStep()
		{
			int step = this.State;
			this.State = -1;
			if (step == 0)
			{
				this.result = new PurchaseFlow.BatchPurchaseIterator.ResultState();
				this.result.Owner = this;
				this.result.Succeeded = false;
				if (PurchaseFlow.BillingDirectoryExists())
				{
					this.result.Succeeded = false;
					this.Current = null;
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return false;
				}
				this.busy = new PurchaseFlow.BatchPurchaseIterator.BusyScope();
				this.busy.Owner = this;
				// If ProductCounts is null, step becomes 1 and this busy value is never checked.
				this.busy.IsBusy = true;
				if (this.ProductCounts == null)
				{
					step = 1;
				}
				else
				{
					this.callbacks = new PurchaseFlow.BatchPurchaseIterator.CallbackHolder();
					this.callbacks.Owner = this;
					this.callbacks.Result = this.result;
					this.callbacks.Busy = this.busy;
					// Decrements the loading counter here, and again in step 2 once the wait ends.
					ScreenManager.LoadingSubCount();
					this.busy.IsBusy = true;
					if (PurchaseFlow.isPurchasing)
					{
						GameLogger.LogErrorMessage15("gachaListParam");
						if (PurchaseFlow.failureCallback != null)
						{
							PurchaseFlow.failureCallback();
						}
						return false;
					}
					// Claims the shared purchase flag before the query starts.
					PurchaseFlow.isPurchasing = true;
					this.ProductIds = new string[this.ProductCounts.Keys.Count];
					this.ProductCounts.Keys.CopyTo(this.ProductIds, 0);
					this.callbacks.OnSuccess = new System.Action(this.callbacks.ReleaseBusyDeclined);
					this.callbacks.OnFailure = new System.Action(this.callbacks.DropBusy);
					SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new System.Action<object>(this.callbacks.BroadcastRejected), new System.Action<string, bool>(this.callbacks.HandleProductLinked));
					step = 2;
				}
			}
			if (step == 2)
			{
				if (this.busy.IsBusy)
				{
					this.Current = null;
					if (!this.IsDisposed)
					{
						// Records step 2, so a later call checks busy.IsBusy again.
						this.State = 2;
					}
					return false;
				}
				ScreenManager.LoadingSubCount();
				step = 1;
			}
			if (step == 1)
			{
				if (this.OnComplete != null)
				{
					this.OnComplete(this.result.Succeeded);
				}
				this.State = -1;
			}
			return false;
		}

		private object ReadCurrentSlot10()
		{
			return this.Current;
		}

		private object ReadCurrentSlot11()
		{
			return this.Current;
		}

		public void ResetNotSupportedB()
		{
			throw new System.NotSupportedException();
		}

		public void ResetNotSupportedC()
		{
			throw new System.NotSupportedException();
		}

		private object ReadCurrentSlot12()
		{
			return this.Current;
		}

		/// <summary>
		/// Success starts true and a present billing directory turns it false. Busy is cleared
		/// right after the counter is raised, so unless a callback sets it during QueryInventory,
		/// step 2 finishes in the same call, e.g. ProductCounts with keys gives LoadingSubCount,
		/// then OnComplete(true), then false.
		/// </summary>
		public bool RunConsumeStep()
		{
			int step = this.State;
			this.State = -1;
			if (step == 0)
			{
				this.result = new PurchaseFlow.BatchPurchaseIterator.ResultState();
				this.result.Owner = this;
				this.result.Succeeded = true;
				if (PurchaseFlow.BillingDirectoryExists())
				{
					this.result.Succeeded = false;
					this.Current = null;
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return true;
				}
				this.busy = new PurchaseFlow.BatchPurchaseIterator.BusyScope();
				this.busy.Owner = this;
				this.busy.IsBusy = false;
				if (this.ProductCounts == null)
				{
					step = 1;
				}
				else
				{
					this.callbacks = new PurchaseFlow.BatchPurchaseIterator.CallbackHolder();
					this.callbacks.Owner = this;
					this.callbacks.Result = this.result;
					this.callbacks.Busy = this.busy;
					ScreenManager.LoadingAddCount();
					this.busy.IsBusy = false;
					if (PurchaseFlow.isPurchasing)
					{
						// The purchase guard returns false with State -1, after the loading
						// counter has already been raised.
						GameLogger.LogErrorMessage06("error_connect_retry_title");
						if (PurchaseFlow.failureCallback != null)
						{
							PurchaseFlow.failureCallback();
						}
						return false;
					}
					PurchaseFlow.isPurchasing = false;
					this.ProductIds = new string[this.ProductCounts.Keys.Count];
					this.ProductCounts.Keys.CopyTo(this.ProductIds, 0);
					this.callbacks.OnSuccess = new System.Action(this.callbacks.BeginBusyMarkSucceeded);
					this.callbacks.OnFailure = new System.Action(this.callbacks.EndBusyOnFailure);
					SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new System.Action<object>(this.callbacks.SendAccepted), new System.Action<string, bool>(this.callbacks.HandleProductAvailable));
					step = 2;
				}
			}
			if (step == 2)
			{
				if (this.busy.IsBusy)
				{
					this.Current = null;
					if (!this.IsDisposed)
					{
						this.State = 3;
					}
					return true;
				}
				ScreenManager.LoadingSubCount();
				step = 1;
			}
			if (step == 1)
			{
				if (this.OnComplete != null)
				{
					this.OnComplete(this.result.Succeeded);
				}
				this.State = -1;
			}
			return false;
		}

		private object ReadCurrentSlot13()
		{
			return this.Current;
		}

		/// <summary>
		/// Clears IsDisposed so yields store resume steps again, but State -1 ends the current run.
		/// </summary>
		public void ClearDisposedFlag()
		{
			this.IsDisposed = false;
			this.State = -1;
		}

		public void ResetNotSupportedD()
		{
			throw new System.NotSupportedException();
		}

		private object ReadCurrentSlot14()
		{
			return this.Current;
		}

		/// <summary>
		/// Returns false on every path. Success starts false and stays false for a present billing
		/// directory. Busy starts clear, so step 2 goes on in the same call unless a callback has
		/// set it.
		/// </summary>
		public bool RunRefreshStep()
		{
			int step = this.State;
			this.State = -1;
			if (step == 0)
			{
				this.result = new PurchaseFlow.BatchPurchaseIterator.ResultState();
				this.result.Owner = this;
				this.result.Succeeded = false;
				if (PurchaseFlow.BillingDirectoryExists())
				{
					this.result.Succeeded = false;
					this.Current = null;
					if (!this.IsDisposed)
					{
						this.State = 1;
					}
					return false;
				}
				this.busy = new PurchaseFlow.BatchPurchaseIterator.BusyScope();
				this.busy.Owner = this;
				this.busy.IsBusy = false;
				if (this.ProductCounts == null)
				{
					step = 1;
				}
				else
				{
					this.callbacks = new PurchaseFlow.BatchPurchaseIterator.CallbackHolder();
					this.callbacks.Owner = this;
					this.callbacks.Result = this.result;
					this.callbacks.Busy = this.busy;
					// The counter is decremented before the query and again once the wait ends.
					ScreenManager.LoadingSubCount();
					this.busy.IsBusy = false;
					if (PurchaseFlow.isPurchasing)
					{
						GameLogger.LogErrorMessage08("¥n");
						if (PurchaseFlow.failureCallback != null)
						{
							PurchaseFlow.failureCallback();
						}
						return false;
					}
					PurchaseFlow.isPurchasing = false;
					this.ProductIds = new string[this.ProductCounts.Keys.Count];
					this.ProductCounts.Keys.CopyTo(this.ProductIds, 0);
					this.callbacks.OnSuccess = new System.Action(this.callbacks.LatchBusyMarkSucceeded);
					this.callbacks.OnFailure = new System.Action(this.callbacks.ContinueBusy);
					SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new System.Action<object>(this.callbacks.DeliverAccepted), new System.Action<string, bool>(this.callbacks.HandleProductQueued));
					step = 2;
				}
			}
			if (step == 2)
			{
				if (this.busy.IsBusy)
				{
					this.Current = null;
					if (!this.IsDisposed)
					{
						// While busy, this yields null and records step 5.
						this.State = 5;
					}
					return false;
				}
				ScreenManager.LoadingSubCount();
				step = 1;
			}
			if (step == 1)
			{
				// Reports result.Succeeded to the handler if one is set, then leaves State at -1.
				if (this.OnComplete != null)
				{
					this.OnComplete(this.result.Succeeded);
				}
				this.State = -1;
			}
			return false;
		}
	}
}
