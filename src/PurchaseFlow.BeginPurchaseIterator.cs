using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class PurchaseFlow
{
	private sealed partial class BeginPurchaseIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Current yields the Unity coroutine handle, so whatever runs this iterator waits for the
		/// verification coroutine to finish before MoveNext is called again.
		/// </summary>
		object IEnumerator.Current
		{
			get
			{
				return CoroutineHandle;
			}
		}

		public bool MoveNext()
		{
			int step = StepIndex;
			// Cleared before dispatch, so any later call falls to the default case and ends the
			// iterator unless a step sets the index again.
			StepIndex = -1;
			switch (step)
			{
			case 0:
				activeState = new FlowState();
				activeState.Owner = this;
				activeState.LookupTable = ProductCounts;
				activeState.Label = Label;
				activeState.FlagOne = false;
				activeState.FlagTwo = false;
				return StartVerification();
			case 1:
				// On the failure path the count is lowered straight away below, which keeps raises
				// and lowers balanced.
				ScreenManager.LoadingAddCount();
				if (activeState.FlagOne)
				{
					uint resultCode = ResultCode;
					Action<object> onSettlement = new Action<object>(activeState.ReadSettlementId);
					if (startFlowFactory == null)
					{
						// Created once and cached, so later passes reuse the same delegate.
						startFlowFactory = new Func<IEnumerator>(PurchaseItemRoutine);
					}
					RequestPurchaseStart(resultCode, onSettlement, startFlowFactory, string.Empty, string.Empty);
				}
				else
				{
					ScreenManager.LoadingSubCount();
					if (activeState.FlagTwo)
					{
						// Verification failed but a retry is allowed, so verification runs again
						// and the iterator stays at step 1.
						return StartVerification();
					}
					// Neither success nor retry: the failure callback runs and the iterator ends.
					failureCallback.Invoke();
				}
				StepIndex = -1;
				return false;
			default:
				return false;
			}
		}

		private bool StartVerification()
		{
			// Cleared so that a success from an earlier pass is not read again.
			activeState.FlagOne = false;
			CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(VerifyPurchasesRoutine(activeState.LookupTable, new Action<bool, bool>(activeState.SetResultFlags4)));
			// When IsFirstStep is set, StepIndex stays -1, so the next MoveNext ends the iterator
			// without reading the verification result.
			if (!IsFirstStep)
			{
				StepIndex = 1;
			}
			return true;
		}

		private sealed partial class FlowState
		{
			internal bool FlagOne;

			internal bool FlagTwo;

			internal Dictionary<string, int> LookupTable;

			internal string Label;

			internal BeginPurchaseIterator Owner;

			/// <summary>
			/// Callback for VerifyPurchasesRoutine. Step 1 reads both flags after the coroutine has
			/// finished.
			/// </summary>
			internal void SetResultFlags4(bool succeeded, bool canRetry)
			{
				FlagOne = succeeded;
				FlagTwo = canRetry;
			}

			/// <summary>
			/// purchaseStart answered: the settlement ID it issued is kept for the receipt, the
			/// loading count raised in step 1 is lowered, and the store purchase starts.
			/// </summary>
			internal void ReadSettlementId(object response)
			{
				ScreenManager.LoadingSubCount();
				ObjectReader reader = new ObjectReader(response);
				currentSettlementId = reader.GetValue<ulong>("settlementID");
				PurchaseItemNow(LookupTable, Label);
			}
		}
	}
}
