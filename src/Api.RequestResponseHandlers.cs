/*
 * Response handling for one request context: each Handle method counts down the loading indicator,
 * parses the server's JSON reply, copies header values into static Api state and may update the
 * user session. It then applies the payload and picks exactly one outcome: maintenance, a
 * flag-driven routine, an error popup or retry, or the success callback. The RetryIf methods are
 * the retry actions handed to the error coroutines. They re-read the shared Api.PendingPayload and
 * re-send the same Endpoint and Parameters, usually with RetryCount lowered by one, so repeated
 * failures end at the popup branch. The Begin methods return scene-transition enumerators for the
 * caller to run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通信クラス
/// </summary>
public partial class Api : SingletonMonoBehaviour<Api>
{
    /// <summary>リクエスト単位の状態とレスポンス処理</summary>
    private sealed partial class RequestContext
    {
        /// <summary>
        /// Follows the shared handler sequence. The error branch tests GetLastErrorCode() but
        /// passes Api.AssetVersion to the result coroutine, and retries through
        /// RetryOnBiteMarkMissing.
        /// </summary>
        internal void HandleMaxLevelResponse(WWW query) {
            // The loading counter is lowered before anything else, so every return path below,
            // including the parse-failure exit, has already balanced it once.
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }

            Dictionary<string, object> dic = null;
            // Any exception from the deserializer becomes null. A top-level JSON array or scalar
            // also yields null through the as cast, so both cases take the not-JSON exit.
            try {
                dic = MiniJSON.Json.Deserialize(query.text) as Dictionary<string, object>;
            } catch {
                dic = null;
            }

            // 受信データがJsonでない
            if (dic == null) {
                // The raw body is logged before the popup so the unparsable text is kept. Nothing
                // after this exit touches Api header state or the session.
                GameLogger.LogErrorMessage11(query.text);
                Owner.ShowDialogPopup(Api.GetQuestPrefix());
                Api.SetIsBusy(true);
                return;
            }

            // Header values are written into static Api state before any branching, so the
            // maintenance and error checks below read values from this response and not from an
            // earlier one.
            var reader = new ObjectReader(dic);
            Api.ApplyAssetVersion(reader.GetValue<uint>("maxLevel"));
            Api.StoreMasterVersion(reader.GetValue<uint>("nextRewardNecessaryPoint"));
            Api.LastSyncTime = reader.GetValue<DateTime>("option_menu_button_news");
            Api.UpdateServerRevision(reader.GetValue<uint>("option_sns_url_android_line"));
            Api.PendingPayload = reader.GetValue<object>("com_symbol_{0}");

            // The session block runs when either key is present. SendProfile is called once at the
            // end even if neither comparison found a change.
            if (reader.HasKey("price_value") || reader.HasKeyOrEmpty("receiveUserRewardFlg")) {
                ActivationHost session = GameDataHub.GetUserSession();
                // The static string.Equals compares two nulls as equal and does not throw on a
                // null session value, so a missing value only triggers the setter when the other
                // side differs.
                if (reader.HasKey("http://support.example/faq/") && !string.Equals(session.Locale, reader.GetValue<string>("result_lvup_get_num"))) {
                    session.SetLocaleCode(reader.GetValue<string>("Tutorial_Start_Message"));
                }
                if (reader.HasKeyOrEmpty("gacha_consume_confirm_popup_title") && !string.Equals(session.GetNotes(), reader.GetValue<string>("{0}月{1}日は存在しない日付です。"))) {
                    session.SetCountry(reader.GetValue<string>("userCardParamData"));
                }
                session.SendProfile(null);
            }

            // The payload is applied before the outcome is chosen, so the maintenance, flag and
            // success paths all see it already applied.
            if (Api.PendingPayload != null) {
                Api.HandleErrorResponse(Api.PendingPayload);
            }

            // The flag is read here but only consulted after the maintenance check, which takes
            // precedence over it.
            bool isRewardEmpty = reader.GetValue<uint>("battlemenu_ereainfo_reward") == 0u;

            // メンテ画面
            if (Api.MasterVersion != 0u && !IsRetry) {
                Owner.StartCoroutine(Owner.CreateObjectRoutine(Api.PendingPayload));
                Api.SetIsProcessing(true);
                return;
            }

            if (isRewardEmpty) {
                Owner.StartCoroutine(Owner.CreateDelayCoroutineHidden());
                Api.SetIsBusy(false);
                return;
            }

            // This handler shows the popup while RetryCount is still 1. For example, a count of 2
            // retries once, and the re-sent call arrives with 1 and stops at the popup. The other
            // handlers stop at 0 instead.
            if (Api.GetLastErrorCode() != 0u) {
                if (RetryCount <= 1) {
                    Owner.ShowTitlePopup(Api.GetQuestPrefix());
                    Api.SetIsBusy(false);
                } else {
                    // The retry action and ContinueRoutine are handed to the coroutine, which
                    // decides when, or whether, the action runs.
                    Owner.StartCoroutine(Owner.WaitForResultWithHandlerCoroutine(Api.AssetVersion, Api.PendingPayload, new Action(RetryOnBiteMarkMissing), ContinueRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.PendingPayload);
                Api.IsOfflineMode = false;
            }
        }

        /// <summary>
        /// Lowers the loading counter immediately but does not start the transition. The returned
        /// enumerator must be started by the caller, or the scene load never runs.
        /// </summary>
        internal IEnumerator BeginLoadWithLoading(string sceneName) {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }
            return Owner.RunSceneTransitionCoroutine(ShowLoading, sceneName);
        }

        /// <summary>
        /// Re-reads the shared Api.PendingPayload, so it acts on whatever the last handler stored
        /// there. When the value is nonzero it does nothing and the request ends without a re-send.
        /// </summary>
        internal void RetryIfStatusZero() {
            var reader = new ObjectReader(Api.PendingPayload);
            if (reader.GetValue<int>("https://www.google.co.jp/") == 0) {
                // RetryCount - 1 makes each re-send step toward the popup branch. For example, 2
                // becomes 1, then 0 stops retrying in a handler that checks for 0.
                Owner.ExecuteRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount - 1);
            }
        }

        /// <summary>
        /// Same contract as BeginAltLoad: the counter drops now, and the returned enumerator runs
        /// only when the caller starts it.
        /// </summary>
        internal IEnumerator BeginAltLoadWithLoading(string sceneName) {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }
            return Owner.WaitForLoadingWithCountCoroutine(ShowLoading, sceneName);
        }

        /// <summary>
        /// Same retry test as RetryIfStatusZero, but it re-sends through SendRequestInternal rather
        /// than ExecuteRequest.
        /// </summary>
        internal void RetryIfTroopSelectZero() {
            var reader = new ObjectReader(Api.PendingPayload);
            if (reader.GetValue<int>("battlemenu_troopselect_bp") == 0) {
                Owner.SendRequestInternal(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount - 1);
            }
        }

        /// <summary>
        /// Follows the shared handler sequence. The payload is passed to SetCachedUserData, while
        /// the null check, maintenance routine and OnSuccess still read Api.PendingPayload as it
        /// stands from earlier.
        /// </summary>
        internal void HandleCoopResponse(WWW query) {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }

            Dictionary<string, object> dic = null;
            try {
                dic = MiniJSON.Json.Deserialize(query.text) as Dictionary<string, object>;
            } catch {
                dic = null;
            }

            // 受信データがJsonでない
            if (dic == null) {
                GameLogger.LogErrorMessage10(query.text);
                Owner.ShowDialogPopup(Api.GetQuestPrefix());
                Api.SetIsProcessing(false);
                return;
            }

            var reader = new ObjectReader(dic);
            // AssetVersion is assigned directly here. Other handlers go through ApplyAssetVersion
            // instead.
            Api.AssetVersion = reader.GetValue<uint>("coop_title");
            Api.ApplyMasterVersion(reader.GetValue<uint>("option_menu_popuptitel"));
            Api.LastSyncTime = reader.GetValue<DateTime>("https://devstable-cdn.example");
            Api.StoreServerRevision(reader.GetValue<uint>("start_scenario_id"));
            Api.SetCachedUserData(reader.GetValue<object>("effect_param"));

            // The session update only runs when one of the two keys is present. PushProfile is
            // called once after both checks.
            if (reader.HasKeyOrEmpty("gacha_once_limit_popup_title") || reader.HasKeyOrEmpty("openType")) {
                ActivationHost session = GameDataHub.GetUserSession();
                if (reader.HasKeyOrEmpty("eventstory_title") && !string.Equals(session.GetLocale(), reader.GetValue<string>("mainstory_unlock_title"))) {
                    session.SetLocaleCode(reader.GetValue<string>("isWin"));
                }
                if (reader.HasKey("mstCardID") && !string.Equals(session.GetCountry(), reader.GetValue<string>("targetState"))) {
                    session.Notes = reader.GetValue<string>("000");
                }
                session.PushProfile(null);
            }

            // Api.PendingPayload is not assigned in this handler, so this check depends on the
            // value left by an earlier response.
            if (Api.PendingPayload != null) {
                Api.HandleSystemResponse(Api.PendingPayload);
            }

            bool isEffectEmpty = reader.GetValue<uint>("atkEff") == 0u;

            // メンテ画面
            if (Api.MasterVersion != 0u && !IsRetry) {
                Owner.StartCoroutine(Owner.CreateObjectRoutine(Api.PendingPayload));
                Api.SetIsLoading(false);
                return;
            }

            // When the value read above is 0, the idle routine runs and the error check is never
            // reached.
            if (isEffectEmpty) {
                Owner.StartCoroutine(Owner.CreateIdleRoutine());
                Api.IsOfflineMode = false;
                return;
            }

            // The error code is read twice, once to test and once to pass on. With RetryCount 1
            // the coroutine path runs, and the re-send carries 0, so a second failure shows the
            // title popup.
            if (Api.ReadLastErrorCode() != 0u) {
                if (RetryCount <= 0) {
                    Owner.ShowTitlePopup(Api.GetQuestPrefix());
                    Api.SetIsBusy(true);
                } else {
                    Owner.StartCoroutine(Owner.CreatePaymentRoutine(Api.ReadLastErrorCode(), Api.PendingPayload, new Action(RetryOnZeroCheck), ContinueRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.PendingPayload);
                Api.SetIsLoading(false);
            }
        }

        /// <summary>
        /// Unlike the other RetryIf methods, this re-sends only when the value equals 1. Any other
        /// value, including 0, ends the request.
        /// </summary>
        internal void RetryIfBossAppeared() {
            var reader = new ObjectReader(Api.PendingPayload);
            if (reader.GetValue<int>("eventRaid/bossAppear") == 1) {
                Owner.ExecuteRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount - 1);
            }
        }

        /// <summary>
        /// Follows the shared handler sequence. The error branch is keyed on Api.AssetVersion,
        /// while the coroutine receives ReadLastErrorCode(), and retries go through
        /// RetryIfQuestPending.
        /// </summary>
        internal void HandleFriendResponse(WWW query) {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }

            Dictionary<string, object> dic = null;
            try {
                dic = MiniJSON.Json.Deserialize(query.text) as Dictionary<string, object>;
            } catch {
                dic = null;
            }

            // 受信データがJsonでない
            if (dic == null) {
                GameLogger.LogErrorMessage05(query.text);
                Owner.ShowConfirmPopup(Api.ConnectFailedMessage);
                Api.SetIsBusy(true);
                return;
            }

            var reader = new ObjectReader(dic);
            Api.ApplyAssetVersion(reader.GetValue<uint>("targetUserId"));
            Api.StoreMasterVersion(reader.GetValue<uint>("_Color"));
            // Time and result code go through SetLastUpdateTime and SetResultCode here, unlike the
            // LastSyncTime assignments in the sibling handlers.
            Api.SetLastUpdateTime(reader.GetValue<DateTime>("com_display_friend"));
            Api.SetResultCode(reader.GetValue<uint>("card_nickname"));
            Api.PendingPayload = reader.GetValue<object>("movie/");

            if (reader.HasKeyOrEmpty("ON") || reader.HasKey("raid_item_value")) {
                ActivationHost session = GameDataHub.GetUserSession();
                if (reader.HasKey("file_name") && !string.Equals(session.GetLocale(), reader.GetValue<string>("00"))) {
                    session.AssignDescription(reader.GetValue<string>("Read"));
                }
                if (reader.HasKey("waveID") && !string.Equals(session.GetNotes(), reader.GetValue<string>("0.00"))) {
                    session.Notes = reader.GetValue<string>("#,0");
                }
                session.SendProfile(null);
            }

            if (Api.PendingPayload != null) {
                Api.ApplyUserData(Api.PendingPayload);
            }

            bool isListEmpty = reader.GetValue<uint>("skinship/breakawayCardList") == 0u;

            // メンテ画面
            if (Api.MasterVersion != 0u && !IsRetry) {
                Owner.StartCoroutine(Owner.ProcessResponseCoroutine(Api.PendingPayload));
                Api.IsOfflineMode = true;
                return;
            }

            if (isListEmpty) {
                Owner.StartCoroutine(Owner.CreateDelayCoroutine());
                Api.SetIsProcessing(false);
                return;
            }

            // A nonzero Api.AssetVersion, as left by the header call above, selects the error
            // path. With 0 the success callback runs.
            if (Api.AssetVersion != 0u) {
                if (RetryCount <= 0) {
                    Owner.ShowTitleReturnPopup(Api.ConnectFailedMessage);
                    Api.SetIsProcessing(true);
                } else {
                    // RetryIfQuestPending re-sends only when its payload value is 0, so a nonzero
                    // value ends the retry chain silently.
                    Owner.StartCoroutine(Owner.WaitForResultWithHandlerCoroutine(Api.ReadLastErrorCode(), Api.PendingPayload, new Action(RetryIfQuestPending), ContinueRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.PendingPayload);
                Api.SetIsProcessing(false);
            }
        }

        /// <summary>
        /// The re-send passes RetryCount lowered by one, so this path counts down toward the
        /// popup branch.
        /// </summary>
        internal void RetryIfQuestPending() {
            // Reads the shared payload, so it must run after a handler has stored the response
            // that triggered the retry.
            var reader = new ObjectReader(Api.PendingPayload);
            if (reader.GetValue<int>("quest/") == 0) {
                Owner.ExecuteRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount - 1);
            }
        }

        /// <summary>
        /// Header fields map directly onto Api: code to AssetVersion, maintenance to MasterVersion,
        /// serverTime to LastSyncTime, masterVersion to ResultCode and result to PendingPayload.
        /// Every exit of this handler sets IsOfflineMode to false.
        /// </summary>
        internal void HandleVersionResponse(WWW query) {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }

            Dictionary<string, object> dic = null;
            try {
                dic = MiniJSON.Json.Deserialize(query.text) as Dictionary<string, object>;
            } catch {
                dic = null;
            }

            // 受信データがJsonでない
            if (dic == null) {
                GameLogger.LogErrorMessage13(query.text);
                Owner.ShowTitleReturnPopup(Api.ConnectFailedMessage);
                Api.IsOfflineMode = false;
                return;
            }

            var reader = new ObjectReader(dic);
            // AssetVersion holds the response code here, which is why the error branch below tests
            // AssetVersion rather than a separate error-code accessor.
            Api.AssetVersion = reader.GetValue<uint>("code");
            Api.MasterVersion = reader.GetValue<uint>("maintenance");
            Api.LastSyncTime = reader.GetValue<DateTime>("serverTime");
            Api.ResultCode = reader.GetValue<uint>("masterVersion");
            Api.PendingPayload = reader.GetValue<object>("result");

            // トークンの更新
            if (reader.HasKey("appIdToken") || reader.HasKey("appAccessToken")) {
                ActivationHost session = GameDataHub.GetUserSession();
                if (reader.HasKey("appIdToken") && !string.Equals(session.Locale, reader.GetValue<string>("appIdToken"))) {
                    session.Locale = reader.GetValue<string>("appIdToken");
                }
                if (reader.HasKey("appAccessToken") && !string.Equals(session.Notes, reader.GetValue<string>("appAccessToken"))) {
                    session.Notes = reader.GetValue<string>("appAccessToken");
                }
                session.PushProfile(null);
            }

            if (Api.PendingPayload != null) {
                Api.ApplyUserData(Api.PendingPayload);
            }

            // Only an exact 1 triggers the download path. For example, 0 or 2 both fall through to
            // the error check.
            bool isDownload = reader.GetValue<uint>("downloadFlg") == 1u;

            // メンテ画面
            if (Api.MasterVersion != 0u && !IsRetry) {
                // Maintenance takes precedence over the download flag, so a response carrying both
                // shows the maintenance routine and never starts the download.
                Owner.StartCoroutine(Owner.CreateHiddenObjectRoutine(Api.PendingPayload));
                Api.IsOfflineMode = false;
                return;
            }

            // リソースダウンロード
            if (isDownload) {
                Owner.StartCoroutine(Owner.CreateDelayCoroutineHidden());
                Api.IsOfflineMode = false;
                return;
            }

            // エラーコード
            if (Api.AssetVersion != 0u) {
                // When RetryCount reaches 0, the title-return popup replaces another attempt. A
                // count of 1 allows one more re-send through RetryOnFlag.
                if (RetryCount <= 0) {
                    Owner.ShowTitleReturnPopup(Api.ConnectFailedMessage);
                    Api.IsOfflineMode = false;
                } else {
                    Owner.StartCoroutine(Owner.WaitForResultWithHandlerCoroutine(Api.AssetVersion, Api.PendingPayload, new Action(RetryOnFlag), ContinueRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.PendingPayload);
                Api.IsOfflineMode = false;
            }
        }

        /// <summary>
        /// Follows the shared handler sequence. The code is stored with SetLastErrorCode, tested
        /// through ReadLastErrorCode() and passed on through GetLastErrorCodeRaw(). The payload
        /// goes to SetCachedUserData, and ApplyMasterData receives Api.PendingPayload.
        /// </summary>
        internal void HandleActivityResponse(WWW query) {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }

            Dictionary<string, object> dic = null;
            try {
                dic = MiniJSON.Json.Deserialize(query.text) as Dictionary<string, object>;
            } catch {
                dic = null;
            }

            // 受信データがJsonでない
            if (dic == null) {
                GameLogger.LogErrorMessage09(query.text);
                Owner.ShowTitleReturnPopup(Api.ConnectFailedMessage);
                Api.SetIsBusy(true);
                return;
            }

            var reader = new ObjectReader(dic);
            Api.SetLastErrorCode(reader.GetValue<uint>("currentActivity"));
            Api.ApplyMasterVersion(reader.GetValue<uint>("userID"));
            Api.StoreLastSyncTime(reader.GetValue<DateTime>("spFullMessage"));
            Api.ResultCode = reader.GetValue<uint>("00");
            Api.SetCachedUserData(reader.GetValue<object>("/webview/tos/legal.html"));

            if (reader.HasKey("0000000") || reader.HasKeyOrEmpty("gch_btn_tab_{0}")) {
                ActivationHost session = GameDataHub.GetUserSession();
                if (reader.HasKeyOrEmpty("%") && !string.Equals(session.GetLocale(), reader.GetValue<string>("mstEventStoryID"))) {
                    session.Locale = reader.GetValue<string>("voiceDownloadData");
                }
                if (reader.HasKey("option_gameoption_button_highfast") && !string.Equals(session.Notes, reader.GetValue<string>("item_description"))) {
                    session.SetCountry(reader.GetValue<string>("scriptName"));
                }
                session.SendProfile(null);
            }

            if (Api.PendingPayload != null) {
                Api.ApplyMasterData(Api.PendingPayload);
            }

            // Only the exact value 1 counts as skip. Any other value continues to the error check.
            bool isSkip = reader.GetValue<uint>("battle_skip_button") == 1u;

            // メンテ画面
            if (Api.MasterVersion != 0u && !IsRetry) {
                Owner.StartCoroutine(Owner.CreateObjectRetryRoutine(Api.PendingPayload));
                Api.SetIsLoading(false);
                return;
            }

            if (isSkip) {
                Owner.StartCoroutine(Owner.CreateDelayCoroutine());
                Api.SetIsProcessing(true);
                return;
            }

            // With RetryCount at 0 the dialog popup ends the request. Otherwise the payment retry
            // coroutine is given RetryOnUnionMatch as the retry action.
            if (Api.ReadLastErrorCode() != 0u) {
                if (RetryCount <= 0) {
                    Owner.ShowDialogPopup(Api.ConnectFailedMessage);
                    Api.SetIsLoading(false);
                } else {
                    Owner.StartCoroutine(Owner.CreatePaymentRetryRoutine(Api.GetLastErrorCodeRaw(), Api.PendingPayload, new Action(RetryOnUnionMatch), ContinueRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.PendingPayload);
                Api.SetIsProcessing(true);
            }
        }

        /// <summary>
        /// Same behavior as BeginLoadWithLoading: the counter is lowered at call time, and the
        /// enumerator must be started by the caller.
        /// </summary>
        internal IEnumerator BeginLoad(string sceneName) {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }
            return Owner.RunSceneTransitionCoroutine(ShowLoading, sceneName);
        }

        /// <summary>
        /// Follows the shared handler sequence. MasterVersion is assigned directly, so the
        /// maintenance test reads exactly the value parsed here. Errors go to
        /// ProcessResultCoroutine with RetryOnBiteMarkMissing.
        /// </summary>
        internal void HandleUnionResponse2(WWW query) {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }

            Dictionary<string, object> dic = null;
            try {
                dic = MiniJSON.Json.Deserialize(query.text) as Dictionary<string, object>;
            } catch {
                dic = null;
            }

            // 受信データがJsonでない
            if (dic == null) {
                GameLogger.LogErrorMessage12(query.text);
                Owner.ShowTitlePopup(Api.GetQuestPrefix());
                Api.SetIsProcessing(false);
                return;
            }

            var reader = new ObjectReader(dic);
            Api.ApplyAssetVersion(reader.GetValue<uint>("start_scenario_id"));
            Api.MasterVersion = reader.GetValue<uint>("unionDisplayIndex");
            Api.ApplyLastSyncTime(reader.GetValue<DateTime>("option_news_title"));
            Api.UpdateServerRevision(reader.GetValue<uint>("000"));
            Api.SetCachedUserData(reader.GetValue<object>("com.unity3d.player.UnityPlayer"));

            // Description and notes are compared and updated independently. SendProfile runs once
            // when either trigger key exists.
            if (reader.HasKey("userName") || reader.HasKeyOrEmpty("gachaResultList")) {
                ActivationHost session = GameDataHub.GetUserSession();
                if (reader.HasKeyOrEmpty("masterVersion") && !string.Equals(session.GetDescription(), reader.GetValue<string>("unitedit_deck_empty_text"))) {
                    session.SetLocaleFromSync(reader.GetValue<string>("[{0}][{1}]"));
                }
                if (reader.HasKeyOrEmpty("option_gameoption_section_sound") && !string.Equals(session.GetNotes(), reader.GetValue<string>("000"))) {
                    session.SetNotes(reader.GetValue<string>("#,0"));
                }
                session.SendProfile(null);
            }

            if (Api.PendingPayload != null) {
                Api.ApplyUserDataResponse(Api.PendingPayload);
            }

            bool isEventEmpty = reader.GetValue<uint>("mstEventID") == 0u;

            // メンテ画面
            if (Api.MasterVersion != 0u && !IsRetry) {
                Owner.StartCoroutine(Owner.CreateObjectRoutine(Api.PendingPayload));
                Api.SetIsBusy(false);
                return;
            }

            // A zero value starts the hidden delay coroutine and sets the processing flag,
            // skipping error handling entirely.
            if (isEventEmpty) {
                Owner.StartCoroutine(Owner.CreateDelayCoroutineHidden());
                Api.SetIsProcessing(true);
                return;
            }

            if (Api.GetLastErrorCode() != 0u) {
                // Here the popup appears at RetryCount 0, so a count of 1 still allows one
                // coroutine-driven retry.
                if (RetryCount <= 0) {
                    Owner.ShowTitlePopup(Api.GetQuestPrefix());
                    Api.SetIsBusy(true);
                } else {
                    Owner.StartCoroutine(Owner.ProcessResultCoroutine(Api.GetLastErrorCode(), Api.PendingPayload, new Action(RetryOnBiteMarkMissing), ContinueRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.PendingPayload);
                Api.SetIsProcessing(true);
            }
        }

        /// <summary>
        /// The re-send passes RetryCount unchanged, so unlike the sibling RetryIf methods this path
        /// does not count down toward the popup branch.
        /// </summary>
        internal void RetryIfEndTimeZero() {
            var reader = new ObjectReader(Api.PendingPayload);
            if (reader.GetValue<int>("end_time") == 0) {
                Owner.ExecuteCharaMiniRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount);
            }
        }

        /// <summary>
        /// Lowers the loading counter now and returns the wait coroutine unstarted. Starting it is
        /// the caller's responsibility.
        /// </summary>
        internal IEnumerator BeginAltLoad(string sceneName) {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }
            return Owner.WaitForLoadingWithCountCoroutine(ShowLoading, sceneName);
        }

        /// <summary>
        /// Follows the shared handler sequence. Every exit sets either the processing, loading or
        /// offline flag, and errors are retried through RetryOnResponseType.
        /// </summary>
        internal void HandleDeckResponse(WWW query) {
            if (ShowLoading) {
                ScreenManager.LoadingSubCount();
            }

            Dictionary<string, object> dic = null;
            try {
                dic = MiniJSON.Json.Deserialize(query.text) as Dictionary<string, object>;
            } catch {
                dic = null;
            }

            // 受信データがJsonでない
            if (dic == null) {
                GameLogger.LogErrorMessage11(query.text);
                Owner.ShowTitlePopup(Api.ConnectFailedMessage);
                Api.SetIsProcessing(true);
                return;
            }

            var reader = new ObjectReader(dic);
            Api.ApplyAssetVersion(reader.GetValue<uint>("deckData"));
            Api.ApplyMasterVersion(reader.GetValue<uint>("up"));
            Api.SetLastUpdateTime(reader.GetValue<DateTime>("通信に失敗しました\nタイトルに戻ります。"));
            Api.StoreServerRevision(reader.GetValue<uint>("common_filter"));
            // The payload is passed to SetCachedUserData. ApplyMasterData and the callbacks below
            // read Api.PendingPayload, not this value directly.
            Api.SetCachedUserData(reader.GetValue<object>("type"));

            if (reader.HasKey("afterMaxBp") || reader.HasKey("annihilationType")) {
                ActivationHost session = GameDataHub.GetUserSession();
                // The comparison is against the session locale, but the update goes to the
                // description, so an unchanged locale skips the description write.
                if (reader.HasKey("start_time") && !string.Equals(session.GetLocale(), reader.GetValue<string>("title"))) {
                    session.SetDescription(reader.GetValue<string>("popupData"));
                }
                if (reader.HasKeyOrEmpty("back_data") && !string.Equals(session.GetNotes(), reader.GetValue<string>("menu_com_title_pvpconfirmation"))) {
                    session.SetNotes(reader.GetValue<string>("tips_desc"));
                }
                session.SendProfile(null);
            }

            if (Api.PendingPayload != null) {
                Api.ApplyMasterData(Api.PendingPayload);
            }

            bool isBonusEmpty = reader.GetValue<uint>("normalLoginBonusDataList") == 0u;

            // メンテ画面
            if (Api.MasterVersion != 0u && !IsRetry) {
                Owner.StartCoroutine(Owner.CreateHiddenObjectRoutine(Api.PendingPayload));
                Api.SetIsLoading(false);
                return;
            }

            // A zero count starts the delay coroutine and sets offline mode, bypassing both the
            // error and success paths.
            if (isBonusEmpty) {
                Owner.StartCoroutine(Owner.CreateDelayCoroutine());
                Api.IsOfflineMode = true;
                return;
            }

            // The raw error code is tested and passed on unchanged. At RetryCount 0 the confirm
            // popup ends the request, and IsOfflineMode becomes true on that path as well.
            if (Api.GetLastErrorCodeRaw() != 0u) {
                if (RetryCount <= 0) {
                    Owner.ShowConfirmPopup(Api.ConnectFailedMessage);
                    Api.IsOfflineMode = true;
                } else {
                    Owner.StartCoroutine(Owner.CreatePaymentRetryRoutine(Api.GetLastErrorCodeRaw(), Api.PendingPayload, new Action(RetryOnResponseType), ContinueRoutine));
                }
            } else if (OnSuccess != null) {
                OnSuccess(Api.PendingPayload);
                Api.IsOfflineMode = true;
            }
        }
    }
}
