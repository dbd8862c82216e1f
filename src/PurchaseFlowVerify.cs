/*
 * Reconciles an unfinished payment and any purchase receipts left on the device with the server.
 * Each step runs as a nested coroutine on the BillingManager singleton and is waited on in turn:
 * sync purchases, handle the returned settlement, run SettlementRoutine, then resend the first
 * stored receipt. After most steps the shared isUserCanceled flag is checked, and when it is set
 * the routine stops through EndVerification. The callback gets (false, false) on a receipt error
 * and (true, false) when all steps finish.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public static partial class PurchaseFlow
{
    #region 購入イベント必須項目

    /// <summary>
    /// 未完了の決済と端末に残った購入情報をサーバーと照合して処理する
    /// </summary>
    private static IEnumerator VerifyPendingPurchaseRoutine(Dictionary<string, int> itemCounts, Action<bool, bool> callback)
    {
        // Raises the loading counter. The error path and the normal end each lower it again, and
        // the routine waits one frame before its first request.
        ScreenManager.LoadingAddCount();
        yield return null;

        ResponseData response = null;
        isCheckingPurchases = true;
        // Cleared before any request, because every later cancel check reads this shared flag.
        isUserCanceled = false;
        // The response arrives through the callback and is cast with as, so a result that is not
        // ResponseData leaves it null.
        yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RequestRoutine(data => response = data as ResponseData, SyncPurchasesRoutine));
        if (isUserCanceled)
        {
            EndVerification(callback, true);
            yield break;
        }

        // Only Error and IsSettlement are handled here. Any other kind goes straight on to
        // settlement processing.
        switch (response.ResponseType)
        {
            case ResponseData.ResponseKind.Error:
                ScreenManager.LoadingSubCount();
                // Closing the popup reports (false, false), and no later step runs.
                ShowErrorPopup(TextCatalog.GetText("billing_receipt_error", "レシートエラー"), TextCatalog.GetText("billing_receipt_error_message", "処理できないレシート情報です。"), () => callback?.Invoke(false, false), null);
                yield break;

            case ResponseData.ResponseKind.IsSettlement:
                // Kept in a shared field so the cancel and check calls below can use it.
                currentSettlementId = response.SettlementId;
                // With Start status, a Buy settlement is checked against the item counts and
                // deleted once settled, while a Use settlement is cancelled.
                if (response.Status == ResponseData.StatusCode.Start)
                {
                    if (response.ProcessType == ResponseData.ProcessKind.Buy)
                    {
                        bool settled = false;
                        yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CheckSettlementRoutine(currentSettlementId, itemCounts, ok => settled = ok));
                        if (isUserCanceled)
                        {
                            EndVerification(callback, true);
                            yield break;
                        }
                        if (settled)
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
                else if (response.ProcessType == ResponseData.ProcessKind.Buy)
                {
                    // Without Start status, a Buy is only recovered when receipt files can exist
                    // on disk.
                    if (BillingDirectoryExists())
                    {
                        yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RecoverPurchaseRoutine());
                    }
                }
                else if (response.ProcessType == ResponseData.ProcessKind.Use)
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

        // The stored-receipt resend is skipped entirely when isEnabled is false.
        if (isEnabled)
        {
            bool hasPurchases = false;
            yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CheckPurchasesRoutine(itemCounts, ok => hasPurchases = ok));
            if (hasPurchases)
            {
                ArrayList files = new ArrayList();
                if (BillingDirectoryExists())
                {
                    // Collects every file in the billing directory, but only the first is resent
                    // below.
                    TransferHelper.ListFiles(billingDirectory, "*", ref files, false);
                }
                if (files.Count > 0)
                {
                    hasPendingFiles = false;
                    string receiptPath = (string)files[0];
                    var purchase = LoadReceiptFile(receiptPath) as GooglePurchase;
                    string originalJson = purchase.originalJson;
                    string signature = purchase.signature;
                    // Set before the request so the polling loop below waits until the callback
                    // clears it.
                    isCheckingPurchases = true;
                    bool succeeded = true;
                    RequestPurchaseStart(0u, result =>
                    {
                        // Success only when the result is a boxed true; any other value, including
                        // null, counts as failure.
                        succeeded = result is bool && (bool)result;
                        isCheckingPurchases = false;
                    }, RetryPurchaseRoutine, originalJson, signature);
                    while (isCheckingPurchases)
                    {
                        yield return null;
                    }
                    if (isUserCanceled)
                    {
                        // A cancel at this point passes the resend result instead of true.
                        EndVerification(callback, succeeded);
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

        ScreenManager.LoadingSubCount();
        callback?.Invoke(true, false);
    }

    #endregion
}
