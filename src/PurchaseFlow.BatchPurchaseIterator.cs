/*
 * A hand-stepped enumerator runs a batch purchase across frames. The first MoveNext either
 * finishes early when the billing directory exists, or copies the product ids from ProductCounts,
 * claims the static isPurchasing flag and starts a BillingManager inventory query. That query's
 * callbacks share the result and busy objects through CallbackHolder. Later steps yield null while
 * the busy flag stays set, then lower the loading count and report the result through OnComplete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public static partial class PurchaseFlow
{
	private sealed partial class BatchPurchaseIterator : IDisposable, IEnumerator, IEnumerator<object>
	{
		object IEnumerator<object>.Current
		{
			[CompilerGenerated]
			[DebuggerHidden]
			get
			{
				return this.Current;
			}
		}

		object IEnumerator.Current
		{
			[CompilerGenerated]
			[DebuggerHidden]
			get
			{
				return this.Current;
			}
		}

		[DebuggerHidden]
		bool IEnumerator.MoveNext()
		{
			uint num = (uint)this.State;

			// State is cleared first so that any path that returns without storing a new state
			// ends the sequence.
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.result = new PurchaseFlow.BatchPurchaseIterator.ResultState();
				this.result.Owner = this;
				this.result.Succeeded = false;
				// Success here is reported one step later: state 1 yields once, and the next call
				// runs OnComplete(true).
				if (PurchaseFlow.BillingDirectoryExists())
				{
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
					// A null ProductCounts ends the run with OnComplete(false), before the loading
					// count is raised.
					return this.InvokeOnComplete();
				}
				this.callbacks = new PurchaseFlow.BatchPurchaseIterator.CallbackHolder();
				this.callbacks.Owner = this;
				this.callbacks.Result = this.result;
				this.callbacks.Busy = this.busy;
				ScreenManager.LoadingAddCount();
				this.busy.IsBusy = true;
				// A purchase already in progress stops the run here with false, and OnComplete is
				// not called.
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
				this.ProductIds = new string[this.ProductCounts.Keys.Count];
				this.ProductCounts.Keys.CopyTo(this.ProductIds, 0);
				this.callbacks.OnSuccess = new Action(this.callbacks.EndBusyMarkSucceeded);
				this.callbacks.OnFailure = new Action(this.callbacks.FreeBusy);
				SingletonMonoBehaviour<BillingManager>.Instance.QueryInventory(this.ProductIds, new Action<object>(this.callbacks.OfferRejected), new Action<string, bool>(this.callbacks.HandleProductDeclined));
				break;
			case 1u:
				return this.InvokeOnComplete();
			case 2u:
				break;
			default:
				return false;
			}
			// State 2 keeps polling until a callback clears IsBusy.
			if (this.busy.IsBusy)
			{
				this.Current = null;
				if (!this.IsDisposed)
				{
					this.State = 2;
				}
				return true;
			}
			ScreenManager.LoadingSubCount();
			return this.InvokeOnComplete();
		}

		private bool InvokeOnComplete()
		{
			if (this.OnComplete != null)
			{
				this.OnComplete(this.result.Succeeded);
			}
			// A state of -1 makes later MoveNext calls return false through the default case.
			this.State = -1;
			return false;
		}

		[DebuggerHidden]
		void IEnumerator.Reset()
		{
			throw new NotSupportedException();
		}

		void IDisposable.Dispose()
		{
			// IsDisposed stops a step that is still running from storing a resume state.
			this.IsDisposed = true;
			this.State = -1;
		}
	}
}
