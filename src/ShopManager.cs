/*
 * Drives the in-app shop as static state on a MonoBehaviour. Each entry point shows an age popup,
 * and the chosen age is kept in ageCheckCB and sent with a "shop/top" (or "voice_delete_ask")
 * request. The reply is wrapped in a ScreenDataLoader and cached in shopBuyResult and
 * productInfos; then either an error popup or the product list popup appears. Picking a product
 * calls SetToken, which builds a store-id-to-price map and hands it to PurchaseFlow.BeginPurchase,
 * and retries or failures reload the shop with the stored age. The WEBVIEW openers share the
 * isWebViewOpen flag, so calling one while any WEBVIEW is open closes it instead.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 課金処理一元管理
/// </summary>
public class ShopManager : MonoBehaviour {
    #region FIELD

    /// <summary>
    /// 商品格納情報変数
    /// </summary>
    static List<ShopProductRecord> productInfos;

    /// <summary>
    /// ショップ通信の結果
    /// </summary>
    static ScreenDataLoader shopBuyResult;

    /// <summary>
    /// 元の画面に戻る処理
    /// </summary>
    static System.Action originalCB = null;

    /// <summary>
    /// 年齢確認で選択された年齢タイプ
    /// </summary>
    static int ageCheckCB = 0;

    /// <summary>
    /// WEBVIEW表示中か
    /// </summary>
    static bool isWebViewOpen = false;

    /// <summary>
    /// WEBVIEW表示用開始座標
    /// </summary>
    static readonly Vector3 WEBVIEW_STR_POS = new Vector3(-477.4f, 177.6f);

    /// <summary>
    /// WEBVIEW表示用終了座標
    /// </summary>
    static readonly Vector3 WEBVIEW_END_POS = new Vector3(477.6f, -185.1f);

    /// <summary>
    /// 年齢区分
    /// </summary>
    enum AgeRating {
        /// <summary>
        /// None (0) is also the starting value of ageCheckCB, so a shop reload before any age has
        /// been chosen sends ageType 0.
        /// </summary>
        None = 0,
        /// <summary>
        /// Only this value changes the flow: both age handlers compare the popup's int against 1
        /// and show an extra popup first, while 2 and 3 go straight to the shop request.
        /// </summary>
        Age16Less = 1,
        Age16And19 = 2,
        Age20Over = 3,
    }

    #endregion

    #region action

    /// <summary>
    /// 年齢確認
    /// </summary>
    static System.Action<int> showAgeCheck;

    /// <summary>
    /// IEnumerator
    /// </summary>
    static System.Func<IEnumerator> iEnumerator;

    /// <summary>
    /// ショップ通信の結果
    /// </summary>
    static System.Action<object> action;

    /// <summary>
    /// エラーポップアップから「はい」を押された時の処理
    /// </summary>
    static System.Action showErrorCallBack;

    /// <summary>
    /// 購入キャンセル確認のCallBack
    /// </summary>
    static System.Action showAgeErrorCallBack;

    /// <summary>
    /// 決済WEBVIEWのCallBack
    /// </summary>
    static System.Action showProductCallBack;

    /// <summary>
    /// WEBVIEWのCallBack
    /// </summary>
    static System.Action showWebViewCallBack;

    /// <summary>
    /// ストーン紹介のCallBack
    /// </summary>
    static System.Action showShopStoneBreakDown;

    /// <summary>
    /// 購入Popup表示
    /// </summary>
    static System.Action<uint, int, string> showPopupShopListCB1;

    #region PurchaseFlow.BeginPurchase

    /// <summary>
    /// 課金の結果
    /// </summary>
    static System.Action<uint, ObjectReader> sendMessageCB1;

    /// <summary>
    /// 課金失敗
    /// </summary>
    static System.Action sendMessageCB2;

    /// <summary>
    /// 課金後の再通信
    /// </summary>
    static System.Action sendMessageCB3;

    #endregion

    #endregion

    #region PRIVATE_METHOD

    /// <summary>
    /// 年齢確認
    /// </summary>
    static void ShowAgeCheck() {
        var title = TextCatalog.GetText(TextKeys.AgeCheckTitle, string.Empty);
        // The handler is stored in a static field before the popup gets it; any later age popup
        // replaces it.
        showAgeCheck = OnAgeSelected;
        // originalCB is passed along as the popup's other action; it is null when the shop was
        // opened through OpenShop or ResetAndOpenShop.
        PopupManager.ShowPopupShopAgeCheck(title, showAgeCheck, originalCB);
    }

    /// <summary>
    /// 年齢確認（確認付き）
    /// </summary>
    static void ShowAgeCheckWithConfirm() {
        var title = TextCatalog.GetText(TextKeys.AgeCheckTitle, string.Empty);
        // This variant routes an under-16 choice to ShowAge16LessNotice, which ends in the
        // voice_delete_ask request rather than shop/top.
        showAgeCheck = OnAgeSelectedWithConfirm;
        PopupManager.ShowPopupShopAgeCheck3(title, showAgeCheck, originalCB);
    }

    /// <summary>
    /// 年齢選択の表示
    /// </summary>
    static void ShowAgeSelection() {
        var title = TextCatalog.GetText(TextKeys.AgeCheckTitle, string.Empty);
        // Uses the same handler as ShowAgeCheckWithConfirm but a different popup, so an under-16
        // choice also ends in voice_delete_ask.
        showAgeCheck = OnAgeSelectedWithConfirm;
        PopupManager.ShowPopupShopAgeCheck2(title, showAgeCheck, originalCB);
    }

    /// <summary>
    /// 年齢確認後
    /// </summary>
    /// <param name="ageType"></param>
    static void OnAgeSelected(int ageType) {
        // The age is stored before branching so that cancel, failure and retry can later reload
        // the shop without asking again.
        ageCheckCB = ageType;

        if (ageType == (int)AgeRating.Age16Less) {
            // Example: ageType 1 shows the confirmation first, and the shop request only happens
            // if its confirm action runs; ageType 3 skips this and requests at once.
            ShowAge16LessConfirm(ageType);
            return;
        }

        RequestShopTop(ageType);
    }

    /// <summary>
    /// 年齢確認後（確認付き）
    /// </summary>
    /// <param name="ageType"></param>
    static void OnAgeSelectedWithConfirm(int ageType) {
        // Stored here as well, so a later RetryShopTop or failure popup reuses this choice.
        ageCheckCB = ageType;

        if (ageType == (int)AgeRating.Age16Less) {
            // For ageType 1 the request is deferred to the notice popup, whose action sends
            // voice_delete_ask instead of shop/top.
            ShowAge16LessNotice(ageType);
            return;
        }

        RequestShopTop(ageType);
    }

    /// <summary>
    /// 16歳未満の確認
    /// </summary>
    /// <param name="ageType"></param>
    static void ShowAge16LessConfirm(int ageType) {
        var msg1 = TextCatalog.GetText(TextKeys.AgeConfirmTitle, string.Empty);
        var msg2 = TextCatalog.GetText(TextKeys.AgeConfirmMessage, string.Empty);
        var msg3 = TextCatalog.GetText(TextKeys.AgeConfirmButton, string.Empty);
        // The lambda captures ageType, so the request sends the same age that was chosen even if
        // ageCheckCB changes before the popup is answered.
        PopupManager.ShowPopupCommonCustomeMessage(msg1, msg2, msg3, 2, originalCB, () => RequestShopTop(ageType), 1);
    }

    /// <summary>
    /// 16歳未満の案内
    /// </summary>
    /// <param name="ageType"></param>
    static void ShowAge16LessNotice(int ageType) {
        var msg1 = TextCatalog.GetText(TextKeys.AgeConfirmTitle, string.Empty);
        var msg2 = TextCatalog.GetText(TextKeys.AgeConfirmMessage, string.Empty);
        var msg3 = TextCatalog.GetText(TextKeys.AgeConfirmButton, string.Empty);
        // Unlike ShowAge16LessConfirm, this popup's action calls RequestVoiceDeleteAsk; its reply
        // still comes back through OnShopTopResponse.
        PopupManager.ShowPopupCommonConfirmMessage2(msg1, msg2, msg3, 3, originalCB, () => RequestVoiceDeleteAsk(ageType), 0);
    }

    /// <summary>
    /// ショップ画面の通信
    /// </summary>
    /// <param name="ageType"></param>
    static void RequestShopTop(int ageType) {
        // The body carries the user id, the runtime code and the age type; every shop reload in
        // this class comes through here with ageCheckCB or a freshly chosen age.
        Hashtable body = new Hashtable();
        body["userID"] = GameDataHub.UserId;
        body["deviceCd"] = AppStrings.RuntimeCode;
        body["ageType"] = ageType;
        string url = "shop/top";
        // The handler and wait coroutine go into static fields before the call, so a second
        // request overwrites them.
        action = OnShopTopResponse;
        iEnumerator = WaitOneFrame;
        // The reply is handed to OnShopTopResponse and from there to PurchaseProcess.
        Api.Request(url, body, action, iEnumerator, true);
    }

    /// <summary>
    /// 確認後の通信
    /// </summary>
    /// <param name="ageType"></param>
    static void RequestVoiceDeleteAsk(int ageType) {
        // The body keys are used as they stand; the values are the same user id, runtime code and
        // age type that RequestShopTop sends.
        Hashtable body = new Hashtable();
        body["chara_stand/chara_stand_"] = GameDataHub.UserId;
        body["atk"] = AppStrings.RuntimeCode;
        body["00"] = ageType;
        string url = "voice_delete_ask";
        // Shares OnShopTopResponse with RequestShopTop, so this reply is parsed and shown exactly
        // like a shop/top reply.
        action = OnShopTopResponse;
        iEnumerator = WaitOneFrame;
        // Sent through SendRequestWithRetries with false as the last argument, where
        // RequestShopTop uses Request with true.
        Api.SendRequestWithRetries(url, body, action, iEnumerator, false);
    }

    /// <summary>
    /// 通信待ち
    /// </summary>
    /// <returns></returns>
    static IEnumerator WaitOneFrame() {
        // Yields null once, so as a Unity coroutine it ends after a single frame.
        yield return null;
    }

    /// <summary>
    /// 通信の返事
    /// </summary>
    /// <param name="responseData"></param>
    static void OnShopTopResponse(object responseData) {
        // A thin forwarder, so both request paths reach the same processing.
        PurchaseProcess(responseData);
    }

    /// <summary>
    /// 通信結果から商品一覧を表示
    /// </summary>
    static void PurchaseProcess(object responseData) {

        // A null reply returns before anything is cached, so shopBuyResult and productInfos keep
        // the previous response and no popup opens.
        if (responseData == null) {
            return;
        }

        var shopBuyResults = new ScreenDataLoader(responseData);
        // The response is cached before the Flag check, so even an error reply replaces what the
        // reopen and WEBVIEW close handlers will show later.
        shopBuyResult = shopBuyResults;
        // SetToken builds its price map from this list, so it must be set before the list popup
        // can call back.
        productInfos = shopBuyResults.Items;

        // A true Flag shows the error popup instead of the product list.
        if (shopBuyResults.Flag) {
            ShowShopError();
            return;
        }

        // Items and Entries from the same reply go to the list popup, keeping the shown products
        // in step with productInfos.
        ShowPopupShopList(shopBuyResults.Items, shopBuyResults.Entries);
    }

    /// <summary>
    /// エラーの時は、エラーのポップアップを表示
    /// </summary>
    static void ShowShopError() {
        var msg1 = TextCatalog.GetText(TextKeys.ShopErrorTitle, string.Empty);
        var msg2 = TextCatalog.GetText(TextKeys.ShopErrorMessage, string.Empty);
        // Confirming the error only runs originalCB; it does not reload the shop.
        showErrorCallBack = ToCloseThenOpenPopup;
        PopupManager.ShowPopupCommonConfirmMessage(msg1, msg2, showErrorCallBack, true);
    }

    /// <summary>
    /// 元の画面に戻る
    /// </summary>
    static void ToCloseThenOpenPopup() {

        // The check is needed because several entry points clear originalCB to null.
        if (originalCB != null) {
            originalCB();
        }
    }

    /// <summary>
    /// 商品購入ポップアップ
    /// </summary>
    static void ShowPopupShopList(List<ShopProductRecord> products, List<ConfigRecord2> entries) {
        var title = TextCatalog.GetText(TextKeys.ShopListTitle, string.Empty);
        // SetToken receives the chosen product's id, a result code and a message when the list
        // popup calls back.
        showPopupShopListCB1 = SetToken;
        PopupManager.ShowPopupShopList(title, products, showPopupShopListCB1, entries, originalCB);
    }

    /// <summary>
    /// 商品購入ポップアップ
    /// </summary>
    static void ShowShopList(List<ShopProductRecord> products, List<ConfigRecord2> entries) {
        var title = TextCatalog.GetText(TextKeys.ShopListTitle, string.Empty);
        showPopupShopListCB1 = SetToken;
        // Same as ShowPopupShopList but uses PopupManager.ShowShopList, the variant used by
        // OnWebviewClosed and the ...WithCount and ...Alt reopen paths.
        PopupManager.ShowShopList(title, products, showPopupShopListCB1, entries, originalCB);
    }

    /// <summary>
    /// 課金のメインメソッド
    /// </summary>
    /// <param name="purchaseId"></param>
    /// <param name="result"></param>
    /// <param name="message"></param>
    static void SetToken(uint purchaseId, int result, string message) {
        // A result of 1 shows the cancel confirmation and starts no purchase; any other value goes
        // on to BeginPurchase.
        if (result == 1) {
            ShowPurchaseCancelConfirm();
            return;
        }

        #region リストをDictionary型変換

        // Maps each StoreProductId to its ShopPrice from the cached list; a repeated
        // StoreProductId makes Dictionary.Add throw, and an empty list gives an empty map.
        Dictionary<string, int> myDictionarys = new Dictionary<string, int>();
        foreach (var info in productInfos) {
            myDictionarys.Add(info.StoreProductId, info.ShopPrice);
        }

        #endregion

        // The result callback does nothing here. A success reloads the shop with the stored age,
        // and a failure shows the failed popup.
        sendMessageCB1 = (id, reader) => { };
        sendMessageCB2 = ShowPurchaseFailed;
        sendMessageCB3 = RetryShopTop;
        // BeginPurchase takes the retry action before the failure action, so sendMessageCB3 comes
        // fifth and sendMessageCB2 sixth.
        PurchaseFlow.BeginPurchase(purchaseId, myDictionarys, message, sendMessageCB1, sendMessageCB3, sendMessageCB2);
    }

    /// <summary>
    /// 購入キャンセルの確認
    /// </summary>
    static void ShowPurchaseCancelConfirm() {
        var msg1 = TextCatalog.GetText(TextKeys.PurchaseCancelTitle, string.Empty);
        var msg2 = TextCatalog.GetText(TextKeys.PurchaseCancelMessage, string.Empty);
        // Confirming reloads the shop with the stored age, so the list is fetched again rather
        // than reopened from cache.
        showAgeErrorCallBack = () => RequestShopTop(ageCheckCB);
        PopupManager.ShowPopupCommonConfirmMessage(msg1, msg2, showAgeErrorCallBack, true);
    }

    /// <summary>
    /// 購入失敗の表示
    /// </summary>
    static void ShowPurchaseFailed() {
        var msg1 = TextCatalog.GetText(TextKeys.PurchaseFailedTitle, string.Empty);
        var msg2 = TextCatalog.GetText(TextKeys.PurchaseFailedMessage, string.Empty);
        // Like the cancel confirmation, confirming sends a fresh shop/top request with ageCheckCB.
        PopupManager.ShowPopupCommonConfirmMessage(msg1, msg2, () => RequestShopTop(ageCheckCB), true);
    }

    /// <summary>
    /// ショップ画面の再通信
    /// </summary>
    static void RetryShopTop() {
        // Reuses the stored age, so no age popup is shown again after a purchase.
        RequestShopTop(ageCheckCB);
    }

    /// <summary>
    /// 商品一覧を再表示
    /// </summary>
    static void ReopenShopList() {
        // With no cached response, nothing is shown when the stone breakdown popup closes.
        if (shopBuyResult != null) {
            ShowPopupShopList(shopBuyResult.Items, shopBuyResult.Entries);
        }
    }

    /// <summary>
    /// 商品一覧を再表示
    /// </summary>
    static void ReopenShopListWithCount() {
        // Uses the ShowShopList variant; ReopenShopListAlt below does the same.
        if (shopBuyResult != null) {
            ShowShopList(shopBuyResult.Items, shopBuyResult.Entries);
        }
    }

    /// <summary>
    /// 商品一覧を再表示
    /// </summary>
    static void ReopenShopListAlt() {
        if (shopBuyResult != null) {
            ShowShopList(shopBuyResult.Items, shopBuyResult.Entries);
        }
    }

    /// <summary>
    /// WEBVIEWを閉じた時
    /// </summary>
    static void OnWebviewClosed() {
        // Inverting the shared flag marks the WEBVIEW as closed after an opener set it to true, so
        // the next opener call opens a new one instead of removing it.
        isWebViewOpen = !isWebViewOpen;
        if (shopBuyResult != null) {
            // Closing these WEBVIEWs reopens the list from the cached response.
            ShowShopList(shopBuyResult.Items, shopBuyResult.Entries);
        }
    }

    /// <summary>
    /// WEBVIEWを閉じた時
    /// </summary>
    static void OnCorrelationWebviewClosed() {
        // Same flag inversion as OnWebviewClosed, but the list is reopened with ShowPopupShopList.
        isWebViewOpen = !isWebViewOpen;
        if (shopBuyResult != null) {
            // Closing reopens the list from the cached response.
            ShowPopupShopList(shopBuyResult.Items, shopBuyResult.Entries);
        }
    }

    /// <summary>
    /// 決済WEBVIEWを閉じた時
    /// </summary>
    static void OnSettlementWebviewClosed() {
        // Closing a settlement WEBVIEW inverts the flag and reopens the list with
        // ShowPopupShopList, as the correlation close does.
        isWebViewOpen = !isWebViewOpen;
        if (shopBuyResult != null) {
            ShowPopupShopList(shopBuyResult.Items, shopBuyResult.Entries);
        }
    }

    #endregion

    #region PUBLIC_METHOD

    /// <summary>
    /// ショップ表示
    /// </summary>
    public static void OpenShop() {
        // Clearing the stored callback makes the error popup's confirm do nothing more than close,
        // since ToCloseThenOpenPopup skips a null originalCB.
        originalCB = null;
        ShowAgeCheck();
    }

    /// <summary>
    /// WEBVIEW表示
    /// </summary>
    public static void OpenWebviewWithOnFlag() {

        var isToOnOff = true;
        // Touch guard is switched off before the toggle, whether the WEBVIEW is being opened or
        // closed.
        ScreenManager.TouchGuardEnabled = false;

        Hashtable body = new Hashtable();
        // The user id is sent under the key "on"; each opener uses its own key for the same value.
        body["on"] = GameDataHub.UserId;

        // A shared toggle: if any WEBVIEW opened by this class is open, this call closes it
        // instead of opening this page.
        if (!isWebViewOpen) {
            isWebViewOpen = isToOnOff;
            var startPos = WEBVIEW_STR_POS;
            var endPos = WEBVIEW_END_POS;
            var title = TextCatalog.GetText(TextKeys.WebviewTitle, string.Empty);
            var prefabPath = AppStrings.WebviewCommonPrefabPath;
            // Closing this WEBVIEW runs OnWebviewClosed, which inverts the flag and reopens the
            // list from the cached response.
            showWebViewCallBack = OnWebviewClosed;
            // WebView
            SingletonMonoBehaviour<WebviewManager>.Instance.OpenPopupByPath(startPos, endPos, title, prefabPath, null, showWebViewCallBack);
            // The page URL is the CDN base plus the legal HTML path, with the body sent alongside.
            SingletonMonoBehaviour<WebviewManager>.Instance.ReloadCnfUrl(WebviewManager.CdnBaseUrl + AppStrings.LegalHtmlPath, body);
        }
        else {
            // Inverting the flag here sets it back to false before the WEBVIEW is deleted.
            isWebViewOpen = !isWebViewOpen;
            SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
        }
    }

    /// <summary>
    /// リンク開く
    /// </summary>
    public static void OpenWebviewWithCorrelation() {
        // This opener switches the touch guard on, where most of the other openers switch it off.
        ScreenManager.TouchGuardEnabled = true;

        Hashtable body = new Hashtable();
        body["correlationTxt"] = GameDataHub.UserId;

        if (!isWebViewOpen) {
            // The flag is set first, so a second call while the page is showing takes the close
            // branch.
            isWebViewOpen = !isWebViewOpen;
            // WebView
            var startPos = WEBVIEW_STR_POS;
            var endPos = WEBVIEW_END_POS;
            var title = TextCatalog.GetText(TextKeys.WebviewTitle, string.Empty);
            var prefabPath = AppStrings.WebviewCommonPrefabPath;
            // Its close handler reopens the list with ShowPopupShopList rather than ShowShopList.
            showWebViewCallBack = OnCorrelationWebviewClosed;
            SingletonMonoBehaviour<WebviewManager>.Instance.ShowPopupByPath(startPos, endPos, title, prefabPath, null, showWebViewCallBack);
            SingletonMonoBehaviour<WebviewManager>.Instance.OpenRawUrl(WebviewManager.CdnBaseUrl + AppStrings.LegalHtmlPath, body);
        }
        else {
            isWebViewOpen = !isWebViewOpen;
            // Closing from here clears the WEBVIEW without running the close callback directly;
            // the flag is already inverted on the line above.
            SingletonMonoBehaviour<WebviewManager>.Instance.ClearWebview();
        }
    }

    /// <summary>
    /// ショップ表示
    /// </summary>
    public static void BattleOpenShop(System.Action callback = null) {

        // A null callback leaves any earlier originalCB in place; for example, BattleOpenShop(cb)
        // followed by BattleOpenShop() still returns through cb.
        if (callback != null) {
            originalCB = callback;
        }

        ShowAgeCheck();
    }

    /// <summary>
    /// WEBVIEW表示
    /// </summary>
    public static void OpenTutorialSkinshipWebview() {

        var isToOnOff = true;
        ScreenManager.TouchGuardEnabled = false;

        Hashtable body = new Hashtable();
        // The user id goes under the key "tutorial/skinshipProcess"; otherwise the flow matches
        // OpenWebviewWithOnFlag with different load and release calls.
        body["tutorial/skinshipProcess"] = GameDataHub.UserId;

        if (!isWebViewOpen) {
            isWebViewOpen = isToOnOff;
            var startPos = WEBVIEW_STR_POS;
            var endPos = WEBVIEW_END_POS;
            var title = TextCatalog.GetText(TextKeys.WebviewTitle, string.Empty);
            var prefabPath = AppStrings.WebviewCommonPrefabPath;
            showWebViewCallBack = OnWebviewClosed;
            // WebView
            SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(startPos, endPos, title, prefabPath, null, showWebViewCallBack);
            SingletonMonoBehaviour<WebviewManager>.Instance.ReloadPlainUrl(WebviewManager.CdnBaseUrl + AppStrings.LegalHtmlPath, body);
        }
        else {
            isWebViewOpen = !isWebViewOpen;
            SingletonMonoBehaviour<WebviewManager>.Instance.ReleaseWebview();
        }
    }

    /// <summary>
    /// 年齢確認
    /// </summary>
    /// <param name="callback"></param>
    public static void OpenAgeCheckWithCallback(System.Action callback = null) {

        // Same keep-if-null rule as BattleOpenShop, but this path uses the age popup whose
        // under-16 branch ends in voice_delete_ask.
        if (callback != null) {
            originalCB = callback;
        }

        ShowAgeCheckWithConfirm();
    }

    /// <summary>
    /// 年齢確認
    /// </summary>
    /// <param name="callback"></param>
    public static void OpenAgeCheckWithCallbackAlt(System.Action callback = null) {

        // Behaves the same as OpenAgeCheckWithCallback.
        if (callback != null) {
            originalCB = callback;
        }

        ShowAgeCheckWithConfirm();
    }

    /// <summary>
    /// リンク開く
    /// </summary>
    public static void OpenCardParamWebview() {
        var isToOnOff = true;
        ScreenManager.TouchGuardEnabled = false;

        Hashtable body = new Hashtable();
        // The user id is sent under "cardParam"; closing runs OnWebviewClosed like the other
        // legal-page openers.
        body["cardParam"] = GameDataHub.UserId;

        if (!isWebViewOpen) {
            isWebViewOpen = isToOnOff;
            var startPos = WEBVIEW_STR_POS;
            var endPos = WEBVIEW_END_POS;
            var title = TextCatalog.GetText(TextKeys.WebviewTitle, string.Empty);
            var prefabPath = AppStrings.WebviewCommonPrefabPath;
            showWebViewCallBack = OnWebviewClosed;
            SingletonMonoBehaviour<WebviewManager>.Instance.OpenPopupByPath(startPos, endPos, title, prefabPath, null, showWebViewCallBack);
            SingletonMonoBehaviour<WebviewManager>.Instance.ShowRawPage(WebviewManager.CdnBaseUrl + AppStrings.LegalHtmlPath, body);
        }
        else {
            isWebViewOpen = !isWebViewOpen;
            SingletonMonoBehaviour<WebviewManager>.Instance.KillWebview();
        }
    }

    /// <summary>
    /// リンク開く
    /// </summary>
    public static void OpenUserWebviewAlt() {
        ScreenManager.TouchGuardEnabled = false;

        Hashtable body = new Hashtable();
        body["userID"] = GameDataHub.UserId;

        if (!isWebViewOpen) {
            isWebViewOpen = !isWebViewOpen;
            // WebView
            var startPos = WEBVIEW_STR_POS;
            var endPos = WEBVIEW_END_POS;
            // Uses the settlement title and the ShikinHtmlPath page instead of the legal page.
            var title = TextCatalog.GetText(TextKeys.SettlementTitle, string.Empty);
            var prefabPath = AppStrings.WebviewCommonPrefabPath;
            // The close action is stored in showProductCallBack, not showWebViewCallBack, and
            // reopens the list with ShowPopupShopList.
            showProductCallBack = OnSettlementWebviewClosed;
            SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(startPos, endPos, title, prefabPath, null, showProductCallBack);
            SingletonMonoBehaviour<WebviewManager>.Instance.LoadRawUrl(WebviewManager.CdnBaseUrl + AppStrings.ShikinHtmlPath, body);
        }
        else {
            isWebViewOpen = !isWebViewOpen;
            SingletonMonoBehaviour<WebviewManager>.Instance.DestroyWebview();
        }
    }

    /// <summary>
    /// 年齢確認
    /// </summary>
    public static void OpenShopWithCallback(System.Action callback = null) {

        // Same keep-if-null rule and popup as OpenAgeCheckWithCallback.
        if (callback != null) {
            originalCB = callback;
        }

        ShowAgeCheckWithConfirm();
    }

    /// <summary>
    /// 年齢選択の表示
    /// </summary>
    public static void ClearCallbackAndShowAgeSelection() {
        // originalCB is cleared before the age selection popup, so its other action and a later
        // error confirm have nothing to return to.
        originalCB = null;

        ShowAgeSelection();
    }

    /// <summary>
    /// 年齢選択の表示
    /// </summary>
    public static void ResetAndShowAgeSelection() {
        // Same as ClearCallbackAndShowAgeSelection.
        originalCB = null;

        ShowAgeSelection();
    }

    /// <summary>
    /// 年齢選択の表示
    /// </summary>
    public static void ClearCallbackAndShowAgeSelectionAlt() {
        // Same as ClearCallbackAndShowAgeSelection.
        originalCB = null;

        ShowAgeSelection();
    }

    /// <summary>
    /// ショップ表示
    /// </summary>
    public static void ResetAndOpenShop() {
        // Same as OpenShop: clears the callback and starts from the first age popup.
        originalCB = null;

        ShowAgeCheck();
    }

    /// <summary>
    /// リンク開く
    /// </summary>
    public static void SpecifiedCommercialPopup() {
        // This opener switches the touch guard on.
        ScreenManager.TouchGuardEnabled = true;

        Hashtable body = new Hashtable();
        body["userID"] = GameDataHub.UserId;

        if (!isWebViewOpen) {
            isWebViewOpen = !isWebViewOpen;
            // WebView
            var startPos = WEBVIEW_STR_POS;
            var endPos = WEBVIEW_END_POS;
            var title = TextCatalog.GetText(TextKeys.WebviewTitle, string.Empty);
            var prefabPath = AppStrings.WebviewCommonPrefabPath;
            // The close action is an inline lambda that does the same as
            // OnCorrelationWebviewClosed: it inverts the flag and reopens the list if a response
            // is cached.
            showWebViewCallBack = () => {
                isWebViewOpen = !isWebViewOpen;
                if (shopBuyResult != null) {
                    ShowPopupShopList(shopBuyResult.Items, shopBuyResult.Entries);
                }
            };
            SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(startPos, endPos, title, prefabPath, null, showWebViewCallBack);
            SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(WebviewManager.CdnBaseUrl + AppStrings.LegalHtmlPath, body);
        }
        else {
            isWebViewOpen = !isWebViewOpen;
            SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
        }
    }

    /// <summary>
    /// ストーン内訳のポップアップ
    /// </summary>
    public static void StoneBreakDownPopup() {
        var title = TextCatalog.GetText(TextKeys.StoneBreakDownTitle, string.Empty);
        // The three counts are read from GameDataHub when the popup opens, so they show the values
        // held at that moment.
        var ownStonNum = GameDataHub.TotalCount;
        var exchangeStone = GameDataHub.Index;
        var breakDownStone = GameDataHub.Level;
        // Closing the breakdown returns to the list through ShowPopupShopList, but only if a shop
        // response has been cached.
        showShopStoneBreakDown = ReopenShopList;
        PopupManager.ShowPopupShopStoneBreakDown(title, ownStonNum, exchangeStone, breakDownStone, showShopStoneBreakDown);
    }

    /// <summary>
    /// ストーン内訳のポップアップ
    /// </summary>
    public static void ShowStoneBreakDownWithCount() {
        var title = TextCatalog.GetText(TextKeys.StoneBreakDownTitle, string.Empty);
        // Closing reopens the list from the cached response.
        var ownStonNum = GameDataHub.TotalCount;
        var exchangeStone = GameDataHub.Index;
        var breakDownStone = GameDataHub.Level;
        // Pairs the ShowPopupStoneBreakDown variant with a reopen through ShowShopList.
        showShopStoneBreakDown = ReopenShopListWithCount;
        PopupManager.ShowPopupStoneBreakDown(title, ownStonNum, exchangeStone, breakDownStone, showShopStoneBreakDown);
    }

    /// <summary>
    /// ストーン内訳のポップアップ
    /// </summary>
    public static void ShowStoneBreakDownWithAlt() {

        var title = TextCatalog.GetText(TextKeys.StoneBreakDownTitle, string.Empty);
        var ownStonNum = GameDataHub.TotalCount;
        var exchangeStone = GameDataHub.Index;
        var breakDownStone = GameDataHub.Level;
        // Pairs the ShowPopupShopStoneBreakDown2 variant with a reopen through ShowShopList.
        showShopStoneBreakDown = ReopenShopListAlt;
        // Closing reopens the list from the cached response.
        PopupManager.ShowPopupShopStoneBreakDown2(title, ownStonNum, exchangeStone, breakDownStone, showShopStoneBreakDown);
    }

    /// <summary>
    /// ストーン内訳のポップアップ
    /// </summary>
    public static void ShowStoneBreakDownWithCache() {
        var title = TextCatalog.GetText(TextKeys.StoneBreakDownTitle, string.Empty);
        var ownStonNum = GameDataHub.TotalCount;
        var exchangeStone = GameDataHub.Index;
        var breakDownStone = GameDataHub.Level;
        // Identical in effect to StoneBreakDownPopup.
        showShopStoneBreakDown = ReopenShopList;
        PopupManager.ShowPopupShopStoneBreakDown(title, ownStonNum, exchangeStone, breakDownStone, showShopStoneBreakDown);
    }

    /// <summary>
    /// ストーン内訳のポップアップ
    /// </summary>
    public static void ShowStoneBreakDownWithNewCount() {

        var msg1 = TextCatalog.GetText(TextKeys.StoneBreakDownTitle, string.Empty);
        var ownStonNum = GameDataHub.TotalCount;
        var exchangeStone = GameDataHub.Index;
        var breakDownStone = GameDataHub.Level;
        // Identical in effect to StoneBreakDownPopup; only the local name for the title differs.
        showShopStoneBreakDown = ReopenShopList;

        PopupManager.ShowPopupShopStoneBreakDown(msg1, ownStonNum, exchangeStone, breakDownStone, showShopStoneBreakDown);
    }

    /// <summary>
    /// 決済ポップアップ
    /// </summary>
    public static void OpenEventIdWebview() {
        var isToOnOff = true;
        ScreenManager.TouchGuardEnabled = false;

        Hashtable body = new Hashtable();
        // The user id is sent under "eventID" to the ShikinHtmlPath page, and the close action is
        // OnSettlementWebviewClosed.
        body["eventID"] = GameDataHub.UserId;

        if (!isWebViewOpen) {
            isWebViewOpen = isToOnOff;
            var startPos = WEBVIEW_STR_POS;
            var endPos = WEBVIEW_END_POS;
            var title = TextCatalog.GetText(TextKeys.SettlementTitle, string.Empty);
            var prefabPath = AppStrings.WebviewCommonPrefabPath;
            showProductCallBack = OnSettlementWebviewClosed;
            SingletonMonoBehaviour<WebviewManager>.Instance.OpenPopupByPath(startPos, endPos, title, prefabPath, null, showProductCallBack);
            SingletonMonoBehaviour<WebviewManager>.Instance.ReloadPlainUrl(WebviewManager.CdnBaseUrl + AppStrings.ShikinHtmlPath, body);
        }
        else {
            isWebViewOpen = !isWebViewOpen;
            SingletonMonoBehaviour<WebviewManager>.Instance.ReleaseWebview();
        }
    }

    /// <summary>
    /// 決済ポップアップ
    /// </summary>
    public static void SettlementPopup() {
        // Switches the touch guard on; otherwise it matches OpenUserWebviewAlt with different load
        // and delete calls.
        ScreenManager.TouchGuardEnabled = true;

        Hashtable body = new Hashtable();
        body["userID"] = GameDataHub.UserId;

        if (!isWebViewOpen) {
            // Setting the shared flag here also makes the other WEBVIEW openers take their close
            // branch until this page closes.
            isWebViewOpen = !isWebViewOpen;
            var startPos = WEBVIEW_STR_POS;
            var endPos = WEBVIEW_END_POS;
            var title = TextCatalog.GetText(TextKeys.SettlementTitle, string.Empty);
            var prefabPath = AppStrings.WebviewCommonPrefabPath;
            showProductCallBack = OnSettlementWebviewClosed;
            SingletonMonoBehaviour<WebviewManager>.Instance.CreatePopup(startPos, endPos, title, prefabPath, null, showProductCallBack);
            SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(WebviewManager.CdnBaseUrl + AppStrings.ShikinHtmlPath, body);
        }
        else {
            isWebViewOpen = !isWebViewOpen;
            // The close branch deletes the WEBVIEW after inverting the flag back to false.
            SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
        }
    }

    #endregion
}
