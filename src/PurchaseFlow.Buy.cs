/*
 * Runs a purchase check as a Unity coroutine. It asks the server for the current settlement state
 * and resolves any settlement still in progress. It then runs the settlement routine and, when
 * enabled, replays a receipt saved in the billing directory. Each step runs as a coroutine on the
 * BillingManager singleton and reports back through a closure that sets a local. The
 * isUserCanceled flag is checked between steps and ends the flow through EndVerification. The
 * callback gets (true, false) on completion and (false, false) from the error popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public static partial class PurchaseFlow
{
	public static IEnumerator Buy(Dictionary<string, int> itemCounts, System.Action<bool, bool> callback)
	{
		ScreenManager.LoadingSubCount();
		yield return null;

		ResponseData response = null;
		isCheckingPurchases = false;
		isUserCanceled = false;
		// RequestRoutine hands its result to the delegate, so response stays null unless that
		// result is a ResponseData.
		yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(
			RequestRoutine(delegate(object ret)
			{
				response = ret as ResponseData;
			}, SyncPurchasesRoutine));

		// A cancel at this point passes false to EndVerification; cancels in later steps pass
		// true.
		if (isUserCanceled)
		{
			EndVerification(callback, false);
			yield break;
		}

		// Only the Error and IsSettlement kinds branch; any other kind goes straight on to
		// SettlementRoutine.
		switch (response.ActiveResponseKind())
		{
		case ResponseData.ResponseKind.Error:
			ScreenManager.LoadingSubCount();
			// The popup's close delegate reports (false, false), and the coroutine ends without
			// settling.
			ShowErrorPopup(TextCatalog.GetText("result_reward_cammaformat", "mst_shop_id"), TextCatalog.GetText("user_name", "common_filter"), delegate
			{
				if (callback != null)
				{
					callback(false, false);
				}
			}, null);
			yield break;
		case ResponseData.ResponseKind.IsSettlement:
			currentSettlementId = response.SettlementId;
			if (response.Status == ResponseData.StatusCode.Start)
			{
				if (response.ProcessType == ResponseData.ProcessKind.Buy)
				{
					// Defaults to true, so the settlement is deleted unless CheckSettlementRoutine
					// reports false.
					bool gateOpen = true;
					yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(
						CheckSettlementRoutine(currentSettlementId, itemCounts, delegate(bool ret)
						{
							gateOpen = ret;
						}));

					if (isUserCanceled)
					{
						EndVerification(callback, true);
						yield break;
					}

					if (gateOpen)
					{
						ScreenManager.LoadingSubCount();
						yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(DeleteSettlementRoutine());
					}
				}
				else if (response.ProcessType == ResponseData.ProcessKind.Use)
				{
					RequestConsumptionCancel(currentSettlementId, null, null);
				}
			}
			else if (response.ProcessType == ResponseData.ProcessKind.None)
			{
				// Reached when the status is not Start and there is no process kind; recovery runs
				// only if the billing directory exists.
				if (BillingDirectoryExists())
				{
					yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RecoverPurchaseRoutine());
				}
			}
			else if (response.PeekProcessKind() == ResponseData.ProcessKind.None)
			{
				RequestConsumptionCancel(currentSettlementId, null, null);
			}
			break;
		}

		if (isUserCanceled)
		{
			EndVerification(callback, true);
			yield break;
		}

		yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(SettlementRoutine());

		if (isUserCanceled)
		{
			EndVerification(callback, true);
			yield break;
		}

		if (isEnabled)
		{
			bool latchOpen = true;
			yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(
				CheckPurchasesRoutine(itemCounts, delegate(bool ret)
				{
					latchOpen = ret;
				}));

			if (latchOpen)
			{
				ArrayList items = new ArrayList();

				if (BillingDirectoryExists())
				{
					TransferHelper.ListFiles(billingDirectory, "userID", ref items, true);
				}

				// This runs only when the listing holds two or more entries, and items[0] is the
				// receipt that gets loaded.
				if (items.Count > 1)
				{
					hasPendingFiles = false;
					string originalJson = string.Empty;
					string signature = string.Empty;
					string consumedProductId = string.Empty;
					string productId = string.Empty;
					string purchaseFile = (string)items[0];

					object obj = LoadReceiptFile(purchaseFile);

					// 購入データを構築
					GooglePurchase purchase = obj as GooglePurchase;

					// Google対応
					originalJson = purchase.originalJson;
					signature = purchase.signature;
					productId = purchase.productId;

					// Set before the request so that the loop below waits, one frame at a time,
					// until the completion delegate clears it.
					isCheckingPurchases = true;
					bool bindingResult = true;
					uint ms = 0;
					RequestPurchaseStart(
						ms,
						delegate (object ret)
						{
							consumedProductId = productId;
							isCheckingPurchases = false;
						},
						RetryPurchaseRoutine, originalJson, signature);

					while (isCheckingPurchases)
					{
						yield return null;
					}

					if (isUserCanceled)
					{
						EndVerification(callback, bindingResult);
						yield break;
					}

					yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(DeleteSettlementRoutine());

					if (isUserCanceled)
					{
						EndVerification(callback, true);
						yield break;
					}
				}
			}
		}

		// Reached on normal completion, including when isEnabled is false or no receipt is
		// pending.
		ScreenManager.LoadingSubCount();

		if (callback != null)
		{
			callback(true, false);
		}
	}
}
