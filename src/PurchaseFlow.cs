/*
 * Runs the in-app purchase flow against the store billing manager and the game server. The server
 * records a settlement for each purchase, which is checked through shop/receiptCheck and cleared
 * through shop/deleteSettlement and shop/consumptionCancel. While the store dialog is open,
 * PlayerPrefs hold the product code, user ID and settlement ID, so an interrupted purchase can be
 * traced. A completed purchase is written to a receipt file under a Billing folder in the
 * documents path, and it is read back from there by the pending-purchase checks. Multi-step work
 * runs as enumerator objects started as coroutines on the BillingManager singleton, and they share
 * the static callbacks and flags below. Because those fields are static, only one purchase flow
 * can be tracked at a time: a new BeginPurchase overwrites the callbacks of the previous one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Prime31;
using UnityEngine;

public static partial class PurchaseFlow {
    /// <summary>
    /// Server errorCode that HandleBillingResult treats as a user cancellation; any other value
    /// counts as a normal result.
    /// </summary>
    private static readonly int canceledErrorCode;
    /// <summary>
    /// Extra consume attempts after the first. With 2, ConsumePurchase runs at most three times:
    /// RetryCount 0, 1 and 2.
    /// </summary>
    private static readonly int retryLimit;
    /// <summary>
    /// Every receipt file lives directly in this folder. CleanupReceipts and LoadFirstReceipt list
    /// its files without recursing into subfolders.
    /// </summary>
    private static readonly string billingDirectory;
    private static readonly string billingFileName;
    private static readonly bool isEnabled;
    /// <summary>
    /// Both callbacks are set by BeginPurchase and read later by StartBuyItem, OnBuyItemResult and
    /// CallbackEnumerator, so they must be assigned before the coroutine starts.
    /// </summary>
    private static Action successCallback;
    private static Action failureCallback;
    /// <summary>
    /// Cleared by CleanupReceipts and LoadFirstReceipt whenever the Billing folder holds at least
    /// one file.
    /// </summary>
    private static bool hasPendingFiles;
    /// <summary>
    /// Reset to 0 by BeginPurchase and RestorePurchases, and again by HandleBillingResult before it
    /// reads settlementID. StartBuyItem copies the current value into the temporary PlayerPrefs
    /// record.
    /// </summary>
    private static ulong currentSettlementId;
    private static ulong lastReceiptSettlementId;
    /// <summary>
    /// ShowErrorPopup opens a new popup only while this field is null, so at most one message popup
    /// from this flow is shown at a time.
    /// </summary>
    private static PopupMultiSelect activeMessagePopup;
    /// <summary>
    /// SettlementIterator keeps yielding while this is true. It is cleared by EndSettlementWait,
    /// EndVerification and the non-cancel path of HandleBillingResult.
    /// </summary>
    private static bool isCheckingPurchases;
    /// <summary>
    /// Set by HandleBillingResult when the server returns canceledErrorCode.
    /// </summary>
    private static bool isUserCanceled;
    private static bool isProcessing;
    private static readonly string publicKey;
    /// <summary>
    /// Cleared right after the store BuyItem call returns, before its result arrives, and at the
    /// end of CheckPendingPurchases.
    /// </summary>
    private static bool isPurchasing;
    private static Func<IEnumerator> startFlowFactory;
    private static Func<IEnumerator> consumeFlowFactory;
    private static Func<IEnumerator> restoreFlowFactory;
    private static Func<IEnumerator> retryFlowFactory;

    /// <summary>
    /// Runs once, before the first use of PurchaseFlow. The billing manager is installed only while
    /// its PublicKey is empty, so a key that was set earlier is kept and Install is not called a
    /// second time.
    /// </summary>
    static PurchaseFlow() {
        canceledErrorCode = 422;
        retryLimit = 2;
        billingDirectory = Path.Combine(GameHelper.GetDocumentsPath(), "Billing");
        billingFileName = "billing";
        isEnabled = true;
        successCallback = null;
        failureCallback = null;
        hasPendingFiles = false;
        currentSettlementId = 0ul;
        lastReceiptSettlementId = 0ul;
        activeMessagePopup = null;
        isCheckingPurchases = false;
        isUserCanceled = false;
        isProcessing = false;
        publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        isPurchasing = false;

        //アプリケーション起動時に公開鍵をセットしてBilling処理の初期化をする
        if (string.IsNullOrEmpty(BillingManager.PublicKey)) {
            BillingManager.PublicKey = publicKey;
            BillingManager.Install();
        }
    }
    /// <summary>
    /// ショップの購入
    /// </summary>
    public static void BeginPurchase(uint shopId, Dictionary<string, int> productCounts, string productCode,
        Action<uint, ObjectReader> onResponse,
        Action onSuccess, Action onFailure) {
        // Zeroed so that a settlement ID left over from an earlier flow is not copied into the
        // temporary record by StartBuyItem.
        currentSettlementId = 0;
        successCallback = onSuccess;
        failureCallback = onFailure;
        // The coroutine runs on the BillingManager singleton's MonoBehaviour, so it keeps running
        // across scene changes only as long as that object survives.
        SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(BeginPurchaseRoutine(shopId, productCounts, productCode));
    }
    /// <summary>
    /// Returns the enumerator without running it; nothing happens until StartCoroutine calls
    /// MoveNext.
    /// </summary>
    private static IEnumerator BeginPurchaseRoutine(uint shopId, Dictionary<string, int> productCounts, string productCode) {
        PurchaseFlow.BeginPurchaseIterator iterator = new PurchaseFlow.BeginPurchaseIterator();
        iterator.ProductCounts = productCounts;
        iterator.ResultCode = shopId;
        iterator.Label = productCode;
        return iterator;
    }
    /// <summary>
    /// 購入開始伝票作成
    /// </summary>
    private static void RequestPurchaseStart(uint shopId, Action<object> onComplete, Func<IEnumerator> continuation, string receipt = "", string signature = "") {
        // receipt and signature are added only when they are non-empty, so a call that uses the
        // defaults sends only userID, deviceCd and mstShopID.
        Hashtable parameters = new Hashtable();
        parameters["userID"] = GameDataHub.UserId;
        parameters["deviceCd"] = AppStrings.RuntimeCode;
        parameters["mstShopID"] = shopId;
        if (!string.IsNullOrEmpty(receipt)) {
            parameters["receipt"] = receipt;
        }
        if (!string.IsNullOrEmpty(signature)) {
            parameters["signature"] = signature;
        }
        Api.Request("shop/purchaseStart", parameters, onComplete, continuation);
    }
    private static void PurchaseItemNow(Dictionary<string, int> productCounts, string productCode) {
        StartBuyItem(productCounts, productCode);
    }
    private static IEnumerator PurchaseItemRoutine() {
        PurchaseFlow.CallbackEnumerator iterator = new PurchaseFlow.CallbackEnumerator();
        return iterator;
    }
    /// <summary>
    /// Raises the loading count once; each of the two store outcomes, FinishPurchase or
    /// OnBuyItemResult, lowers it once.
    /// </summary>
    private static void StartBuyItem(Dictionary<string, int> productCounts, string productCode) {
        ScreenManager.LoadingAddCount();
        Action<string, bool> callback = (string error, bool cancelFlag) => {
            OnBuyItemResult(error, cancelFlag);
        };
        Action<object> onPurchased = (object purchase) =>
        {
            FinishPurchase(purchase);
        };
        // The record is saved before BuyItem so that it survives if the app stops while the store
        // dialog is open. Both result paths overwrite it with empty values afterwards.
        SaveTempBillingData(productCode, GameDataHub.UserId, currentSettlementId);
        // The user ID is passed to the store as a string. A bought purchase goes to
        // FinishPurchase, and an error or cancel goes to OnBuyItemResult.
        SingletonMonoBehaviour<BillingManager>.Instance.BuyItem(productCode, GameDataHub.UserId.ToString(), onPurchased, callback);
        isPurchasing = false;
    }
    /// <summary>
    /// The settlement ID is read back from PlayerPrefs, not from currentSettlementId. A fileIndex
    /// of -1 writes the file "billing", and 2 writes "billing2".
    /// </summary>
    private static YieldInstruction FinishPurchase(object purchase, int fileIndex = -1) {
        ScreenManager.LoadingSubCount();
        ulong settlementId = LoadTempSettlementId();
        SaveReceiptFile(settlementId, purchase, fileIndex);
        // Cleared only after SaveReceiptFile, so the purchase is recorded in the receipt file or
        // still in the temporary record at every moment.
        SaveTempBillingData(string.Empty, 0ul, 0ul);
        // Returns the coroutine handle so that a caller can yield on the server-side finish.
        return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(successCallback, failureCallback));
    }
    /// <summary>
    /// A cancel shows a notice and runs failureCallback through the popup's close handler. Any
    /// other error calls failureCallback directly, without a popup.
    /// </summary>
    private static void OnBuyItemResult(string error, bool canceled) {
        SaveTempBillingData(string.Empty, 0ul, 0ul);
        ScreenManager.LoadingSubCount();
        if (canceled) {
            ShowErrorPopup(TextCatalog.GetText("billing_error_title", "注意"), TextCatalog.GetText("billing_error_message", "購入がキャンセルされました。"), failureCallback);
        } else if (failureCallback != null) {
            failureCallback();
        }
    }
    private static IEnumerator FinishPurchaseRoutine(Action onSuccess, Action onFailure) {
        PurchaseFlow.FinishPurchaseIterator iterator = new PurchaseFlow.FinishPurchaseIterator();
        iterator.OnConfirmed = onFailure;
        iterator.OnDismissed = onSuccess;
        return iterator;
    }
    /// <summary>
    /// Sends the store's original JSON and signature with the settlement ID so the server can
    /// verify the purchase against that settlement.
    /// </summary>
    private static void RequestReceiptCheck(Prime31.GooglePurchase purchase, ulong settlementId, Action<object> onComplete, Func<IEnumerator> continuation) {
        Hashtable parameters = new Hashtable();
        parameters["userID"] = GameDataHub.UserId;
        parameters["deviceCd"] = AppStrings.RuntimeCode;
        parameters["productID"] = purchase.productId;
        parameters["settlementID"] = settlementId;
        parameters["receipt"] = purchase.originalJson;
        parameters["signature"] = purchase.signature;
        Api.Request("shop/receiptCheck", parameters, onComplete, continuation);
    }
    /// <summary>
    /// Reads the ShopData object from the server response and reports its ShopPrice as a string
    /// purchase event.
    /// </summary>
    private static void TrackPurchaseEvent(object response, string productCode) {
        ObjectReader reader = new ObjectReader(response);
        ShopProductRecord record = new ShopProductRecord(reader.GetValue<object>("ShopData"));
        AppsFlyerTracker.TrackPurchaseEvent(AppsFlyerTracker.TrackingEvent.af_purchase, record.ShopPrice.ToString());
    }
    private static IEnumerator ProcessPendingRoutine() {
        PurchaseFlow.LoadingStateEnumerator iterator = new PurchaseFlow.LoadingStateEnumerator();
        return iterator;
    }
    /// <summary>
    /// 処理が途中で止まってしまったときの為にデバイスに一時的に保存しておく
    /// </summary>
    private static void SaveTempBillingData(string productCode, ulong userId, ulong settlementId) {
        PlayerPrefs.SetString("TempBillingData_ProductCode", productCode);
        PlayerPrefs.SetString("TempBillingData_UserID", userId.ToString());
        PlayerPrefs.SetString("TempBillingData_SettlementID", settlementId.ToString());
    }
    /// <summary>
    /// 一時保存していたプロダクトIDを取得する
    /// </summary>
    private static string LoadTempProductCode() {
        return PlayerPrefs.GetString("TempBillingData_ProductCode", string.Empty);
    }
    /// <summary>
    /// 一時保存していたユーザーIDを取得する
    /// </summary>
    private static ulong LoadTempUserId() {
        // ulong.Parse throws on non-numeric text. The stored text is only ever produced by
        // ulong.ToString in SaveTempBillingData.
        return ulong.Parse(PlayerPrefs.GetString("TempBillingData_UserID", "0"));
    }
    /// <summary>
    /// 一時保存していた取引IDを取得する
    /// </summary>
    private static ulong LoadTempSettlementId() {
        return uint.Parse(PlayerPrefs.GetString("TempBillingData_SettlementID", "0"));
    }
    /// <summary>
    /// While another popup is active, the request is dropped and onClose never runs. The invoker
    /// carries onClose into the popup's close handler.
    /// </summary>
    private static void ShowErrorPopup(string title, string message, Action onClose, string buttonLabel = null) {
        PurchaseFlow.CallbackInvoker invoker = new PurchaseFlow.CallbackInvoker();
        invoker.OnComplete = onClose;
        if (activeMessagePopup == null) {
            activeMessagePopup = PopupManager.ShowMessage(title, message,
                invoker.InvokeThenNotify18, buttonLabel);
        }
    }
    private static IEnumerator ShowErrorPopupRoutine(string title, string message, Action onClose, string buttonLabel = null) {
        PurchaseFlow.FlowEnumerator iterator = new PurchaseFlow.FlowEnumerator();
        iterator.ProductId = title;
        iterator.ItemType = message;
        iterator.RequestCode = buttonLabel;
        iterator.OnComplete = onClose;
        return iterator;
    }
    /// <summary>
    /// The writer holds the settlement ID and purchase for WritePurchaseRecord. The file name is
    /// "billing" plus fileIndex when fileIndex is zero or more.
    /// </summary>
    private static void SaveReceiptFile(ulong settlementId, object purchase, int fileIndex) {
        PurchaseFlow.PurchaseWriter writer = new PurchaseFlow.PurchaseWriter();
        writer.Key = settlementId;
        writer.Purchase = purchase;
        string suffix = ((fileIndex >= 0) ? fileIndex.ToString() : string.Empty);
        TransferHelper.DispatchTypedWithTimeout(
            Path.Combine(billingDirectory, billingFileName + suffix),
            writer.WritePurchaseRecord
            , null
            , null
            , false
            );
    }
    /// <summary>
    /// Returns null whenever ReadPurchaseInfo has not filled reader.Purchase by the time the call
    /// returns. Read errors are handled by an empty handler, so they also end in null.
    /// </summary>
    private static object LoadReceiptFile(string filePath) {
        PurchaseFlow.PurchaseReader reader = new PurchaseFlow.PurchaseReader();
        reader.Purchase = null;
        lastReceiptSettlementId = 0;
        //ファイルをロードして
        TransferHelper.PublishTypedWithTimeout(filePath
            , reader.ReadPurchaseInfo
            , (FileHelper.FileError error) =>
            {
            }
            , null, false);

        return reader.Purchase;
    }
    //保存済み伝票を削除
    private static void DeleteReceiptIfExists(string filePath) {
        // Checks for the file first so that a missing file is simply skipped.
        if (TransferHelper.PathExists(filePath)) {
            TransferHelper.DeleteFile(filePath);
        }
    }
    //記録フォルダがあれば削除
    private static void DeleteBillingDirectory() {
        if (BillingDirectoryExists()) {
            TransferHelper.DeleteDirectory(billingDirectory);
        }
    }
    //記録フォルダがあるか
    private static bool BillingDirectoryExists() {
        bool exists = false;
        if (TransferHelper.DirectoryExists(billingDirectory)) {
            exists = true;
        }
        return exists;
    }
    //記録フォルダがあればファイルを消す
    public static void CleanupReceipts() {
        //ディレクトリからファイル情報取得
        ArrayList files = new ArrayList();
        if (BillingDirectoryExists()) {
            TransferHelper.ListFiles(billingDirectory, "*", ref files, false);
        }
        if (0 < files.Count) {
            hasPendingFiles = false;
            foreach (object entry in files) {
                string filePath = (string) entry;
                DeleteReceiptIfExists(filePath);
            }
        }
        if (BillingDirectoryExists()) {
            TransferHelper.DeleteDirectory(billingDirectory);
        }
    }
    //記録フォルダから決済データを吸い出す
    public static object LoadFirstReceipt() {
        //ディレクトリからファイル情報取得
        ArrayList files = new ArrayList();
        if (BillingDirectoryExists()) {
            TransferHelper.ListFiles(billingDirectory, "*", ref files, false);
        }
        if (0 < files.Count) {
            hasPendingFiles = false;
            string filePath = (string) files[0];
            return LoadReceiptFile(filePath);
        }
        return null;
    }
    /// <summary>
    /// purchases must be a List&lt;GooglePurchase&gt;; any other object becomes null through the as
    /// cast, and reading Count then throws. A non-empty list shows a notice whose close handler
    /// submits the purchases, and an empty list calls onEmpty.
    /// </summary>
    private static void CheckPendingPurchases(ulong settlementId, object purchases, Action onComplete, Action onEmpty) {
        PurchaseFlow.PendingCheckState state = new PurchaseFlow.PendingCheckState();
        state.ConsumeFlags = settlementId;
        state.OnComplete = onComplete;
        state.Purchases = purchases as List<Prime31.GooglePurchase>;
        if (state.Purchases.Count != 0) {
            ShowErrorPopup(TextCatalog.GetText("billing_error_title", "注意"), TextCatalog.GetText("billing_untreated_restart_check", "未決済のアイテムがあるので処理を行います。"), state.SubmitPurchasesFrom0Gate0Flags00Inc23);
        } else if (onEmpty != null) {
            onEmpty();
        }

        // Reached on both branches, so isPurchasing is cleared whether or not a notice was shown.
        isPurchasing = false;
    }
    private static void ScheduleRetry(string settlementId, Action<int> onStatus) {
    }
    /// <summary>
    /// Only builds the enumerator; the caller has to start it as a coroutine, as RestorePurchases
    /// does.
    /// </summary>
    public static IEnumerator RestoreRoutine(Action onComplete, Action onFailure) {
        PurchaseFlow.BillingStartIterator iterator = new PurchaseFlow.BillingStartIterator();
        iterator.OnComplete = onComplete;
        iterator.OnFailure = onFailure;
        return iterator;
    }
    private static IEnumerator VerifyPurchasesRoutine(Dictionary<string, int> productCounts, Action<bool, bool> onComplete) {
        return VerifyPendingPurchaseRoutine(productCounts, onComplete);
    }
    private static IEnumerator SyncPurchasesRoutine() {
        PurchaseFlow.FlagStateIterator iterator = new PurchaseFlow.FlagStateIterator();
        return iterator;
    }
    private static IEnumerator EndVerificationRoutine() {
        PurchaseFlow.EndVerificationIterator iterator = new PurchaseFlow.EndVerificationIterator();
        return iterator;
    }
    /// <summary>
    /// Lowers the loading count and clears the checking flag before reporting. The first argument
    /// passed to onComplete is always false here.
    /// </summary>
    private static void EndVerification(Action<bool, bool> onComplete, bool canRetry = true) {
        ScreenManager.LoadingSubCount();
        isCheckingPurchases = false;
        if (onComplete != null) {
            onComplete(false, canRetry);
        }
    }
    /// <summary>
    /// Missing keys default to 0. For example, errorCode 422 sets isUserCanceled, starts
    /// UserCanceledRoutine and returns false without clearing isCheckingPurchases. Any other code
    /// clears isCheckingPurchases and returns true.
    /// </summary>
    private static bool HandleBillingResult(object response, string filePath, string productId, string purchaseToken) {
        ObjectReader reader = new ObjectReader(response);
        // Reset first so that a response without settlementID leaves 0 rather than the previous
        // settlement.
        currentSettlementId = 0;
        if (reader.HasKey("settlementID")) {
            currentSettlementId = reader.GetValue<ulong>("settlementID");
        }

        UInt32 errorCode = 0;
        if (reader.HasKey("errorCode")) {
            errorCode = reader.GetValue<UInt32>("errorCode");
        }

        ulong developerPayload = 0;
        if (reader.HasKey("developerPayload")) {
            developerPayload = reader.GetValue<ulong>("developerPayload");
        }


        if (canceledErrorCode == errorCode)
        {
            //購入がキャンセルされた場合
            isUserCanceled = true;

            //キャンセル情報をBE側に送信
            SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(UserCanceledRoutine(filePath, productId, purchaseToken, developerPayload));
            return false;
        }
        isCheckingPurchases = false;//処理中フラグをオフ
        return true;
    }
    private static IEnumerator RetryPurchaseRoutine() {
        PurchaseFlow.FlagSetIterator iterator = new PurchaseFlow.FlagSetIterator();
        return iterator;
    }
    private static IEnumerator RecoverPurchaseRoutine() {
        PurchaseFlow.ConfigValueIterator iterator = new PurchaseFlow.ConfigValueIterator();
        return iterator;
    }
    private static IEnumerator UserCanceledRoutine(string filePath, string productId, string purchaseToken, ulong developerPayload) {
        PurchaseFlow.CleanupEnumerator iterator = new PurchaseFlow.CleanupEnumerator();
        iterator.LoadToken = developerPayload;
        iterator.ConfigKey = filePath;
        iterator.SecondaryKey = purchaseToken;
        return iterator;
    }

    /// <summary>
    /// アイテムを消費済みにする
    /// ⇒Googleからの購入情報が消えての商品ストックとして、いつでも補充できる状態になる
    /// </summary>
    private static void ConsumePurchase(string productId, Action onComplete, int retryCount = 0) {
        PurchaseFlow.ConsumeState state = new PurchaseFlow.ConsumeState();
        state.OnComplete = onComplete;
        state.RetryCount = retryCount;
        state.ProductId = productId;
        SingletonMonoBehaviour<BillingManager>.Instance.ConsumePurchase(state.ProductId, state.OnConsumeSuccess, state.OnConsumeError);
    }
    private static IEnumerator ConsumeRetryRoutine() {
        PurchaseFlow.ConsumptionCancelIterator iterator = new PurchaseFlow.ConsumptionCancelIterator();
        return iterator;
    }
    private static IEnumerator RequestRoutine(Action<object> onComplete, Func<IEnumerator> continuation) {
        PurchaseFlow.RequestIterator iterator = new PurchaseFlow.RequestIterator();
        iterator.Continuation = continuation;
        iterator.OnComplete = onComplete;
        return iterator;
    }
    private static IEnumerator SettlementRoutine() {
        PurchaseFlow.SettlementIterator iterator = new PurchaseFlow.SettlementIterator();
        return iterator;
    }
    /// <summary>
    /// キャンセル失敗⇒復帰処理
    /// </summary>
    private static IEnumerator CancelConsumptionRoutine() {
        PurchaseFlow.ConsumptionCancelIterator iterator = new PurchaseFlow.ConsumptionCancelIterator();
        return iterator;
    }
    private static IEnumerator DeleteSettlementRoutine() {
        PurchaseFlow.CoroutineIterator iterator = new PurchaseFlow.CoroutineIterator();
        return iterator;
    }
    /// <summary>
    /// 汎用伝票削除処理
    /// </summary>
    private static void RequestDeleteSettlement(Hashtable parameters, Action onComplete, Func<IEnumerator> continuation) {
        SendApiRequest("shop/deleteSettlement", parameters, onComplete, continuation);
    }
    /// <summary>
    /// 決済キャンセル伝票の発行
    /// </summary>
    private static void RequestConsumptionCancel(ulong settlementId, Hashtable parameters, Action onComplete) {
        if (parameters == null) {
            parameters = new Hashtable();
        }
        parameters["settlementID"] = settlementId;
        SendApiRequest("shop/consumptionCancel", parameters, onComplete, ConsumptionCancelRoutine);
    }
    /// <summary>
    /// Any userID the caller already put in the table is overwritten. The state object wraps the
    /// parameterless callback so it can be handed to Api.Request as the completion handler.
    /// </summary>
    private static void SendApiRequest(string endpoint, Hashtable parameters, Action onComplete, Func<IEnumerator> continuation) {
        PurchaseFlow.ApiRequestState state = new PurchaseFlow.ApiRequestState();
        state.callback = onComplete;
        if (parameters == null) {
            parameters = new Hashtable();
        }
        parameters["userID"] = GameDataHub.GetUserSession().Coins;
        Api.Request(endpoint, parameters, state.InvokeCallback16, continuation);
    }
    private static IEnumerator ConsumptionCancelRoutine() {
        PurchaseFlow.ConsumptionCancelIterator iterator = new PurchaseFlow.ConsumptionCancelIterator();
        return iterator;
    }
    /// <summary>
    /// 一つのショップ伝票に関して決済処理を行う
    /// </summary>
    private static IEnumerator CheckSettlementRoutine(ulong settlementId, Dictionary<string, int> productCounts, Action<bool> onComplete) {
        PurchaseFlow.CheckSettlementIterator iterator = new PurchaseFlow.CheckSettlementIterator();
        iterator.RequestId = settlementId;
        iterator.IndexByName = productCounts;
        iterator.OnComplete = onComplete;
        return iterator;
    }
    /// <summary>
    /// 各ショップ伝票に対して決済処理を行う
    /// </summary>
    private static IEnumerator CheckPurchasesRoutine(Dictionary<string, int> productCounts, Action<bool> onComplete) {
        PurchaseFlow.BatchPurchaseIterator iterator = new PurchaseFlow.BatchPurchaseIterator();
        iterator.ProductCounts = productCounts;
        iterator.OnComplete = onComplete;
        return iterator;
    }
    /// <summary>
    /// The tracker wraps onSuccess, so a successful restore runs TrackStoneUse with the given level
    /// instead of calling onSuccess directly.
    /// </summary>
    public static void RestorePurchases(uint level, GameBoostType boostType, Action onSuccess, Action onFailure = null) {
        PurchaseFlow.LevelEventTracker tracker = new PurchaseFlow.LevelEventTracker();
        tracker.BeforeLog = onSuccess;
        tracker.Level = level;
        currentSettlementId = 0ul;
        SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RestoreRoutine(tracker.TrackStoneUse, onFailure));
    }
    /// <summary>
    /// Null callbacks are replaced with no-ops so that the iterator can invoke them without null
    /// checks.
    /// </summary>
    public static void RetryWithDelay(Action onSuccess, Action onFailure, int attempts = 5) {
        if (onSuccess == null) {
            onSuccess = () =>
            {

            };
        }
        if (onFailure == null) {
            onFailure = () =>
            {

            };
        }
        SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RetryDelayRoutine(onSuccess, onFailure, attempts));
    }
    private static IEnumerator RetryDelayRoutine(Action onSuccess, Action onFailure, int attempts) {
        PurchaseFlow.InventoryQueryEnumerator iterator = new PurchaseFlow.InventoryQueryEnumerator();
        iterator.OnFailure = onFailure;
        iterator.Attempt = attempts;
        iterator.OnComplete = onSuccess;
        return iterator;
    }
    /// <summary>
    /// Example: with attempts 0, OnFailure is called at once, so onFailure must not be null in that
    /// case. With attempts above 0, the work is handed to ScheduleRetry with the closure's
    /// decrementing callback.
    /// </summary>
    private static void RetryOrFail(string settlementId, int attempts, Action onSuccess, Action onFailure) {
        PurchaseFlow.RetryClosure closure = new PurchaseFlow.RetryClosure();
        closure.OnSuccess = onSuccess;
        closure.OnFailure = onFailure;
        closure.RemainingAttempts = attempts;
        if (0 < closure.RemainingAttempts) {
            ScheduleRetry(settlementId, closure.RetryDecrementEleven);
        } else {
            closure.OnFailure();
        }
    }
    private static IEnumerator PendingPurchasesRoutine(List<Prime31.GooglePurchase> purchases) {
        PurchaseFlow.PendingPurchasesIterator iterator = new PurchaseFlow.PendingPurchasesIterator();
        iterator.Purchases = purchases;
        return iterator;
    }
    public static void ReleaseBilling() {
    }
    /// <summary>
    /// ファイルパスを渡してデータを受取る
    /// </summary>
    public static string ReadFileAsBase64(string filePath) {
        filePath = filePath.Replace("file://", string.Empty);
        if (!File.Exists(filePath)) {
            return string.Empty;
        }
        byte[] bytes = File.ReadAllBytes(filePath);
        string encoded = Convert.ToBase64String(bytes);
        return encoded;
    }
    public static void WarmUp() {
    }
    public static void Shutdown() {
    }
    public static void PauseBilling() {
    }
    public static void ResumeBilling() {
    }
    public static void ClearCache() {
    }

    private sealed partial class BeginPurchaseIterator : IEnumerator, IDisposable, IEnumerator<object> {
        internal Dictionary<string, int> ProductCounts;
        internal uint ResultCode;
        internal string Label;
        internal object CoroutineHandle;
        internal bool IsFirstStep;
        internal int StepIndex;
        private PurchaseFlow.BeginPurchaseIterator.FlowState activeState;

        private object GetCurrentObject() {
            return CoroutineHandle;
        }
        private object GetCurrentGeneric() {
            return CoroutineHandle;
        }
        private object GetCurrentBoxed() {
            return CoroutineHandle;
        }
        private object GetCurrentResult() {
            return CoroutineHandle;
        }
        public void Reset() {
            throw new NotSupportedException();
        }
        private object GetCurrentValue() {
            return CoroutineHandle;
        }
        object IEnumerator<object>.Current {
            get { return CoroutineHandle; }
        }
        /// <summary>
        /// Marks the enumerator as back at its first step, with StepIndex -1.
        /// </summary>
        public void Dispose() {
            IsFirstStep = true;
            StepIndex = -1;
        }
    }

    /// <summary>
    /// purchaseStart failed: the loading count raised for it is lowered and the purchase is
    /// reported as failed.
    /// </summary>
    private sealed class CallbackEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
        internal object Current;
        internal int State;

        /// <summary>
        /// State is set to -1 before the check, so the body runs only on the first call with State
        /// 0. Because it always returns false, the coroutine ends after that single step.
        /// </summary>
        public bool MoveNext() {
            int step = State;
            State = -1;
            if (step != 0) {
                return false;
            }
            ScreenManager.LoadingSubCount();
            if (failureCallback != null) {
                failureCallback();
            }
            return false;
        }
        object IEnumerator.Current {
            get { return Current; }
        }
        object IEnumerator<object>.Current {
            get { return Current; }
        }
        public void Reset() {
            throw new NotSupportedException();
        }
        public void Dispose() {
            State = -1;
        }
    }

    /// <summary>
    /// Consumes one product; a store error retries up to retryLimit times, then OnComplete runs
    /// either way.
    /// </summary>
    private sealed class ConsumeState {
        internal Action OnComplete;
        internal int RetryCount;
        internal string ProductId;

        internal void OnConsumeSuccess(object purchase) {
            if (OnComplete != null) {
                OnComplete();
            }
        }
        /// <summary>
        /// The canceled flag is not consulted. For example, three failures in a row run attempts 0,
        /// 1 and 2, and then OnComplete.
        /// </summary>
        internal void OnConsumeError(string error, bool canceled) {
            if (RetryCount < retryLimit) {
                ConsumePurchase(ProductId, OnComplete, RetryCount + 1);
            } else if (OnComplete != null) {
                OnComplete();
            }
        }
    }

    /// <summary>
    /// Clears the user's open settlement on the server (shop/deleteSettlement) and waits for the
    /// answer. An error ends the wait through SyncPurchasesRoutine, which marks the check canceled.
    /// </summary>
    private sealed class SettlementIterator : IEnumerator, IDisposable, IEnumerator<object> {
        internal object Current;
        internal bool Disposed;
        internal int State;

        /// <summary>
        /// Step 0 sends the request, then yields null once per frame while isCheckingPurchases
        /// stays true; each later call re-enters at step 1 and checks the flag again. After
        /// Dispose, State stays -1, so the next call returns false.
        /// </summary>
        public bool MoveNext() {
            int step = State;
            State = -1;
            switch (step) {
            case 0:
                isCheckingPurchases = true;
                RequestDeleteSettlement(null, EndSettlementWait, SyncPurchasesRoutine);
                break;
            case 1:
                break;
            default:
                return false;
            }
            if (isCheckingPurchases) {
                Current = null;
                if (!Disposed) {
                    State = 1;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Completion callback for deleteSettlement; clearing the flag makes the next MoveNext
        /// return false.
        /// </summary>
        private static void EndSettlementWait() {
            isCheckingPurchases = false;
        }
        object IEnumerator.Current {
            get { return Current; }
        }
        object IEnumerator<object>.Current {
            get { return Current; }
        }
        public void Reset() {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Also blocks MoveNext from setting State back to 1 after a yield.
        /// </summary>
        public void Dispose() {
            Disposed = true;
            State = -1;
        }
    }
}
