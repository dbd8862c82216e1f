/*
 * Provides the callback bodies and a one-shot coroutine that run around finishing a purchase, all
 * working through static state on PurchaseFlow. PurchaseContext2 carries a product id and a
 * receipt string; each of its step methods reports a payload with that id, deletes the receipt,
 * then sets the shared hasPendingFiles flag. LoadingStateEnumerator does its work on the first
 * MoveNext, raising hasPendingFiles and isProcessing before calling ScreenManager.LoadingSubCount.
 * CallbackInvoker clears activeMessagePopup, runs the action it is given, and then runs OnComplete
 * if one is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Prime31;
using UnityEngine;

public static partial class PurchaseFlow
{
	private sealed partial class FinishPurchaseIterator : IDisposable, IEnumerator, IEnumerator<object>
	{
		/// <summary>
		/// Both fields must be set before a step method runs, because each step reads them at call
		/// time rather than taking them as arguments.
		/// </summary>
		private sealed class PurchaseContext2
		{
			/// <summary>
			/// Passed as the second argument to TrackPurchaseEvent, next to the payload the
			/// callback receives.
			/// </summary>
			internal string ProductId;

			/// <summary>
			/// Passed to DeleteReceiptIfExists.
			/// </summary>
			internal string PurchaseJson;

			/// <summary>
			/// Steps run in a fixed order: track, then delete, then write the flag. Because the
			/// flag is written last, it keeps its old value if either call throws. This step leaves
			/// hasPendingFiles true.
			/// </summary>
			internal void ApplyPurchaseStep01(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = true;
			}

			/// <summary>
			/// Same body as step 01, but it leaves hasPendingFiles false. Steps 01, 05 and 09 set
			/// it true, and every other step sets it false.
			/// </summary>
			internal void ApplyPurchaseStep02(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = false;
			}

			internal void ApplyPurchaseStep03(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = false;
			}

			internal void ApplyPurchaseStep04(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = false;
			}

			/// <summary>
			/// Sets hasPendingFiles true, like steps 01 and 09.
			/// </summary>
			internal void ApplyPurchaseStep05(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = true;
			}

			internal void ApplyPurchaseStep06(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = false;
			}

			internal void ApplyPurchaseStep07(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = false;
			}

			internal void ApplyPurchaseStep08(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = false;
			}

			/// <summary>
			/// Sets hasPendingFiles true, like steps 01 and 05.
			/// </summary>
			internal void ApplyPurchaseStep09(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = true;
			}

			internal void ApplyPurchaseStep10(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = false;
			}

			internal void ApplyPurchaseStep11(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = false;
			}

			internal void ApplyPurchaseStep12(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = false;
			}

			internal void ApplyPurchaseStep13(object payload)
			{
				PurchaseFlow.TrackPurchaseEvent(payload, ProductId);
				PurchaseFlow.DeleteReceiptIfExists(PurchaseJson);
				PurchaseFlow.hasPendingFiles = false;
			}
		}
	}

	/// <summary>
	/// A hand-written iterator state machine in which only state 0 does any work.
	/// </summary>
	private sealed class LoadingStateEnumerator : IDisposable, IEnumerator, IEnumerator<object>
	{
		/// <summary>
		/// Nothing in this class assigns Current, so both Current properties return whatever a
		/// caller stored, or null.
		/// </summary>
		internal object Current;

		internal bool KeepStateOnEnd;

		/// <summary>
		/// Starts at 0. It becomes -1 once the single step has run.
		/// </summary>
		internal int State;

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.Current;
			}
		}

		public bool MoveNext()
		{
			switch (State)
			{
			// Any state other than 0, including -1 after the first run, returns false and changes
			// nothing. Repeated MoveNext calls therefore do nothing.
			default:
				return false;
			case 0:
				// State is moved to -1 before the side effects run. If a side effect calls
				// MoveNext again, the step does not run a second time.
				State = -1;
				PurchaseFlow.hasPendingFiles = true;
				PurchaseFlow.isProcessing = true;
				ScreenManager.LoadingSubCount();
				// Returns false on the first call, so a caller driving the enumerator sees it end
				// after one MoveNext with nothing yielded.
				return false;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.Current;
			}
		}

		[DebuggerHidden]
		public void Reset()
		{
			// The enumerator cannot be rewound. To repeat the step, create a new instance.
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public LoadingStateEnumerator()
		{
		}

		[DebuggerHidden]
		public void Dispose()
		{
		}
	}

	private sealed partial class CallbackInvoker
	{
		/// <summary>
		/// Optional. When it is null, the invoke methods run only the given action.
		/// </summary>
		internal Action OnComplete;

		/// <summary>
		/// Clears the popup reference first, then calls action, then calls OnComplete. If action
		/// throws, OnComplete is skipped but the popup reference is already cleared. A null action
		/// throws NullReferenceException after the clear.
		/// </summary>
		internal void InvokeThenNotify01(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		/// <summary>
		/// Same body as InvokeThenNotify01. Every method from 02 to 18 repeats it unchanged.
		/// </summary>
		internal void InvokeThenNotify02(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify03(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify04(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify05(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify06(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify07(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify08(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify09(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify10(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify11(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify12(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify13(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify14(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify15(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify16(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify17(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}

		internal void InvokeThenNotify18(Action action)
		{
			PurchaseFlow.activeMessagePopup = null;
			action();
			if (OnComplete != null)
			{
				OnComplete();
			}
		}
	}
}
