/*
 * Runs a purchase-verification flow as two hand-written coroutine state machines over shared
 * PurchaseIterator fields. Each MoveNext variant reads State, resets it to -1, runs the step for
 * that state, and usually starts a child coroutine on BillingManager.Instance, recording the next
 * state unless Disposed is set. The steps go from a sync request, through settlement checks or
 * recovery, to a purchase check that replays a stored receipt file. They end through
 * EndVerification or a FinishFlow helper that calls OnComplete. The static flags isUserCanceled,
 * isCheckingPurchases and isEnabled steer the branches, and the two variants differ in state
 * targets, text keys and return value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class PurchaseFlow {
	private sealed partial class PurchaseIterator : IEnumerator, IDisposable, IEnumerator<object> {

		/// <summary>
		/// Returns true on every path, including default. Each step either finishes the flow or
		/// sets State and yields so the caller resumes here once the started coroutine has had a
		/// chance to run.
		/// </summary>
		public bool MoveNext6()
		{
			uint currentState = (uint)this.State;
			// Setting -1 before the dispatch means an exception or early return leaves the
			// iterator in a state that matches no case. (uint)-1 is 4294967295, which reaches
			// default.
			this.State = -1;
			switch (currentState)
			{
			case 0u:
				// A fresh context is made on each entry to state 0, so callbacks from an earlier
				// pass write into the old object, not this one.
				this.Context = new PurchaseFlow.PurchaseIterator.PurchaseContext();
				this.Context.Owner = this;
				this.Context.OnComplete = this.Callback;
				ScreenManager.LoadingSubCount();
				this.CoroutineHandle = null;
				// This Disposed guard recurs at every yield: once disposed, State stays -1 and
				// later calls do nothing but return through default.
				if (!this.Disposed)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				this.Context.Payload = null;
				// isUserCanceled is set to true just before the request, so the checks in later
				// states continue only if something has cleared the flag in the meantime.
				PurchaseFlow.isCheckingPurchases = false;
				PurchaseFlow.isUserCanceled = true;
				// The request's result is delivered through Context.SetResult23 into the context.
				// The handle is kept so the running coroutine can be referenced later.
				this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.RequestRoutine(new Action<object>(this.Context.SetResult23), new Func<IEnumerator>(PurchaseFlow.SyncPurchasesRoutine)));
				if (!this.Disposed)
				{
					this.State = 8;
				}
				return true;
			case 2u:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(this.Context.OnComplete, true);
					return true;
				}
				// Only Error and IsSettlement are handled here. Every other kind breaks out to
				// StartSettlement6 below.
				this.Result = this.Context.Payload.LatestResponseKind();
				switch (this.Result)
				{
				case ResponseData.ResponseKind.Error:
					ScreenManager.LoadingSubCount();
					PurchaseFlow.ShowErrorPopup(TextCatalog.GetText("white", ".bytes"), TextCatalog.GetText("jp.clinks.lib.notification.NotificationManager", "000000"), new Action(this.Context.FinishFalseFalse4), null);
					return true;
				case ResponseData.ResponseKind.IsSettlement:
					PurchaseFlow.currentSettlementId = this.Context.Payload.SettlementId;
					// With the default status and a Buy process, the settlement is checked against
					// ItemCounts. Its boolean answer lands in buyContext.GateOpen through
					// SetGate04, which state 3 reads.
					if (this.Context.Payload.CollectStatus() == default(ResponseData.StatusCode))
					{
						if (this.Context.Payload.GetProcessKind() == ResponseData.ProcessKind.Buy)
						{
							this.buyContext = new PurchaseFlow.PurchaseIterator.BuyContext();
							this.buyContext.Owner = this;
							this.buyContext.Callbacks = this.Context;
							this.buyContext.GateOpen = false;
							this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.CheckSettlementRoutine(PurchaseFlow.currentSettlementId, this.ItemCounts, new Action<bool>(this.buyContext.SetGate04)));
							if (!this.Disposed)
							{
								this.State = 5;
							}
							return true;
						}
						if (this.Context.Payload.PeekProcessKind() == ResponseData.ProcessKind.Use)
						{
							PurchaseFlow.RequestConsumptionCancel(PurchaseFlow.currentSettlementId, null, null);
						}
					}
					else
					{
						// With a non-default status, a Buy is recovered from the billing directory
						// only if that directory exists. Otherwise it falls through to
						// StartSettlement6 like any other case.
						if (this.Context.Payload.GetProcessKind() == ResponseData.ProcessKind.Buy)
						{
							if (PurchaseFlow.BillingDirectoryExists())
							{
								this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.RecoverPurchaseRoutine());
								if (!this.Disposed)
								{
									this.State = 6;
								}
								return true;
							}
						}
						else if (this.Context.Payload.ReadProcessKind() == ResponseData.ProcessKind.Use)
						{
							PurchaseFlow.RequestConsumptionCancel(PurchaseFlow.currentSettlementId, null, null);
						}
					}
					break;
				}
				return this.StartSettlement6();
			case 3u:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(this.Context.OnComplete, true);
					return true;
				}
				// GateOpen is cleared before the check starts, so it is true here only if the
				// check's callback set it.
				if (this.buyContext.GateOpen)
				{
					ScreenManager.LoadingSubCount();
					this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.DeleteSettlementRoutine());
					if (!this.Disposed)
					{
						this.State = 5;
					}
					return true;
				}
				return this.StartSettlement6();
			case 4u:
			// States 4 and 5 do no work of their own and just move on to the settlement step.
			case 5u:
				return this.StartSettlement6();
			case 6u:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(this.Context.OnComplete, false);
					return true;
				}
				// When isEnabled is false, the purchase check is skipped and the flow completes
				// successfully through FinishFlow6.
				if (!PurchaseFlow.isEnabled)
				{
					return this.FinishFlow6();
				}
				this.checkClosure = new PurchaseFlow.PurchaseIterator.CheckClosure();
				this.checkClosure.Owner = this;
				this.checkClosure.LatchOpen = false;
				this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.CheckPurchasesRoutine(this.ItemCounts, new Action<bool>(this.checkClosure.SetLatch27)));
				if (!this.Disposed)
				{
					this.State = 1;
				}
				return true;
			case 7u:
				if (!this.checkClosure.LatchOpen)
				{
					return this.FinishFlow6();
				}
				// The billing directory listing is collected into OptionNames. At least two
				// entries are needed because entry 1, not entry 0, is the file that gets replayed.
				this.OptionNames = new ArrayList();
				if (PurchaseFlow.BillingDirectoryExists())
				{
					TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "/", ref this.OptionNames, false);
				}
				if (this.OptionNames.Count <= 1)
				{
					return this.FinishFlow6();
				}
				this.purchaseClosure = new PurchaseFlow.PurchaseIterator.PurchaseClosure();
				this.purchaseClosure.Callbacks = this.Context;
				PurchaseFlow.hasPendingFiles = true;
				this.OriginalJson = string.Empty;
				this.Signature = string.Empty;
				this.purchaseClosure.SecondKey = string.Empty;
				this.purchaseClosure.ThirdKey = string.Empty;
				this.purchaseClosure.FirstKey = (string)this.OptionNames[1];
				// The receipt is read back as a Prime31 GooglePurchase. Its originalJson and
				// signature are sent to RequestPurchaseStart, and its productId is kept in
				// ThirdKey.
				this.PurchaseObject = PurchaseFlow.LoadReceiptFile(this.purchaseClosure.FirstKey);
				this.Purchase = (this.PurchaseObject as Prime31.GooglePurchase);
				this.OriginalJson = this.Purchase.originalJson;
				this.Signature = this.Purchase.signature;
				this.purchaseClosure.ThirdKey = this.Purchase.productId;
				// isCheckingPurchases is set true right before the request, so
				// ContinueAfterPurchaseStart6 takes its restart branch unless the request changes
				// the flag first.
				PurchaseFlow.isCheckingPurchases = true;
				this.purchaseClosure.BindingResult = true;
				PurchaseFlow.RequestPurchaseStart(1u, new Action<object>(this.purchaseClosure.CheckBinding02), new Func<IEnumerator>(PurchaseFlow.RetryPurchaseRoutine), this.OriginalJson, this.Signature);
				return this.ContinueAfterPurchaseStart6();
			case 8u:
				return this.ContinueAfterPurchaseStart6();
			case 9u:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(this.Context.OnComplete, false);
					return true;
				}
				return this.FinishFlow6();
			default:
				return true;
			}
		}

		/// <summary>
		/// This is the shared tail for settlement. A cancel ends verification with true. Otherwise
		/// SettlementRoutine runs and the flow resumes in state 6 with the cancel and purchase
		/// checks.
		/// </summary>
		private bool StartSettlement6()
		{
			if (PurchaseFlow.isUserCanceled)
			{
				PurchaseFlow.EndVerification(this.Context.OnComplete, true);
				return true;
			}
			this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.SettlementRoutine());
			if (!this.Disposed)
			{
				this.State = 6;
			}
			return true;
		}

		/// <summary>
		/// Completes with OnComplete(true, true) when a callback is set. State becomes -1 even if
		/// the iterator is disposed, so any further call only reaches default.
		/// </summary>
		private bool FinishFlow6()
		{
			ScreenManager.LoadingSubCount();
			if (this.Context.OnComplete != null)
			{
				this.Context.OnComplete(true, true);
			}
			this.State = -1;
			return true;
		}

		/// <summary>
		/// While isCheckingPurchases is still set, State returns to 0 with no coroutine handle, and
		/// the next call builds a new context and starts the flow again.
		/// </summary>
		private bool ContinueAfterPurchaseStart6()
		{
			if (PurchaseFlow.isCheckingPurchases)
			{
				this.CoroutineHandle = null;
				if (!this.Disposed)
				{
					this.State = 0;
				}
				return true;
			}
			if (PurchaseFlow.isUserCanceled)
			{
				bool flag = false;
				if (!this.purchaseClosure.BindingResult)
				{
					flag = false;
				}
				PurchaseFlow.EndVerification(this.Context.OnComplete, flag);
				return true;
			}
			// After a delete, State 109 matches no case, so the next MoveNext6 returns true from
			// default without doing anything.
			this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.DeleteSettlementRoutine());
			if (!this.Disposed)
			{
				this.State = 109;
			}
			return true;
		}

		/// <summary>
		/// Mirrors MoveNext6 but returns false on every path, uses ResponseType and FetchStatus
		/// directly, and routes through different target states and text keys.
		/// </summary>
		public bool MoveNextFallback()
		{
			uint currentState = (uint)this.State;
			this.State = -1;
			switch (currentState)
			{
			case 0u:
				this.Context = new PurchaseFlow.PurchaseIterator.PurchaseContext();
				this.Context.Owner = this;
				this.Context.OnComplete = this.Callback;
				ScreenManager.LoadingSubCount();
				this.CoroutineHandle = null;
				if (!this.Disposed)
				{
					// Staying at 0 means the next call runs this same setup step again and
					// replaces Context with another new one.
					this.State = 0;
				}
				return false;
			case 1u:
				this.Context.Payload = null;
				PurchaseFlow.isCheckingPurchases = false;
				PurchaseFlow.isUserCanceled = true;
				this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.RequestRoutine(new Action<object>(this.Context.SetResult8), new Func<IEnumerator>(PurchaseFlow.SyncPurchasesRoutine)));
				if (!this.Disposed)
				{
					this.State = 2;
				}
				return false;
			case 2u:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(this.Context.OnComplete, true);
					return false;
				}
				this.Result = this.Context.Payload.ResponseType;
				switch (this.Result)
				{
				// Unlike MoveNext6, a None response ends verification right away with false,
				// before any settlement work.
				case ResponseData.ResponseKind.None:
					PurchaseFlow.EndVerification(this.Context.OnComplete, false);
					return false;
				case ResponseData.ResponseKind.Error:
					ScreenManager.LoadingSubCount();
					PurchaseFlow.ShowErrorPopup(TextCatalog.GetText("exp", "sortList"), TextCatalog.GetText("/", "recoveryPoint"), new Action(this.Context.FinishTrueTrue8), null);
					return false;
				case ResponseData.ResponseKind.IsSettlement:
					PurchaseFlow.currentSettlementId = this.Context.Payload.SettlementId;
					// Only a status equal to StatusCode.Start leads to the settlement check. Any
					// other status takes the recovery or consumption-cancel branch.
					if (this.Context.Payload.FetchStatus() == ResponseData.StatusCode.Start)
					{
						if (this.Context.Payload.FetchProcessKind() == ResponseData.ProcessKind.Buy)
						{
							this.buyContext = new PurchaseFlow.PurchaseIterator.BuyContext();
							this.buyContext.Owner = this;
							this.buyContext.Callbacks = this.Context;
							this.buyContext.GateOpen = false;
							this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.CheckSettlementRoutine(PurchaseFlow.currentSettlementId, this.ItemCounts, new Action<bool>(this.buyContext.SetGate08)));
							if (!this.Disposed)
							{
								this.State = 5;
							}
							return false;
						}
						if (this.Context.Payload.ReadProcessKind() == ResponseData.ProcessKind.Use)
						{
							PurchaseFlow.RequestConsumptionCancel(PurchaseFlow.currentSettlementId, null, null);
						}
					}
					else
					{
						if (this.Context.Payload.PeekProcessKind() == ResponseData.ProcessKind.Buy)
						{
							if (PurchaseFlow.BillingDirectoryExists())
							{
								this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.RecoverPurchaseRoutine());
								if (!this.Disposed)
								{
									// After recovery the state goes back to 0, so the flow starts
									// over with a new context instead of moving on to the purchase
									// check.
									this.State = 0;
								}
								return false;
							}
						}
						else if (this.Context.Payload.ReadProcessKind() == ResponseData.ProcessKind.Use)
						{
							PurchaseFlow.RequestConsumptionCancel(PurchaseFlow.currentSettlementId, null, null);
						}
					}
					break;
				}
				return this.StartSettlementFallback();
			case 3u:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(this.Context.OnComplete, false);
					return false;
				}
				if (this.buyContext.GateOpen)
				{
					ScreenManager.LoadingSubCount();
					this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.DeleteSettlementRoutine());
					if (!this.Disposed)
					{
						this.State = 0;
					}
					return false;
				}
				return this.StartSettlementFallback();
			case 4u:
			case 5u:
				return this.StartSettlementFallback();
			case 6u:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(this.Context.OnComplete, true);
					return false;
				}
				if (!PurchaseFlow.isEnabled)
				{
					return this.FinishFlowFallback();
				}
				this.checkClosure = new PurchaseFlow.PurchaseIterator.CheckClosure();
				this.checkClosure.Owner = this;
				this.checkClosure.LatchOpen = false;
				this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.CheckPurchasesRoutine(this.ItemCounts, new Action<bool>(this.checkClosure.SetLatch23)));
				if (!this.Disposed)
				{
					// State 7 reads checkClosure.LatchOpen, which SetLatch23 sets once
					// CheckPurchasesRoutine reports back.
					this.State = 7;
				}
				return false;
			case 7u:
				if (!this.checkClosure.LatchOpen)
				{
					return this.FinishFlowFallback();
				}
				this.OptionNames = new ArrayList();
				if (PurchaseFlow.BillingDirectoryExists())
				{
					// Same listing as in MoveNext6 but with a different pattern argument. The
					// count rule below still needs two or more entries.
					TransferHelper.ListFiles(PurchaseFlow.billingDirectory, "{0} / {1}", ref this.OptionNames, false);
				}
				if (this.OptionNames.Count <= 1)
				{
					return this.FinishFlowFallback();
				}
				this.purchaseClosure = new PurchaseFlow.PurchaseIterator.PurchaseClosure();
				this.purchaseClosure.Callbacks = this.Context;
				PurchaseFlow.hasPendingFiles = true;
				this.OriginalJson = string.Empty;
				this.Signature = string.Empty;
				this.purchaseClosure.SecondKey = string.Empty;
				this.purchaseClosure.ThirdKey = string.Empty;
				this.purchaseClosure.FirstKey = (string)this.OptionNames[1];
				this.PurchaseObject = PurchaseFlow.LoadReceiptFile(this.purchaseClosure.FirstKey);
				this.Purchase = (this.PurchaseObject as Prime31.GooglePurchase);
				this.OriginalJson = this.Purchase.originalJson;
				this.Signature = this.Purchase.signature;
				this.purchaseClosure.ThirdKey = this.Purchase.productId;
				// Here both flags start false, so ContinueAfterPurchaseStartFallback skips its
				// restart branch unless RequestPurchaseStart sets isCheckingPurchases.
				PurchaseFlow.isCheckingPurchases = false;
				this.purchaseClosure.BindingResult = false;
				PurchaseFlow.RequestPurchaseStart(1u, new Action<object>(this.purchaseClosure.CheckBinding06), new Func<IEnumerator>(PurchaseFlow.RetryPurchaseRoutine), this.OriginalJson, this.Signature);
				return this.ContinueAfterPurchaseStartFallback();
			case 8u:
				return this.ContinueAfterPurchaseStartFallback();
			case 9u:
				if (PurchaseFlow.isUserCanceled)
				{
					PurchaseFlow.EndVerification(this.Context.OnComplete, false);
					return false;
				}
				return this.FinishFlowFallback();
			default:
				return false;
			}
		}

		/// <summary>
		/// State 4 calls straight back into this helper, so each resume after a settlement run
		/// starts another SettlementRoutine until a cancel ends the flow.
		/// </summary>
		private bool StartSettlementFallback()
		{
			if (PurchaseFlow.isUserCanceled)
			{
				PurchaseFlow.EndVerification(this.Context.OnComplete, false);
				return false;
			}
			this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.SettlementRoutine());
			if (!this.Disposed)
			{
				this.State = 4;
			}
			return false;
		}

		/// <summary>
		/// Same completion as FinishFlow6, but it returns false, in line with the rest of the
		/// fallback variant.
		/// </summary>
		private bool FinishFlowFallback()
		{
			ScreenManager.LoadingSubCount();
			if (this.Context.OnComplete != null)
			{
				this.Context.OnComplete(true, true);
			}
			this.State = -1;
			return false;
		}

		private bool ContinueAfterPurchaseStartFallback()
		{
			if (PurchaseFlow.isCheckingPurchases)
			{
				this.CoroutineHandle = null;
				if (!this.Disposed)
				{
					this.State = 6;
				}
				return false;
			}
			if (PurchaseFlow.isUserCanceled)
			{
				bool flag = false;
				// The flag passed on is the inverse of BindingResult. With the false set in state
				// 7 and left unchanged by CheckBinding06, verification ends with true.
				if (!this.purchaseClosure.BindingResult)
				{
					flag = true;
				}
				PurchaseFlow.EndVerification(this.Context.OnComplete, flag);
				return false;
			}
			this.CoroutineHandle = BillingManager.Instance.StartCoroutine(PurchaseFlow.DeleteSettlementRoutine());
			if (!this.Disposed)
			{
				// (uint)-105 is 4294967191, which matches no case, so the next MoveNextFallback
				// returns false from default.
				this.State = -105;
			}
			return false;
		}
	}
}
