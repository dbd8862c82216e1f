/*
 * Runs a purchase-verification flow as a hand-written IEnumerator state machine. Each MoveNext
 * call reads State, resets it to -1, runs one step, and stores the next step number unless the
 * iterator has been disposed. Steps start coroutines on the BillingManager singleton and expose
 * the last handle through Current. Callbacks on PurchaseContext, CheckClosure, BuyContext and
 * PurchaseClosure write results that a later step reads. Static PurchaseFlow flags, chiefly
 * isUserCanceled and isCheckingPurchases, are shared with those routines and checked before most
 * steps go on, and finishing paths report through Context.OnComplete directly or via
 * EndVerification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public static partial class PurchaseFlow {
	private sealed partial class PurchaseIterator : IEnumerator, IDisposable, IEnumerator<object> {
		/// <summary>
		/// Runs one step chosen by State. Each step either ends the flow or starts a coroutine and
		/// records which case should handle its outcome on the next call.
		/// </summary>
		public bool MoveNext8() {
			int step = State;
			// State is cleared before the step runs, so if a step throws or sets no new state, the
			// next call falls to default and returns false.
			State = -1;
			switch (step) {
			case 0:
				// A fresh context is built on every pass through case 0, including the restart
				// from HandleResponse. Any Payload from an earlier pass is dropped.
				Context = new PurchaseContext();
				Context.Owner = this;
				Context.OnComplete = Callback;
				ScreenManager.LoadingSubCount();
				CoroutineHandle = null;
				// Once Dispose has run, Disposed blocks every later State write, so the iterator
				// stays at -1 apart from AbortVerification, which also writes -1.
				if (!Disposed) {
					State = 1;
				}
				return false;
			case 1:
				// Payload is cleared so that HandleResponse only sees a response stored by this
				// request's SetResult11 callback.
				Context.Payload = null;
				PurchaseFlow.isCheckingPurchases = true;
				// isUserCanceled is set to true before the request, and later steps check it
				// first, ending verification while it is still true.
				PurchaseFlow.isUserCanceled = true;
				BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
				Action<object> onResponse = new Action<object>(Context.SetResult11);
				// The Func is created once and cached in a static field, so later runs pass the
				// same delegate instance.
				if (PurchaseFlow.retryFlowFactory == null) {
					PurchaseFlow.retryFlowFactory = new Func<IEnumerator>(PurchaseFlow.SyncPurchasesRoutine);
				}
				CoroutineHandle = billingManager.StartCoroutine(PurchaseFlow.RequestRoutine(onResponse, PurchaseFlow.retryFlowFactory));
				if (!Disposed) {
					// Moves to case 3, which calls AfterSettlementCheck.
					State = 3;
				}
				return false;
			case 2:
				return HandleResponse();
			case 3:
				return AfterSettlementCheck();
			case 4:
			case 5:
				// Both 4 and 5 lead to StartSettlement. Case 6 sets State 4 after starting the
				// purchase check.
				return StartSettlement();
			case 6:
				if (PurchaseFlow.isUserCanceled) {
					// This cancel path reports false, unlike the other cancel checks, which pass
					// true.
					PurchaseFlow.EndVerification(Context.OnComplete, false);
					return false;
				}
				if (!PurchaseFlow.isEnabled) {
					return AbortVerification();
				}
				checkClosure = new CheckClosure();
				checkClosure.Owner = this;
				// The latch starts closed and is opened only if CheckPurchasesRoutine reports
				// through SetLatch32. Case 7 reads it.
				checkClosure.LatchOpen = false;
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CheckPurchasesRoutine(ItemCounts, new Action<bool>(checkClosure.SetLatch32)));
				if (!Disposed) {
					State = 4;
				}
				return false;
			case 7:
				if (!checkClosure.LatchOpen) {
					return AbortVerification();
				}
				// The names collected from the billing directory are treated as receipt keys. With
				// no directory or no names, the flow aborts.
				OptionNames = new ArrayList();
				if (PurchaseFlow.BillingDirectoryExists()) {
					TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "shop/deleteSettlement", ref OptionNames, true);
				}
				if (OptionNames.Count <= 0) {
					return AbortVerification();
				}
				purchaseClosure = new PurchaseClosure();
				purchaseClosure.Callbacks = Context;
				PurchaseFlow.hasPendingFiles = false;
				OriginalJson = string.Empty;
				Signature = string.Empty;
				purchaseClosure.SecondKey = string.Empty;
				purchaseClosure.ThirdKey = string.Empty;
				// Only the first listed name is processed in this pass.
				purchaseClosure.FirstKey = (string)OptionNames[0];
				PurchaseObject = PurchaseFlow.LoadReceiptFile(purchaseClosure.FirstKey);
				// The loaded receipt is read as a Prime31 GooglePurchase to get the JSON,
				// signature and product id sent with the request.
				Purchase = PurchaseObject as GooglePurchase;
				OriginalJson = Purchase.originalJson;
				Signature = Purchase.signature;
				purchaseClosure.ThirdKey = Purchase.productId;
				PurchaseFlow.isCheckingPurchases = false;
				// BindingResult starts as true. AfterPurchaseStart passes it to EndVerification,
				// after the CheckBinding29 callback has had its chance to run.
				purchaseClosure.BindingResult = true;
				Action<object> onPurchaseResponse = new Action<object>(purchaseClosure.CheckBinding29);
				if (PurchaseFlow.restoreFlowFactory == null) {
					PurchaseFlow.restoreFlowFactory = new Func<IEnumerator>(PurchaseFlow.RetryPurchaseRoutine);
				}
				PurchaseFlow.RequestPurchaseStart(0, onPurchaseResponse, PurchaseFlow.restoreFlowFactory, OriginalJson, Signature);
				return AfterPurchaseStart();
			case 8:
				return AfterPurchaseStart();
			case 9:
				if (PurchaseFlow.isUserCanceled) {
					PurchaseFlow.EndVerification(Context.OnComplete, true);
					return false;
				}
				return AbortVerification();
			default:
				return false;
			}
		}

		/// <summary>
		/// Handles case 2, reading the stored response. None ends with true. Error shows a popup
		/// whose button finishes with (false, false). IsSettlement branches on status and process
		/// kind. Other kinds go on to StartSettlement.
		/// </summary>
		private bool HandleResponse() {
			if (PurchaseFlow.isUserCanceled) {
				PurchaseFlow.EndVerification(Context.OnComplete, true);
				return false;
			}
			Result = Context.Payload.LatestResponseKind();
			switch (Result) {
			case ResponseData.ResponseKind.None:
				PurchaseFlow.EndVerification(Context.OnComplete, true);
				return false;
			case ResponseData.ResponseKind.Error:
				ScreenManager.LoadingSubCount();
				PurchaseFlow.ShowErrorPopup(TextCatalog.GetText("userCardParamData", "com_icon_areadisplay_other"), TextCatalog.GetText("mst_chara_id", "helpUserID"), new Action(Context.FinishFalseFalse3), null);
				return false;
			case ResponseData.ResponseKind.IsSettlement:
				// The settlement id is kept in a static field, so the cancel requests and
				// CheckSettlementRoutine below all use the same id.
				PurchaseFlow.currentSettlementId = Context.Payload.FetchSettlementId();
				if (Context.Payload.ReadStatus() != ResponseData.StatusCode.None) {
					// When the status is set and the process is Buy with a billing directory
					// present, a recovery routine is started. State 0 makes the next call rebuild
					// the context and repeat the request.
					if (Context.Payload.ProcessType == ResponseData.ProcessKind.Buy) {
						if (PurchaseFlow.BillingDirectoryExists()) {
							CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.RecoverPurchaseRoutine());
							if (!Disposed) {
								State = 0;
							}
							return false;
						}
					} else if (Context.Payload.PeekProcessKind() == ResponseData.ProcessKind.Buy) {
						// When the status is set but the process type is not Buy, the consumption
						// is cancelled if the peeked kind is Buy. Either way, the flow then goes
						// on to StartSettlement.
						PurchaseFlow.RequestConsumptionCancel(PurchaseFlow.currentSettlementId, null, null);
					}
				} else if (Context.Payload.ProcessType != ResponseData.ProcessKind.None) {
					if (Context.Payload.FetchProcessKind() == ResponseData.ProcessKind.Use) {
						PurchaseFlow.RequestConsumptionCancel(PurchaseFlow.currentSettlementId, null, null);
					}
				} else {
					// This branch runs only when both the status and the process type are None. It
					// checks the settlement with the gate open, and case 7 handles the result.
					buyContext = new BuyContext();
					buyContext.Owner = this;
					buyContext.Callbacks = Context;
					buyContext.GateOpen = true;
					CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CheckSettlementRoutine(PurchaseFlow.currentSettlementId, ItemCounts, new Action<bool>(buyContext.SetGate27)));
					if (!Disposed) {
						State = 7;
					}
					return false;
				}
				// The other IsSettlement branches fall out of the switch here and start a
				// settlement.
				break;
			}
			return StartSettlement();
		}

		/// <summary>
		/// Reads the gate set by CheckSettlementRoutine. An open gate deletes the settlement and
		/// goes to case 6. A closed gate starts a settlement.
		/// </summary>
		private bool AfterSettlementCheck() {
			if (PurchaseFlow.isUserCanceled) {
				PurchaseFlow.EndVerification(Context.OnComplete, true);
				return false;
			}
			if (buyContext.GateOpen) {
				ScreenManager.LoadingSubCount();
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.DeleteSettlementRoutine());
				if (!Disposed) {
					State = 6;
				}
				return false;
			}
			return StartSettlement();
		}

		/// <summary>
		/// Starts SettlementRoutine and hands its outcome to case 7, unless the user cancelled.
		/// </summary>
		private bool StartSettlement() {
			if (PurchaseFlow.isUserCanceled) {
				PurchaseFlow.EndVerification(Context.OnComplete, true);
				return false;
			}
			CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.SettlementRoutine());
			if (!Disposed) {
				State = 7;
			}
			return false;
		}

		/// <summary>
		/// If isCheckingPurchases is still true, no routine is started and Current becomes null, so
		/// the next call goes to case 2. Otherwise the flow either ends on cancel or deletes the
		/// settlement.
		/// </summary>
		private bool AfterPurchaseStart() {
			if (PurchaseFlow.isCheckingPurchases) {
				CoroutineHandle = null;
				if (!Disposed) {
					State = 2;
				}
				return false;
			}
			if (PurchaseFlow.isUserCanceled) {
				PurchaseFlow.EndVerification(Context.OnComplete, purchaseClosure.BindingResult);
				return false;
			}
			CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.DeleteSettlementRoutine());
			if (!Disposed) {
				// -58 matches no case, so the next MoveNext falls to default and returns false.
				State = -58;
			}
			return false;
		}

		/// <summary>
		/// Reports (false, true) and forces State to -1 whether or not the iterator was disposed.
		/// </summary>
		private bool AbortVerification() {
			ScreenManager.LoadingSubCount();
			if (Context.OnComplete != null) {
				Context.OnComplete(false, true);
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Current is the handle from the step's last StartCoroutine call. It is null after case 0
		/// and after AfterPurchaseStart's recheck branch.
		/// </summary>
		private object GetCurrent() {
			return CoroutineHandle;
		}

		/// <summary>
		/// Marks the iterator done. Later MoveNext calls hit default, and pending steps cannot
		/// write State again.
		/// </summary>
		public void Dispose5() {
			Disposed = true;
			State = -1;
		}

		public bool MoveNext() {
			return MoveNext8();
		}

		public void Dispose() {
			Dispose5();
		}

		public void Reset() {
			ResetUnsupported();
		}

		object IEnumerator.Current {
			get { return GetCurrent(); }
		}

		object IEnumerator<object>.Current {
			get { return GetTypedCurrent(); }
		}

		private object GetTypedCurrent() {
			return CoroutineHandle;
		}

		private sealed partial class PurchaseContext {
			/// <summary>
			/// Payload holds the latest response wrapped by StoreResponse. OnComplete takes the two
			/// flags passed by the Finish wrappers or by AbortVerification.
			/// </summary>
			internal ResponseData Payload;
			internal Action<bool, bool> OnComplete;
			internal PurchaseIterator Owner;

			/// <summary>
			/// Requests settlement deletion first, using the lazily cached EndVerificationRoutine
			/// factory, and then passes both flags to OnComplete if it is set.
			/// </summary>
			private void NotifyFinished(bool first, bool second) {
				if (PurchaseFlow.consumeFlowFactory == null) {
					PurchaseFlow.consumeFlowFactory = new Func<IEnumerator>(PurchaseFlow.EndVerificationRoutine);
				}
				PurchaseFlow.RequestDeleteSettlement(null, null, PurchaseFlow.consumeFlowFactory);
				if (OnComplete != null) {
					OnComplete(first, second);
				}
			}

			/// <summary>
			/// Each call replaces Payload, so only the most recent response is kept.
			/// </summary>
			private void StoreResponse(object response) {
				Payload = new ResponseData(response);
			}

			/// <summary>
			/// The Finish wrappers differ only in the flag pair their names spell out, and each
			/// SetResult wrapper stores the response the same way. Any of them can be bound as a
			/// callback.
			/// </summary>
			internal void FinishFalseTrue() { NotifyFinished(false, true); }
			internal void FinishFalseFalse() { NotifyFinished(false, false); }
			internal void FinishTrueTrue() { NotifyFinished(true, true); }
			internal void SetResult(object response) { StoreResponse(response); }
			internal void SetResult2(object response) { StoreResponse(response); }
			internal void FinishTrueTrue2() { NotifyFinished(true, true); }
			internal void FinishTrueFalse() { NotifyFinished(true, false); }
			internal void FinishFalseFalse2() { NotifyFinished(false, false); }
			internal void FinishFalseTrue2() { NotifyFinished(false, true); }
			internal void FinishFalseTrue3() { NotifyFinished(false, true); }
			internal void SetResult3(object response) { StoreResponse(response); }
			internal void SetResult4(object response) { StoreResponse(response); }
			internal void FinishTrueFalse2() { NotifyFinished(true, false); }
			internal void SetResult5(object response) { StoreResponse(response); }
			internal void SetResult6(object response) { StoreResponse(response); }
			internal void FinishFalseFalse3() { NotifyFinished(false, false); }
			internal void FinishFalseFalse4() { NotifyFinished(false, false); }
			internal void SetResult7(object response) { StoreResponse(response); }
			internal void FinishFalseFalse5() { NotifyFinished(false, false); }
			internal void SetResult8(object response) { StoreResponse(response); }
			internal void SetResult9(object response) { StoreResponse(response); }
			internal void SetResult10(object response) { StoreResponse(response); }
			internal void SetResult11(object response) { StoreResponse(response); }
			internal void FinishFalseFalse6() { NotifyFinished(false, false); }
			internal void SetResult12(object response) { StoreResponse(response); }
			internal void FinishTrueFalse3() { NotifyFinished(true, false); }
			internal void FinishTrueTrue3() { NotifyFinished(true, true); }
			internal void FinishTrueTrue4() { NotifyFinished(true, true); }
			internal void FinishFalseTrue4() { NotifyFinished(false, true); }
			internal void SetResult13(object response) { StoreResponse(response); }
			internal void FinishFalseFalse7() { NotifyFinished(false, false); }
			internal void FinishFalseTrue5() { NotifyFinished(false, true); }
			internal void SetResult14(object response) { StoreResponse(response); }
			internal void FinishTrueFalse4() { NotifyFinished(true, false); }
			internal void FinishFalseFalse8() { NotifyFinished(false, false); }
			internal void SetResult15(object response) { StoreResponse(response); }
			internal void SetResult16(object response) { StoreResponse(response); }
			internal void FinishFalseTrue6() { NotifyFinished(false, true); }
			internal void FinishTrueTrue5() { NotifyFinished(true, true); }
			internal void SetResult17(object response) { StoreResponse(response); }
			internal void SetResult18(object response) { StoreResponse(response); }
			internal void FinishFalseTrue7() { NotifyFinished(false, true); }
			internal void FinishTrueFalse5() { NotifyFinished(true, false); }
			internal void SetResult19(object response) { StoreResponse(response); }
			internal void SetResult20(object response) { StoreResponse(response); }
			internal void FinishTrueTrue6() { NotifyFinished(true, true); }
			internal void SetResult21(object response) { StoreResponse(response); }
			internal void FinishFalseFalse9() { NotifyFinished(false, false); }
			internal void SetResult22(object response) { StoreResponse(response); }
			internal void SetResult23(object response) { StoreResponse(response); }
			internal void SetResult24(object response) { StoreResponse(response); }
			internal void SetResult25(object response) { StoreResponse(response); }
			internal void FinishTrueTrue7() { NotifyFinished(true, true); }
			internal void FinishFalseFalse10() { NotifyFinished(false, false); }
			internal void FinishTrueTrue8() { NotifyFinished(true, true); }
			internal void SetResult26(object response) { StoreResponse(response); }
			internal void FinishFalseTrue8() { NotifyFinished(false, true); }
		}
	}
}
