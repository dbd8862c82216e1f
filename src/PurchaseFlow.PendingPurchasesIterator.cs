/*
 * Drives a one-shot coroutine that hands store-owned purchases to the finishing routine, plus a
 * retry helper that counts down attempts. PendingPurchasesIterator implements IEnumerator directly
 * with an integer state. Its first MoveNext wraps Purchases in a PurchaseBatch and shows a popup
 * whose callback writes the purchases as receipt files under the temporary settlement ID. It then
 * starts FinishPurchaseRoutine on the BillingManager singleton and yields that coroutine. The
 * RestoreStep methods repeat that setup with a different Dispatch variant, fallback callbacks,
 * next state and return values; Purchases must be assigned before any of them runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

public static partial class PurchaseFlow
{
	private sealed partial class RetryClosure
	{
		/// <summary>
		/// Stores the decremented count back into RemainingAttempts before passing it, so each call
		/// lowers the shared count by one: with 3 left, a call leaves 2 and retries with 2. The
		/// other RetryInvoke methods do the same.
		/// </summary>
		internal void RetryInvoke01(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke02(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke03(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke04(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke05(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke06(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke07(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke08(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke09(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke10(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke11(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke12(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke13(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke14(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke15(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}

		internal void RetryInvoke16(int index)
		{
			RetryWithDelay(OnSuccess, OnFailure, RemainingAttempts = RemainingAttempts - 1);
		}
	}

	private sealed partial class PendingPurchasesIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Set by the caller before the first step; step 0 hands this same list reference to the
		/// batch, so changes to its contents are seen by Dispatch when the popup callback runs.
		/// </summary>
		internal List<GooglePurchase> Purchases;

		/// <summary>
		/// Value yielded to the coroutine runner; after step 0 it holds the Coroutine returned by
		/// StartCoroutine, so the outer coroutine waits for FinishPurchaseRoutine to end.
		/// </summary>
		internal object CurrentValue;

		/// <summary>
		/// Set by Dispose and the MarkDisposed methods; a step that finishes while it is set leaves
		/// StateIndex at -1 instead of advancing.
		/// </summary>
		internal bool IsDisposed;

		/// <summary>
		/// In MoveNext, 0 runs the setup step, 1 is the step reached after the wait, and any other
		/// value, including -1, ends enumeration.
		/// </summary>
		internal int StateIndex;

		/// <summary>
		/// Created fresh on each run of step 0; holding it in a field keeps the popup's Dispatch
		/// callback bound to this batch and its list.
		/// </summary>
		private PurchaseBatch batch;

		/// <summary>
		/// Static, so shared by all instances and all steps: the first step to run assigns its
		/// fallback method through ??, and every later step reuses that delegate instead of its
		/// own.
		/// </summary>
		private static System.Action completeCallback;

		/// <summary>
		/// Same sharing rule as completeCallback; passed as FinishPurchaseRoutine's second
		/// callback.
		/// </summary>
		private static System.Action errorCallback;

		private static void NoOpCallback01()
		{
		}

		private static void EmptyStepTwo()
		{
		}

		private static void EmptyStepThree()
		{
		}

		private static void EmptyStepFour()
		{
		}

		private static void EmptyStepNine()
		{
		}

		private static void EmptyStepEleven()
		{
		}

		private static void EmptyStepTwelve()
		{
		}

		private static void EmptyStepThirteen()
		{
		}

		private static void EmptyStepFifteen()
		{
		}

		private static void EmptyStepSixteen()
		{
		}

		private static void EmptyStepSeventeen()
		{
		}

		private static void EmptyStepEighteen()
		{
		}

		/// <summary>
		/// The purchases the store still owns. Each Dispatch method saves them as receipts under the
		/// stored settlement ID, so the finishing routine can send them to the server.
		/// </summary>
		private sealed class PurchaseBatch
		{
			internal List<GooglePurchase> purchases;

			/// <summary>
			/// Writes purchases from index first to the end, each with its list index, then saves
			/// billing data with an empty string, zero and tail. Example: with 3 purchases and
			/// first 1, receipts are saved for indices 1 and 2; if first is at or past Count, no
			/// receipt is written but the billing data still is.
			/// </summary>
			private void Dispatch(int first, ulong tail)
			{
				ulong settlementId = PurchaseFlow.LoadTempSettlementId();
				for (int i = first; i < purchases.Count; i++)
				{
					PurchaseFlow.SaveReceiptFile(settlementId, purchases[i], i);
				}
				PurchaseFlow.SaveTempBillingData(string.Empty, 0ul, tail);
			}

			/// <summary>
			/// The four zero-start, zero-tail variants behave identically; DispatchFromSecondNoTail
			/// skips index 0, and the two OneTail variants pass 1 as the tail.
			/// </summary>
			internal void DispatchAllNoTail() { Dispatch(0, 0ul); }
			internal void DispatchAllPlain() { Dispatch(0, 0ul); }
			internal void DispatchAllFromStart() { Dispatch(0, 0ul); }
			internal void DispatchFromStartAll() { Dispatch(0, 0ul); }
			internal void DispatchFromSecondNoTail() { Dispatch(1, 0ul); }
			internal void DispatchAllWithOneTail() { Dispatch(0, 1ul); }
			internal void DispatchFromStartWithOneTail() { Dispatch(0, 1ul); }
		}

		/// <summary>
		/// Returns CurrentValue like the Current properties; the other CurrentReader methods are
		/// identical.
		/// </summary>
		private object CurrentReader01()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Same setup as MoveNext but with DispatchAllPlain and its own fallback callbacks; step 0
		/// moves to state 1 and returns true, state 1 returns false.
		/// </summary>
		public bool RestoreStep01()
		{
			// Casting to uint turns -1 into 4294967295, which matches no case, so an ended or
			// disposed iterator falls through to the final return. Setting -1 first means a throw
			// inside the step leaves the state ended.
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				// The Dispatch method is handed to the popup as a callback, so receipts are
				// written only when the popup calls it; this step never calls it itself.
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchAllPlain, null);
				// Started right after the popup is shown, without waiting for its callback. The ??
				// assigns the fallback only if the static field is still null.
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = EmptyStepNine), errorCallback ?? (errorCallback = NoOpCallback16)));
				// Advances to state 1 only if the iterator was not disposed meanwhile; returning
				// true makes the runner yield the coroutine and call MoveNext again after it ends.
				if (!IsDisposed)
				{
					StateIndex = 1;
				}
				return true;
			case 1:
				StateIndex = -1;
				break;
			}
			return false;
		}

		private object CurrentReader02()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Ends the iterator: later MoveNext calls see state -1 and return false. MarkDisposed01 to
		/// MarkDisposed04 do the same.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			StateIndex = -1;
		}

		private static void NoOpCallback02()
		{
		}

		private object CurrentReader03()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Leaves StateIndex at 0 and IsDisposed false, so the first MoveNext runs the setup step.
		/// </summary>
		[DebuggerHidden]
		public PendingPurchasesIterator()
		{
		}

		public void UnsupportedOperation01()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Clears the disposed flag but also sets the state to -1, so MoveNext still ends rather
		/// than running the setup again. ClearDisposed01 to ClearDisposed04 match.
		/// </summary>
		public void ClearDisposed05()
		{
			IsDisposed = false;
			StateIndex = -1;
		}

		public void UnsupportedOperation02()
		{
			throw new NotSupportedException();
		}

		private static void NoOpCallback03()
		{
		}

		private object CurrentReader04()
		{
			return CurrentValue;
		}

		/// <summary>
		/// In state 0 it dispatches from the second purchase, sets the state back to 0 when not
		/// disposed and returns false; calling it again runs the setup again with another popup and
		/// routine. Any other state returns true.
		/// </summary>
		public bool RestoreStep02()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchFromSecondNoTail, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = NoOpCallback01), errorCallback ?? (errorCallback = EmptyStepEleven)));
				if (!IsDisposed)
				{
					StateIndex = 0;
				}
				return false;
			case 1:
				StateIndex = -1;
				break;
			}
			return true;
		}

		private object CurrentReader05()
		{
			return CurrentValue;
		}

		public void MarkDisposed04()
		{
			IsDisposed = true;
			StateIndex = -1;
		}

		private object CurrentReader06()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Like MoveNext, but the popup callback writes all purchases with a tail of 1.
		/// </summary>
		public bool RestoreStep03()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchFromStartWithOneTail, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = NoOpCallback10), errorCallback ?? (errorCallback = EmptyStepSixteen)));
				if (!IsDisposed)
				{
					StateIndex = 1;
				}
				return true;
			case 1:
				StateIndex = -1;
				break;
			}
			return false;
		}

		private object CurrentReader07()
		{
			return CurrentValue;
		}

		private static void NoOpCallback04()
		{
		}

		public void ClearDisposed01()
		{
			IsDisposed = false;
			StateIndex = -1;
		}

		public void ClearDisposed02()
		{
			IsDisposed = false;
			StateIndex = -1;
		}

		public void ClearDisposed03()
		{
			IsDisposed = false;
			StateIndex = -1;
		}

		public void MarkDisposed02()
		{
			IsDisposed = true;
			StateIndex = -1;
		}

		/// <summary>
		/// Like MoveNext, with DispatchAllFromStart as the popup callback.
		/// </summary>
		public bool RestoreStep04()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchAllFromStart, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = EmptyStepTwelve), errorCallback ?? (errorCallback = NoOpCallback15)));
				if (!IsDisposed)
				{
					StateIndex = 1;
				}
				return true;
			case 1:
				StateIndex = -1;
				break;
			}
			return false;
		}

		private object CurrentReader08()
		{
			return CurrentValue;
		}

		private object CurrentReader09()
		{
			return CurrentValue;
		}

		private object CurrentReader10()
		{
			return CurrentValue;
		}

		private object CurrentReader11()
		{
			return CurrentValue;
		}

		private static void NoOpCallback11()
		{
		}

		private static void NoOpCallback12()
		{
		}

		private object CurrentReader12()
		{
			return CurrentValue;
		}

		private object CurrentReader13()
		{
			return CurrentValue;
		}

		private object CurrentReader14()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Uses the same Dispatch as MoveNext, but step 0 returns false and resets the state to 0,
		/// and any state other than 0 returns true.
		/// </summary>
		public bool RestoreStep05()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchAllNoTail, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = EmptyStepThirteen), errorCallback ?? (errorCallback = NoOpCallback14)));
				if (!IsDisposed)
				{
					StateIndex = 0;
				}
				return false;
			case 1:
				StateIndex = -1;
				break;
			}
			return true;
		}

		private static void NoOpCallback09()
		{
		}

		/// <summary>
		/// Step 0 builds the batch, shows the popup carrying DispatchAllNoTail, starts the
		/// finishing routine and yields it. Step 1, reached when the runner resumes after that
		/// routine, only marks the end and returns false.
		/// </summary>
		[DebuggerHidden]
		public bool MoveNext()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchAllNoTail, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = EmptyStepSeventeen), errorCallback ?? (errorCallback = EmptyStepFour)));
				if (!IsDisposed)
				{
					StateIndex = 1;
				}
				return true;
			case 1:
				StateIndex = -1;
				break;
			}
			return false;
		}

		private static void NoOpCallback05()
		{
		}

		private static void NoOpCallback06()
		{
		}

		private static void NoOpCallback07()
		{
		}

		private object CurrentReader15()
		{
			return CurrentValue;
		}

		public void MarkDisposed01()
		{
			IsDisposed = true;
			StateIndex = -1;
		}

		private static void NoOpCallback08()
		{
		}

		/// <summary>
		/// Both Current properties return whatever the last step stored, null before the first
		/// step.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		public void UnsupportedOperation03()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Step 0 advances to state 1 yet returns false, so a runner stops after the setup; every
		/// path returns false.
		/// </summary>
		public bool RestoreStep06()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchFromStartWithOneTail, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = NoOpCallback10), errorCallback ?? (errorCallback = EmptyStepThree)));
				if (!IsDisposed)
				{
					StateIndex = 1;
				}
				return false;
			case 1:
				StateIndex = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// DispatchAllWithOneTail variant: step 0 returns false and keeps state 0; any other state
		/// returns true.
		/// </summary>
		public bool RestoreStep07()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchAllWithOneTail, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = EmptyStepEighteen), errorCallback ?? (errorCallback = EmptyStepFifteen)));
				if (!IsDisposed)
				{
					StateIndex = 0;
				}
				return false;
			case 1:
				StateIndex = -1;
				break;
			}
			return true;
		}

		private static void NoOpCallback10()
		{
		}

		public void ClearDisposed04()
		{
			IsDisposed = false;
			StateIndex = -1;
		}

		/// <summary>
		/// Step 0 returns true and keeps state 0, so each further call repeats the setup; states
		/// other than 0 also return true.
		/// </summary>
		public bool RestoreStep08()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchFromStartAll, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = EmptyStepEighteen), errorCallback ?? (errorCallback = NoOpCallback07)));
				if (!IsDisposed)
				{
					StateIndex = 0;
				}
				return true;
			case 1:
				StateIndex = -1;
				break;
			}
			return true;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		private static void NoOpCallback14()
		{
		}

		private object CurrentReader16()
		{
			return CurrentValue;
		}

		private object CurrentReader17()
		{
			return CurrentValue;
		}

		private static void NoOpCallback15()
		{
		}

		/// <summary>
		/// Restarting is not supported; a fresh iterator is needed to run the setup again. The
		/// UnsupportedOperation methods throw the same way.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		private object CurrentReader18()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Like RestoreStep06 but with DispatchAllFromStart: step 0 advances to state 1 yet returns
		/// false, and every path returns false.
		/// </summary>
		public bool RestoreStep09()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchAllFromStart, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = NoOpCallback08), errorCallback ?? (errorCallback = EmptyStepTwo)));
				if (!IsDisposed)
				{
					StateIndex = 1;
				}
				return false;
			case 1:
				StateIndex = -1;
				break;
			}
			return false;
		}

		private object CurrentReader19()
		{
			return CurrentValue;
		}

		private static void NoOpCallback17()
		{
		}

		private object CurrentReader20()
		{
			return CurrentValue;
		}

		private static void NoOpCallback18()
		{
		}

		/// <summary>
		/// Step 0 returns true but keeps state 0, so the next call repeats the setup; other states
		/// return false.
		/// </summary>
		public bool RestoreStep10()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchFromStartAll, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = NoOpCallback08), errorCallback ?? (errorCallback = NoOpCallback18)));
				if (!IsDisposed)
				{
					StateIndex = 0;
				}
				return true;
			case 1:
				StateIndex = -1;
				break;
			}
			return false;
		}

		private static void NoOpCallback19()
		{
		}

		public void UnsupportedOperation04()
		{
			throw new NotSupportedException();
		}

		private object CurrentReader21()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Step 0 advances to state 1 and returns false; state 1 and any other state return true.
		/// </summary>
		public bool RestoreStep11()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchFromSecondNoTail, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = NoOpCallback17), errorCallback ?? (errorCallback = NoOpCallback15)));
				if (!IsDisposed)
				{
					StateIndex = 1;
				}
				return false;
			case 1:
				StateIndex = -1;
				break;
			}
			return true;
		}

		/// <summary>
		/// Same shape as RestoreStep11, with a different completion fallback and NoOpCallback14 for
		/// errors.
		/// </summary>
		public bool RestoreStep12()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchFromSecondNoTail, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = NoOpCallback02), errorCallback ?? (errorCallback = NoOpCallback14)));
				if (!IsDisposed)
				{
					StateIndex = 1;
				}
				return false;
			case 1:
				StateIndex = -1;
				break;
			}
			return true;
		}

		private object CurrentReader22()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Step 0 resets to state 0 and returns false; other states return true.
		/// </summary>
		public bool RestoreStep13()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchFromStartAll, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = NoOpCallback02), errorCallback ?? (errorCallback = EmptyStepFifteen)));
				if (!IsDisposed)
				{
					StateIndex = 0;
				}
				return false;
			case 1:
				StateIndex = -1;
				break;
			}
			return true;
		}

		private static void NoOpCallback13()
		{
		}

		public void MarkDisposed03()
		{
			IsDisposed = true;
			StateIndex = -1;
		}

		private object CurrentReader23()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Step 0 returns true and keeps state 0, repeating the setup with DispatchAllWithOneTail
		/// on each call; other states return false.
		/// </summary>
		public bool RestoreStep14()
		{
			uint num = (uint)StateIndex;
			StateIndex = -1;
			switch (num)
			{
			case 0:
				batch = new PurchaseBatch();
				batch.purchases = Purchases;
				ShowErrorPopup(string.Empty, string.Empty, batch.DispatchAllWithOneTail, null);
				CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(completeCallback ?? (completeCallback = NoOpCallback08), errorCallback ?? (errorCallback = EmptyStepFour)));
				if (!IsDisposed)
				{
					StateIndex = 0;
				}
				return true;
			case 1:
				StateIndex = -1;
				break;
			}
			return false;
		}

		private static void NoOpCallback16()
		{
		}
	}
}
