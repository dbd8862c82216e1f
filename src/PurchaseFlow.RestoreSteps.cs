/*
 * Iterator steps drive Unity coroutines that verify and recover billing state. Each MoveNext reads
 * the stored resume state and sets it to -1. It then runs one step and either starts a
 * BillingManager coroutine, recording where to resume, or finishes. BillingStartIterator reruns
 * VerifyPurchasesRoutine until a pass reports success or a failure that cannot be retried; a
 * BatchState closure receives the outcome. PurchaseIterator's two step methods fetch the current
 * settlement through RequestRoutine and branch on its response and process kind. From there they
 * check or delete the settlement, replay a stored receipt file, or run SettlementRoutine, with the
 * static PurchaseFlow flags isCheckingPurchases and isUserCanceled read on each resume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public static partial class PurchaseFlow
{
	private sealed partial class BillingStartIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Closure that receives a verify pass's outcome. Every SetOutcome method writes the same
		/// two fields, so whichever one is handed out as the callback behaves the same; MoveNext38
		/// uses SetOutcome17.
		/// </summary>
		private sealed class BatchState
		{
			/// <summary>
			/// Read at state 1 to end with OnComplete. Reset to true before each pass, so a pass
			/// whose callback never fires counts as a success.
			/// </summary>
			internal bool succeeded;

			/// <summary>
			/// Only consulted after a failed pass: false ends the iteration through OnFailure, true
			/// starts another pass.
			/// </summary>
			internal bool canRetry;

			internal BillingStartIterator owner;

			internal void SetOutcome1(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome2(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome3(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome4(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome5(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome6(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome7(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome8(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome9(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome10(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome11(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome12(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome13(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome14(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome15(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome16(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome17(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome18(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}

			internal void SetOutcome19(bool isSucceeded, bool isRetryable)
			{
				succeeded = isSucceeded;
				canRetry = isRetryable;
			}
		}

		/// <summary>
		/// State 0 creates the closure with both flags true and starts the first pass. State 1
		/// judges the last pass: (true, any) calls OnComplete and stops, (false, false) calls
		/// OnFailure and stops, and (false, true) falls through to start another pass.
		/// </summary>
		public bool MoveNext38()
		{
			int resumeState = state;
			// Clearing the state first means a call made while a step is running, or after the
			// iterator ended, reaches the default branch and returns false.
			state = -1;
			switch (resumeState)
			{
			case 0:
				batch = new BatchState();
				batch.owner = this;
				batch.succeeded = true;
				batch.canRetry = true;
				break;
			case 1:
				if (batch.succeeded)
				{
					if (OnComplete != null)
					{
						OnComplete();
					}
					state = -1;
					return false;
				}
				if (!batch.canRetry)
				{
					if (OnFailure != null)
					{
						OnFailure();
					}
					state = -1;
					return false;
				}
				break;
			default:
				return false;
			}
			batch.succeeded = true;
			// Yielding the Coroutine makes a Unity runner wait for the verify pass to finish
			// before calling MoveNext again.
			current = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.VerifyPurchasesRoutine(null, batch.SetOutcome17));
			// After Dispose the state stays -1, so the next MoveNext returns false even though the
			// started pass keeps running.
			if (!disposed)
			{
				state = 1;
			}
			return true;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			disposed = true;
			state = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrentObject()
		{
			return current;
		}

		/// <summary>
		/// Clears the disposed mark but leaves the state at -1, so MoveNext returns false until the
		/// state is set again.
		/// </summary>
		public void Reset39()
		{
			disposed = false;
			state = -1;
		}
	}

	private sealed partial class PurchaseIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Copied into Context.OnComplete at state 0; that copy, not this field, is what later
		/// steps invoke.
		/// </summary>
		internal Action<bool, bool> Callback;

		/// <summary>
		/// Response kind of the latest sync reply, chosen on in state 2.
		/// </summary>
		internal ResponseData.ResponseKind Result;

		/// <summary>
		/// Passed to both CheckSettlementRoutine and CheckPurchasesRoutine.
		/// </summary>
		internal Dictionary<string, int> ItemCounts;

		/// <summary>
		/// File names listed from the billing directory; only the first entry is loaded as a
		/// receipt.
		/// </summary>
		internal ArrayList OptionNames;

		/// <summary>
		/// Receipt JSON and, below, its signature, both sent to RequestPurchaseStart.
		/// </summary>
		internal string OriginalJson;

		internal string Signature;

		internal object PurchaseObject;

		internal GooglePurchase Purchase;

		/// <summary>
		/// Returned by every Current accessor; null makes Unity resume the iterator on the next
		/// frame.
		/// </summary>
		internal object CoroutineHandle;

		internal bool Disposed;

		/// <summary>
		/// Resume point; -1 while a step runs and after the flow has ended.
		/// </summary>
		internal int State;

		private PurchaseContext Context;

		private BuyContext buyContext;

		private CheckClosure checkClosure;

		private PurchaseClosure purchaseClosure;

		[System.Runtime.CompilerServices.SpecialName]
		private object CurrentObject()
		{
			return CoroutineHandle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object CurrentGeneric()
		{
			return CoroutineHandle;
		}

		public void ResetUnsupported()
		{
			throw new NotSupportedException();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object CurrentValue()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Branches either return at once or set one of two local flags that choose the shared tail
		/// below. awaitPurchase waits on a receipt replay, runSettlement runs SettlementRoutine,
		/// and with neither set the loading count is lowered and OnComplete(true, false) is called.
		/// </summary>
		public bool MoveNextPurchaseSettle()
		{
			int resumeState = State;
			State = -1;
			bool runSettlement = false;
			bool awaitPurchase = false;
			switch (resumeState)
			{
			case 0:
				// Shared closure for all callbacks in this flow: SetResult15 fills Payload, and
				// FinishFalseFalse8 closes the error popup.
				Context = new PurchaseContext();
				Context.Owner = this;
				Context.OnComplete = Callback;
				ScreenManager.LoadingSubCount();
				CoroutineHandle = null;
				if (!Disposed)
				{
					State = 0;
				}
				return false;
			case 1:
				Context.Payload = null;
				// Both flags are set before the request, so if nothing clears isUserCanceled by
				// state 2, the flow ends there through EndVerification.
				PurchaseFlow.isCheckingPurchases = true;
				PurchaseFlow.isUserCanceled = true;
				// SetResult15 stores the server reply in Context.Payload, which state 2 reads.
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.RequestRoutine(Context.SetResult15, PurchaseFlow.SyncPurchasesRoutine));
				if (!Disposed)
				{
					State = 0;
				}
				return false;
			case 2:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(Context.OnComplete, true);
					return false;
				}
				// None ends the flow, Error shows a popup, and IsSettlement is examined further.
				// Any other kind reaches the settlement tail.
				Result = Context.Payload.GetResponseKind();
				switch (Result)
				{
				case ResponseData.ResponseKind.None:
					PurchaseFlow.EndVerification(Context.OnComplete, true);
					return false;
				case ResponseData.ResponseKind.Error:
					ScreenManager.LoadingSubCount();
					// The loading count is lowered before the popup because this path ends the
					// iterator.
					PurchaseFlow.ShowErrorPopup(TextCatalog.GetText("通信に失敗しました。\n電波状況の良い場所でリトライしてください。", "card_thum/ca_thum_"), TextCatalog.GetText("player_id", "multi buy error"), Context.FinishFalseFalse8, null);
					return false;
				case ResponseData.ResponseKind.IsSettlement:
					// Kept in a static field so RequestConsumptionCancel and
					// CheckSettlementRoutine can use the same id.
					PurchaseFlow.currentSettlementId = Context.Payload.ReadSettlementId();
					// A nonzero status with a Buy process and an existing billing directory starts
					// RecoverPurchaseRoutine. Without the directory it falls through to
					// settlement.
					if (Context.Payload.CollectStatus() != 0)
					{
						if (Context.Payload.GetProcessKind() == ResponseData.ProcessKind.Buy)
						{
							if (PurchaseFlow.BillingDirectoryExists())
							{
								CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.RecoverPurchaseRoutine());
								if (!Disposed)
								{
									State = 1;
								}
								return false;
							}
						}
						else if (Context.Payload.GetProcessKind() == ResponseData.ProcessKind.Use)
						{
							// For a Use process with a nonzero status, the server is asked to
							// cancel consumption of the current settlement, with no callbacks, and
							// the flow goes on to settlement.
							PurchaseFlow.RequestConsumptionCancel(PurchaseFlow.currentSettlementId, null, null);
						}
					}
					else if (Context.Payload.ProcessType == ResponseData.ProcessKind.Buy)
					{
						// GateOpen starts true and SetGate11 may change it during the check. State
						// 3 then deletes the settlement if it is open, or settles if it is closed.
						buyContext = new BuyContext();
						buyContext.Owner = this;
						buyContext.Callbacks = Context;
						buyContext.GateOpen = true;
						CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CheckSettlementRoutine(PurchaseFlow.currentSettlementId, ItemCounts, buyContext.SetGate11));
						if (!Disposed)
						{
							State = 3;
						}
						return false;
					}
					else if (Context.Payload.ReadProcessKind() == ResponseData.ProcessKind.Buy)
					{
						// Zero status where ReadProcessKind, though not ProcessType, reads Buy:
						// consumption is canceled, then the flow settles.
						PurchaseFlow.RequestConsumptionCancel(PurchaseFlow.currentSettlementId, null, null);
					}
					break;
				}
				// Every IsSettlement path that did not return, and any unlisted response kind,
				// ends here.
				runSettlement = true;
				break;
			case 3:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(Context.OnComplete, true);
					return false;
				}
				if (buyContext.GateOpen)
				{
					ScreenManager.LoadingSubCount();
					CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.DeleteSettlementRoutine());
					if (!Disposed)
					{
						State = 2;
					}
					return false;
				}
				runSettlement = true;
				break;
			case 4:
			case 5:
				runSettlement = true;
				break;
			case 6:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(Context.OnComplete, false);
					return false;
				}
				// With billing disabled neither tail flag is set, so the flow reports
				// OnComplete(true, false).
				if (!PurchaseFlow.isEnabled)
				{
					break;
				}
				// LatchOpen starts false and is only opened by the SetLatch25 callback; state 7
				// skips receipt replay while it stays closed.
				checkClosure = new CheckClosure();
				checkClosure.Owner = this;
				checkClosure.LatchOpen = false;
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CheckPurchasesRoutine(ItemCounts, checkClosure.SetLatch25));
				if (!Disposed)
				{
					State = 4;
				}
				return false;
			case 7:
				if (!checkClosure.LatchOpen)
				{
					break;
				}
				OptionNames = new ArrayList();
				if (PurchaseFlow.BillingDirectoryExists())
				{
					TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "option_menu_button_sns", ref OptionNames, true);
				}
				// This method needs at least two listed files to replay one. For example, a single
				// file breaks out to the completion path, while MoveNextPurchaseRestore would
				// replay it.
				if (OptionNames.Count <= 1)
				{
					break;
				}
				purchaseClosure = new PurchaseClosure();
				purchaseClosure.Callbacks = Context;
				PurchaseFlow.hasPendingFiles = true;
				OriginalJson = string.Empty;
				Signature = string.Empty;
				purchaseClosure.SecondKey = string.Empty;
				purchaseClosure.ThirdKey = string.Empty;
				purchaseClosure.FirstKey = (string)OptionNames[0];
				// The first listed file is loaded as a receipt; its JSON, signature and product id
				// seed the purchase request.
				PurchaseObject = PurchaseFlow.LoadReceiptFile(purchaseClosure.FirstKey);
				Purchase = PurchaseObject as GooglePurchase;
				OriginalJson = Purchase.originalJson;
				Signature = Purchase.signature;
				purchaseClosure.ThirdKey = Purchase.productId;
				PurchaseFlow.isCheckingPurchases = true;
				// Seeded true; CheckBinding17 may clear it to mark a failed binding.
				purchaseClosure.BindingResult = true;
				PurchaseFlow.RequestPurchaseStart(0u, purchaseClosure.CheckBinding17, PurchaseFlow.RetryPurchaseRoutine, OriginalJson, Signature);
				awaitPurchase = true;
				break;
			case 8:
				awaitPurchase = true;
				break;
			case 9:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(Context.OnComplete, false);
					return false;
				}
				break;
			default:
				return false;
			}
			// While isCheckingPurchases is still set, the iterator yields null and resumes at
			// state 6 to poll again. Otherwise it ends on cancel or starts
			// DeleteSettlementRoutine.
			if (awaitPurchase)
			{
				if (PurchaseFlow.isCheckingPurchases)
				{
					CoroutineHandle = null;
					if (!Disposed)
					{
						State = 6;
					}
					return false;
				}
				if (PurchaseFlow.isUserCanceled)
				{
					bool completed = false;
					if (!purchaseClosure.BindingResult)
					{
						completed = false;
					}
					PurchaseFlow.EndVerification(Context.OnComplete, completed);
					return false;
				}
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.DeleteSettlementRoutine());
				if (!Disposed)
				{
					State = 26;
				}
				return false;
			}
			// A user cancel ends the flow with false; otherwise the settlement coroutine runs.
			if (runSettlement)
			{
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(Context.OnComplete, false);
					return false;
				}
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.SettlementRoutine());
				if (!Disposed)
				{
					State = 2;
				}
				return false;
			}
			// Reached only when no branch chose a tail, for example when billing is disabled or no
			// receipt is pending.
			ScreenManager.LoadingSubCount();
			if (Context.OnComplete != null)
			{
				Context.OnComplete(true, false);
			}
			State = -1;
			return false;
		}

		public void ResetUnsupportedRestore()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Mirrors MoveNextPurchaseSettle with its own state numbers and callbacks. It returns true
		/// after starting work and raises the loading count at the start. It lowers
		/// isCheckingPurchases instead of raising it and reports OnComplete(false, false) when no
		/// tail runs.
		/// </summary>
		public bool MoveNextPurchaseRestore()
		{
			int resumeState = State;
			State = -1;
			bool runSettlement = false;
			bool awaitPurchase = false;
			switch (resumeState)
			{
			case 0:
				Context = new PurchaseContext();
				Context.Owner = this;
				Context.OnComplete = Callback;
				// Raised once here; the error, gate and final paths lower it again.
				ScreenManager.LoadingAddCount();
				CoroutineHandle = null;
				if (!Disposed)
				{
					State = 1;
				}
				// Returning true with a null Current lets Unity resume at state 1 on the next
				// frame.
				return true;
			case 1:
				Context.Payload = null;
				PurchaseFlow.isCheckingPurchases = false;
				PurchaseFlow.isUserCanceled = true;
				// SetResult23 stores the reply in Context.Payload for state 2.
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.RequestRoutine(Context.SetResult23, PurchaseFlow.SyncPurchasesRoutine));
				if (!Disposed)
				{
					State = 2;
				}
				return true;
			case 2:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(Context.OnComplete, true);
					return false;
				}
				Result = Context.Payload.CurrentResponseKind();
				switch (Result)
				{
				case ResponseData.ResponseKind.Error:
					ScreenManager.LoadingSubCount();
					// The popup closes through Context.CompleteSuccess instead of a failure
					// callback.
					PurchaseFlow.ShowErrorPopup(TextCatalog.GetText("specialSkillInfo", "color"), TextCatalog.GetText("gacha_once_limit_result_popup_title", "TempBillingData_SettlementID"), Context.CompleteSuccess, null);
					return false;
				case ResponseData.ResponseKind.IsSettlement:
					PurchaseFlow.currentSettlementId = Context.Payload.SettlementId;
					if (Context.Payload.Status != 0)
					{
						if (Context.Payload.FetchProcessKind() == 0)
						{
							if (PurchaseFlow.BillingDirectoryExists())
							{
								CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.RecoverPurchaseRoutine());
								if (!Disposed)
								{
									State = 7;
								}
								return true;
							}
						}
						else if (Context.Payload.GetProcessKind() == ResponseData.ProcessKind.Use)
						{
							PurchaseFlow.RequestConsumptionCancel(PurchaseFlow.currentSettlementId, null, null);
						}
					}
					else if (Context.Payload.FetchProcessKind() == ResponseData.ProcessKind.Buy)
					{
						buyContext = new BuyContext();
						buyContext.Owner = this;
						buyContext.Callbacks = Context;
						buyContext.GateOpen = true;
						// SetGate19 may close the gate that state 3 reads to choose between
						// deletion and settlement.
						CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CheckSettlementRoutine(PurchaseFlow.currentSettlementId, ItemCounts, buyContext.SetGate19));
						if (!Disposed)
						{
							State = 8;
						}
						return true;
					}
					else if (Context.Payload.GetProcessKind() == ResponseData.ProcessKind.Buy)
					{
						PurchaseFlow.RequestConsumptionCancel(PurchaseFlow.currentSettlementId, null, null);
					}
					break;
				}
				runSettlement = true;
				break;
			case 3:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(Context.OnComplete, false);
					return false;
				}
				if (buyContext.GateOpen)
				{
					ScreenManager.LoadingSubCount();
					CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.DeleteSettlementRoutine());
					if (!Disposed)
					{
						State = 7;
					}
					return true;
				}
				runSettlement = true;
				break;
			case 4:
			case 5:
				runSettlement = true;
				break;
			case 6:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(Context.OnComplete, true);
					return false;
				}
				if (!PurchaseFlow.isEnabled)
				{
					break;
				}
				checkClosure = new CheckClosure();
				checkClosure.Owner = this;
				checkClosure.LatchOpen = false;
				// SetLatch28 opens LatchOpen when the check allows a receipt replay.
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CheckPurchasesRoutine(ItemCounts, checkClosure.SetLatch28));
				if (!Disposed)
				{
					State = 2;
				}
				return true;
			case 7:
				if (!checkClosure.LatchOpen)
				{
					break;
				}
				OptionNames = new ArrayList();
				if (PurchaseFlow.BillingDirectoryExists())
				{
					TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "scriptName", ref OptionNames, false);
				}
				// Any listed file is enough here, unlike the two-file minimum in
				// MoveNextPurchaseSettle.
				if (OptionNames.Count <= 0)
				{
					break;
				}
				purchaseClosure = new PurchaseClosure();
				purchaseClosure.Callbacks = Context;
				PurchaseFlow.hasPendingFiles = true;
				OriginalJson = string.Empty;
				Signature = string.Empty;
				purchaseClosure.SecondKey = string.Empty;
				purchaseClosure.ThirdKey = string.Empty;
				purchaseClosure.FirstKey = (string)OptionNames[0];
				PurchaseObject = PurchaseFlow.LoadReceiptFile(purchaseClosure.FirstKey);
				Purchase = PurchaseObject as GooglePurchase;
				OriginalJson = Purchase.originalJson;
				Signature = Purchase.signature;
				purchaseClosure.ThirdKey = Purchase.productId;
				PurchaseFlow.isCheckingPurchases = false;
				purchaseClosure.BindingResult = true;
				// CheckBinding12 may clear BindingResult; the purchase request itself runs through
				// RetryPurchaseRoutine.
				PurchaseFlow.RequestPurchaseStart(0u, purchaseClosure.CheckBinding12, PurchaseFlow.RetryPurchaseRoutine, OriginalJson, Signature);
				awaitPurchase = true;
				break;
			case 8:
				awaitPurchase = true;
				break;
			case 9:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(Context.OnComplete, false);
					return false;
				}
				break;
			default:
				return false;
			}
			if (awaitPurchase)
			{
				if (PurchaseFlow.isCheckingPurchases)
				{
					CoroutineHandle = null;
					if (!Disposed)
					{
						State = 6;
					}
					return true;
				}
				if (PurchaseFlow.isUserCanceled)
				{
					// On cancel the reported result follows BindingResult: true unless the binding
					// callback cleared it.
					bool completed = true;
					if (!purchaseClosure.BindingResult)
					{
						completed = false;
					}
					PurchaseFlow.EndVerification(Context.OnComplete, completed);
					return false;
				}
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.DeleteSettlementRoutine());
				if (!Disposed)
				{
					State = 18;
				}
				return true;
			}
			if (runSettlement)
			{
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(Context.OnComplete, true);
					return false;
				}
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.SettlementRoutine());
				if (!Disposed)
				{
					State = 3;
				}
				return true;
			}
			// The final path lowers the loading count raised at state 0 and reports failure to the
			// caller.
			ScreenManager.LoadingSubCount();
			if (Context.OnComplete != null)
			{
				Context.OnComplete(false, false);
			}
			State = -1;
			return false;
		}
	}
}
