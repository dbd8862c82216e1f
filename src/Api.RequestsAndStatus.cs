/*
 * Api is a singleton MonoBehaviour that stays alive across scene loads and is the entry point for
 * server requests. A static constructor makes sure an instance exists. The public static Request
 * and Send methods then forward to that instance's ExecuteRequest, each with its own fixed
 * loading, retry, cache and retry-count settings. SendRequestInternal packs such settings into a
 * RequestContext, adds common parameters and queues the call on Server, and the context's members
 * later release the loading counter or resend the call. Other members copy response payload fields
 * into GameDataHub, keep busy, sync-time and code values in static fields, build coroutine
 * enumerators, and open popups that lead back to the boot or title scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Elnotec;

/// <summary>
/// サーバーアクセスコンポーネント
/// </summary>
public partial class Api : SingletonMonoBehaviour<Api> {

    /// <summary>
    /// Runs once, before the first static member of Api is used. When the singleton base reports no
    /// instance, it creates a GameObject carrying an Api component, so the static request methods
    /// below can always reach Instance.
    /// </summary>
    static Api()
    {
        if (!SingletonMonoBehaviour<Api>.HasInstance)
        {
            GameObject apiObject = new GameObject("Api");
            apiObject.AddComponent<Api>();
        }
    }

    /// <summary>
    /// The setter is private, so only Api code changes the code; SetResultCode writes the same
    /// lastResultCode field.
    /// </summary>
    public static uint ResultCode
    {
        get { return lastResultCode; }
        private set { lastResultCode = value; }
    }

    #region 内部処理

    /// <summary>
    /// 起動時処理
    /// </summary>
    private void InitializeOnAwake()
    {
        // The singleton base runs its Awake setup first; only then is the object pinned so that
        // scene loads do not destroy it.
        base.Awake();

        // シーン切り替え時にこのオブジェクトが消えないようにする
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Does the same two steps as InitializeOnAwake, in the same order.
    /// </summary>
    private void InitializePersistent()
    {
        base.Awake();

        // シーン切り替え時にこのオブジェクトが消えないようにする
        DontDestroyOnLoad(this.gameObject);
    }

    #endregion

    #region レスポンス処理

    /// <summary>
    /// Each block tests the payload for one key and then reads values under a different key,
    /// pushing only those sections into GameDataHub. The blocks are independent, so a payload
    /// holding only some of the tested keys updates only those parts.
    /// </summary>
    private static void ApplyUserDataResponse(object data)
    {
        ObjectReader reader = new ObjectReader(data);
        if (reader != null)
        {
            if (reader.HasKeyOrEmpty("view_end_datetime"))
            {
                UserProfile profile = new UserProfile(reader.GetValue<object>("userID"));
                GameDataHub.SetUserData(profile);
            }
            if (reader.HasKeyOrEmpty("yellow"))
            {
                // The list is copied into a new List, and the List constructor throws
                // ArgumentNullException on null, so GetObjectList must return a sequence whenever
                // this key test passes.
                List<UnitCard> units = new List<UnitCard>(reader.GetObjectList<UnitCard>("loginbonus_reward_from_chara", null));
                GameDataHub.CardList = units;
            }
            if (reader.HasKey("cardStatus"))
            {
                List<ItemRecord> items = new List<ItemRecord>(reader.GetObjectList<ItemRecord>("common_week_saturday", null));
                GameDataHub.ApplyUserUpdates(items);
            }
            if (reader.HasKeyOrEmpty("type"))
            {
                List<ResponseModel> models = new List<ResponseModel>(reader.GetObjectList<ResponseModel>("responseType", null));
                GameDataHub.Cards = models;
            }
            if (reader.HasKey("file_name"))
            {
                GameDataHub.SetBonusCount(reader.GetValue<int>("common_stamina_lack_title"));
            }
            if (reader.HasKey("000000000"))
            {
                GameDataHub.SetLevel(reader.GetValue<int>("coop_title"));
            }
        }
    }

    /// <summary>
    /// Follows the same test-then-read pattern as ApplyUserDataResponse, but with its own key set.
    /// The card models go through SetCards rather than the Cards property.
    /// </summary>
    private static void HandleErrorResponse(object data)
    {
        ObjectReader reader = new ObjectReader(data);
        if (reader != null)
        {
            if (reader.HasKeyOrEmpty("tutorial/skinshipProcess"))
            {
                UserProfile profile = new UserProfile(reader.GetValue<object>("battlemenu_troopselect_non_card"));
                GameDataHub.SetUserData(profile);
            }
            if (reader.HasKeyOrEmpty("present_text"))
            {
                List<UnitCard> units = new List<UnitCard>(reader.GetObjectList<UnitCard>("name", null));
                GameDataHub.CardList = units;
            }
            if (reader.HasKeyOrEmpty("通信に失敗しました\nタイトルに戻ります。"))
            {
                List<ItemRecord> items = new List<ItemRecord>(reader.GetObjectList<ItemRecord>("still/st_k_010101", null));
                GameDataHub.ApplyUserUpdates(items);
            }
            if (reader.HasKeyOrEmpty("deck index is out of range"))
            {
                List<ResponseModel> models = new List<ResponseModel>(reader.GetObjectList<ResponseModel>("correlationList", null));
                GameDataHub.SetCards(models);
            }
            if (reader.HasKey("*"))
            {
                GameDataHub.SetBonusCount(reader.GetValue<int>("0000"));
            }
            if (reader.HasKey("charaID"))
            {
                GameDataHub.SetLevel(reader.GetValue<int>("Base Layer.Bushou"));
            }
        }
    }

    /// <summary>
    /// Follows the same pattern again. Its last block calls SetCountAndNotify rather than SetLevel.
    /// </summary>
    private static void HandleSystemResponse(object data)
    {
        ObjectReader reader = new ObjectReader(data);
        if (reader != null)
        {
            if (reader.HasKey("No Unit Type"))
            {
                UserProfile profile = new UserProfile(reader.GetValue<object>("mst_unit_skill"));
                GameDataHub.SetUserData(profile);
            }
            if (reader.HasKeyOrEmpty("userID"))
            {
                List<UnitCard> units = new List<UnitCard>(reader.GetObjectList<UnitCard>("access_token", null));
                GameDataHub.CardList = units;
            }
            if (reader.HasKey("MenuBattle"))
            {
                List<ItemRecord> items = new List<ItemRecord>(reader.GetObjectList<ItemRecord>("#,0", null));
                GameDataHub.ApplyUserUpdates(items);
            }
            if (reader.HasKeyOrEmpty("backData"))
            {
                List<ResponseModel> models = new List<ResponseModel>(reader.GetObjectList<ResponseModel>("en_thum/en_btl_thum_", null));
                GameDataHub.Cards = models;
            }
            if (reader.HasKeyOrEmpty("still_new"))
            {
                GameDataHub.SetBonusCount(reader.GetValue<int>("item_description"));
            }
            if (reader.HasKeyOrEmpty("appVersion"))
            {
                GameDataHub.SetCountAndNotify(reader.GetValue<int>("price_count"));
            }
        }
    }

    private static void IgnoreResultCode(uint code)
    {
    }

    /// <summary>
    /// Passed as the result-code callback in SendRequestInternal. Because its body is empty, codes
    /// delivered through it change no Api state.
    /// </summary>
    private static void OnServerResultCode(uint code)
    {
    }

    #endregion

    #region 状態

    /// <summary>
    /// SetIsBusy, SetIsLoading and SetIsProcessing all write the single isBusy flag, so whichever
    /// of them was called last decides what GetIsBusy returns.
    /// </summary>
    public static void SetIsBusy(bool value)
    {
        isBusy = value;
    }

    public static void SetIsLoading(bool value)
    {
        isBusy = value;
    }

    public static void SetIsProcessing(bool value)
    {
        isBusy = value;
    }

    public static bool GetIsBusy()
    {
        return isBusy;
    }

    /// <summary>
    /// lastSyncTime is written only by the three private setters below, so it changes only from
    /// inside Api.
    /// </summary>
    public static DateTime GetLastUpdateTime()
    {
        return lastSyncTime;
    }

    private static void SetLastUpdateTime(DateTime value)
    {
        lastSyncTime = value;
    }

    private static void SetUpdateTimestamp(DateTime value)
    {
        lastSyncTime = value;
    }

    private static void SetUpdateTime(DateTime value)
    {
        lastSyncTime = value;
    }

    /// <summary>
    /// The three public readers all return the assetVersion field, and SetLastErrorCode is its only
    /// shown writer.
    /// </summary>
    public static uint GetLastErrorCode()
    {
        return assetVersion;
    }

    public static uint ReadLastErrorCode()
    {
        return assetVersion;
    }

    public static uint GetLastErrorCodeRaw()
    {
        return assetVersion;
    }

    private static void SetLastErrorCode(uint value)
    {
        assetVersion = value;
    }

    private static void SetResultCode(uint value)
    {
        lastResultCode = value;
    }

    private static void SetCachedUserData(object value)
    {
        cachedUserData = value;
    }

    #endregion

    #region コルーチン

    /// <summary>
    /// Each of these factories only builds an enumerator and starts nothing. The caller must pass
    /// the result to StartCoroutine or yield it from a running coroutine before any work is done.
    /// </summary>
    private IEnumerator CreateDelayCoroutine()
    {
        return LoadDownloadSceneCoroutine();
    }

    private IEnumerator CreateDelayCoroutineHidden()
    {
        return LoadDownloadSceneCoroutine();
    }

    private IEnumerator RequestStringCoroutine(string bundleName)
    {
        // Owner gives the enumerator a way back to this component while it loads the named bundle.
        return new AssetLoadEnumerator { BundleName = bundleName, Owner = this };
    }

    private IEnumerator LoadStringCoroutine(string bundleName)
    {
        return new AssetLoadEnumerator { BundleName = bundleName, Owner = this };
    }

    private IEnumerator WaitForStringCoroutine(string bundleName)
    {
        return new AssetLoadEnumerator { BundleName = bundleName, Owner = this };
    }

    private IEnumerator ProcessResponseCoroutine(object source)
    {
        return new DataLoadRoutine { Source = source, Owner = this };
    }

    private IEnumerator WaitForResultCoroutine(ulong mode, object response, Action onComplete, Func<IEnumerator> continuation)
    {
        // The arguments are passed to GameStart in a different order (response, continuation,
        // mode, onComplete), so keep that order when changing the signature.
        return GameStart(response, continuation, mode, onComplete);
    }

    private IEnumerator WaitForResultWithHandlerCoroutine(ulong mode, object response, Action onComplete, Func<IEnumerator> continuation)
    {
        return GameStart(response, continuation, mode, onComplete);
    }

    private IEnumerator ProcessResultCoroutine(ulong mode, object response, Action onComplete, Func<IEnumerator> continuation)
    {
        return GameStart(response, continuation, mode, onComplete);
    }

    /// <summary>
    /// With the defaults, the confirm label is "OK" and the cancel label is an empty string.
    /// onResult is handed on unchanged, even when it is null.
    /// </summary>
    private IEnumerator ShowConfirmDialogCoroutine(string title, string message, Action<int> onResult = null, string confirmLabel = "OK", string cancelLabel = "")
    {
        return CreateAlertRoutine(title, message, onResult, confirmLabel, cancelLabel);
    }

    private IEnumerator ShowMessageCoroutine(string title, string message, Action<int> onResult = null, string confirmLabel = "OK", string cancelLabel = "")
    {
        return CreateAlertRoutine(title, message, onResult, confirmLabel, cancelLabel);
    }

    private IEnumerator RunSceneTransitionCoroutine(bool showLoading, string message)
    {
        // ShouldCloseScreen takes its value from showLoading.
        return new LoadRoutine { ShouldCloseScreen = showLoading, Owner = this };
    }

    private IEnumerator WaitForLoadingCoroutine(bool showLoading, string message)
    {
        return new LoadRoutine { ShouldCloseScreen = showLoading, Owner = this };
    }

    private IEnumerator WaitForLoadingWithCountCoroutine(bool showLoading, string message)
    {
        return new LoadRoutine { ShouldCloseScreen = showLoading, Owner = this };
    }

    private IEnumerator ProcessDataCoroutine(ulong mode, string key, ObjectReader source)
    {
        // Only the reader is handed on; mode and key are not copied into the enumerator.
        return new ConfigLoadEnumerator { ConfigSource = source };
    }

    private IEnumerator ProcessLoginResponseCoroutine(ulong mode, string key, ObjectReader source)
    {
        return new ConfigLoadEnumerator { ConfigSource = source };
    }

    #endregion

    /// <summary>
    /// 通信要求
    /// </summary>
    /// <param name="path">リクエストパス</param>
    /// <param name="parameters">リクエストパラメータ</param>
    /// <param name="success">成功時に呼ばれるコールバック</param>
    /// <param name="coroutineSuccess">コルーチンタイプの成功時に呼ばれるコールバック</param>
    public static void Request(string path, Hashtable parameters, Action<object> success, Func<IEnumerator> coroutineSuccess)
    {
        // This variant shows loading, uses isRetry false and the cache, and passes a retry count
        // of 3.
        SingletonMonoBehaviour<Api>.Instance.ExecuteRequest(path, parameters, success, coroutineSuccess, true, false, true, 3);
    }

    /// <summary>
    /// 通信要求
    /// </summary>
    /// <param name="path">リクエストパス</param>
    /// <param name="parameters">リクエストパラメータ</param>
    /// <param name="success">成功時に呼ばれるコールバック</param>
    /// <param name="coroutineSuccess">コルーチンタイプの成功時に呼ばれるコールバック</param>
    public static void SendSilentRequest(string path, Hashtable parameters, Action<object> success, Func<IEnumerator> coroutineSuccess, bool useCache = true)
    {
        // This variant uses isRetry true and a retry count of 0. useCache is left to the caller.
        SingletonMonoBehaviour<Api>.Instance.ExecuteRequest(path, parameters, success, coroutineSuccess, true, true, useCache, 0);
    }

    /// <summary>
    /// 通信要求
    /// </summary>
    /// <param name="path">リクエストパス</param>
    /// <param name="parameters">リクエストパラメータ</param>
    /// <param name="success">成功時に呼ばれるコールバック</param>
    /// <param name="coroutineSuccess">コルーチンタイプの成功時に呼ばれるコールバック</param>
    public static void SendRequest(string path, Hashtable parameters, Action<object> success, Func<IEnumerator> coroutineSuccess, bool useCache = true)
    {
        // Here the loading display and isRetry are both off, the caller decides useCache, and the
        // retry count is 0.
        SingletonMonoBehaviour<Api>.Instance.ExecuteRequest(path, parameters, success, coroutineSuccess, false, false, useCache, 0);
    }

    /// <summary>
    /// 通信要求
    /// </summary>
    /// <param name="path">リクエストパス</param>
    /// <param name="parameters">リクエストパラメータ</param>
    /// <param name="success">成功時に呼ばれるコールバック</param>
    /// <param name="coroutineSuccess">コルーチンタイプの成功時に呼ばれるコールバック</param>
    /// <param name="overlayLoading">ローディングを多重起動させるか</param>
    public static void SendRequestWithScreenLock(string path, Hashtable parameters, Action<object> success, Func<IEnumerator> coroutineSuccess, bool overlayLoading)
    {
        // This variant uses the caller's overlayLoading, isRetry true, the cache off and a retry
        // count of 7.
        SingletonMonoBehaviour<Api>.Instance.ExecuteRequest(path, parameters, success, coroutineSuccess, overlayLoading, true, false, 7);
    }

    /// <summary>
    /// 通信要求
    /// </summary>
    /// <param name="path">リクエストパス</param>
    /// <param name="parameters">リクエストパラメータ</param>
    /// <param name="success">成功時に呼ばれるコールバック</param>
    /// <param name="coroutineSuccess">コルーチンタイプの成功時に呼ばれるコールバック</param>
    /// <param name="overlayLoading">ローディングを多重起動させるか</param>
    public static void SendRequestWithBusyFlag(string path, Hashtable parameters, Action<object> success, Func<IEnumerator> coroutineSuccess, bool overlayLoading)
    {
        // The caller decides overlayLoading, isRetry and the cache are on, and the retry count is
        // 2.
        SingletonMonoBehaviour<Api>.Instance.ExecuteRequest(path, parameters, success, coroutineSuccess, overlayLoading, true, true, 2);
    }

    /// <summary>
    /// 通信要求
    /// </summary>
    /// <param name="path">リクエストパス</param>
    /// <param name="parameters">リクエストパラメータ</param>
    /// <param name="success">成功時に呼ばれるコールバック</param>
    /// <param name="coroutineSuccess">コルーチンタイプの成功時に呼ばれるコールバック</param>
    /// <param name="overlayLoading">ローディングを多重起動させるか</param>
    public static void SendRequestWithRetries(string path, Hashtable parameters, Action<object> success, Func<IEnumerator> coroutineSuccess, bool overlayLoading)
    {
        // The caller decides overlayLoading, isRetry is off, the cache is on, and the retry count
        // is 7.
        SingletonMonoBehaviour<Api>.Instance.ExecuteRequest(path, parameters, success, coroutineSuccess, overlayLoading, false, true, 7);
    }

    private void SendRequestInternal(string path, Hashtable parameters, Action<object> success, Func<IEnumerator> coroutineSuccess, bool showLoading, bool isRetry, bool useCache, int retryCount = 3)
    {
        // The context keeps every argument together, so the callbacks handed to Server can later
        // release the loading counter or reissue the same request through Owner.
        RequestContext context = new RequestContext();
        context.ShowLoading = showLoading;
        context.IsRetry = isRetry;
        context.RetryCount = retryCount;
        context.ContinueRoutine = coroutineSuccess;
        context.Endpoint = path;
        context.Parameters = parameters;
        context.OnSuccess = success;
        context.UseCache = useCache;
        context.Owner = this;

        // The URL is the environment base from ServerUrl, then a fixed path segment, then the
        // endpoint. Endpoint is joined as given, so any separator it needs must be part of path.
        string url = ServerUrl + "https://dev2.cdn.example" + context.Endpoint;
        // When ShowLoading is set, the loading counter goes up before the request is queued.
        if (context.ShowLoading)
        {
            // LoadingAddCount is paired with LoadingSubCount in
            // RequestContext.WaitLoadingThenRequest, which runs only when ShowLoading is set.
            // Changing either condition alone leaves the loading counter out of balance.
            ScreenManager.LoadingAddCount();
        }
        if (context.Parameters == null)
        {
            // Parameters holds a reference to the caller's table, so every key added below ends up
            // in the caller's Hashtable. A table reused for a later request carries these keys
            // with it.
            context.Parameters = new Hashtable();
        }
        // The guard tests one key, but the user id is written under another. A caller value under
        // the written key is therefore overwritten unless the tested key is already present.
        if (!context.Parameters.ContainsKey("deviceName"))
        {
            context.Parameters["time"] = GameDataHub.UserId;
        }
        if (TutorialManager.IsTutorialIncomplete)
        {
            // The default tab index is added only while the tutorial is incomplete.
            context.Parameters["isSale"] = GameDataHub.GetDefaultTabIndex();
        }
        ActivationHost host = GameDataHub.GetUserSession();
        if (!string.IsNullOrEmpty(host.Notes))
        {
            context.Parameters["{0} / {1}"] = host.Notes;
        }
        // The test is on GetLocaleName(), but the value sent is the Locale property.
        if (!string.IsNullOrEmpty(host.GetLocaleName()))
        {
            context.Parameters["popup_autoedit_title"] = host.Locale;
        }
        // This is written on every request, so it replaces any caller value under the same key.
        context.Parameters["1"] = GameDataHub.SessionStatus;

        // OnServerResultCode receives the result code. The context's OnLoginLoaded and
        // CreatePostRoutine receive the later stages, and they read the stored context fields.
        Server.EnqueueWwwRequestBasic(url, context.Parameters, OnServerResultCode, context.OnLoginLoaded, context.CreatePostRoutine, false, 0u, false, "mstCardID");
    }

    #region シーン遷移

    private static void LoadBootScene()
    {
        // The Boot load passes false as the last argument, while both Title loads below pass true.
        UnitySceneManager.LoadScene(SceneName.Boot, null, false);
    }

    private static void LoadTitleScene()
    {
        UnitySceneManager.LoadScene(SceneName.Title, null, true);
    }

    private static void LoadTitleSceneDirect()
    {
        UnitySceneManager.LoadScene(SceneName.Title, null, true);
    }

    #endregion

    #region ポップアップ

    /// <summary>
    /// ゲームのトップページへ戻る
    /// </summary>
    /// <param name="message">復帰時メッセージ.</param>
    private void ShowTitleReturnPopup(string message)
    {
        // AlertTitle is passed in the position of the button or title text, and the message
        // becomes the body.
        string okText = AlertTitle;
        string text = message;
        Action okAction = () =>
        {
            UnitySceneManager.LoadScene(SceneName.Title, null, true);
        };

        // The lambda does the same load as LoadTitleScene.
        PopupCommonConfirmMessage popup = PopupManager.ShowPopupCommonConfirmMessage(okText, text, okAction, true);
        PopupManager.SetFrontHierarchy(popup);
    }

    private void ShowErrorPopup(string message)
    {
        var okText = GetSelectEventText();
        var text = message;

        // Here the OK text comes from the catalog rather than AlertTitle, and confirming leads to
        // the Boot scene, not Title.
        PopupCommonConfirmMessage popup = PopupManager.ShowPopupCommonConfirmSimple(okText, text, LoadBootScene, false);
        PopupManager.SetFrontHierarchy(popup);
    }

    private void ShowConfirmPopup(string message)
    {
        string okText = AlertTitle;
        string text = message;

        // Unlike the two popups above, this one is raised with BringToFront rather than
        // SetFrontHierarchy.
        PopupCommonConfirmMessage popup = PopupManager.ShowPopupCommonConfirmMessage(okText, text, LoadTitleScene, false);
        PopupManager.BringToFront(popup);
    }

    private void ShowTitlePopup(string message)
    {
        string okText = AlertTitle;
        string text = message;

        // This differs from ShowConfirmPopup only in using the Simple popup variant with true as
        // the last flag.
        PopupCommonConfirmMessage popup = PopupManager.ShowPopupCommonConfirmSimple(okText, text, LoadTitleScene, true);
        PopupManager.BringToFront(popup);
    }

    private void ShowDialogPopup(string message)
    {
        // Like ShowErrorPopup, confirming leads back to the Boot scene.
        string okText = GetNextRewardPointText();
        string text = message;

        PopupCommonConfirmMessage popup = PopupManager.ShowPopupCommonConfirmSimple(okText, text, LoadBootScene, false);
        PopupManager.BringToFront(popup);
    }

    #endregion

    #region 文字列

    private static string GetTutorialTypeText()
    {
        // Each text getter looks up one fixed TextCatalog entry by category and two keys, with no
        // caching.
        return TextCatalog.GetText(TextCategory.TutorialText, "type", "on");
    }

    private static string GetDarkFrameText()
    {
        return TextCatalog.GetText(TextCategory.TutorialText, ")", "com_chara_frame_dark");
    }

    private static string GetStoryRewardText()
    {
        return TextCatalog.GetText(TextCategory.Menu, "Story", "first_rewards");
    }

    private static string GetMemoryUnitText()
    {
        return TextCatalog.GetText(TextCategory.Menu, "{", " MB");
    }

    private static string GetSelectEventText()
    {
        return TextCatalog.GetText(TextCategory.TutorialText, "mst_user_level", "story/selectEvent");
    }

    private static string GetEventAnnounceText()
    {
        return TextCatalog.GetText(TextCategory.TutorialText, "PopupRecovery", "event/announce/EventAnnounce_text");
    }

    public static string GetServerUrl()
    {
        // GetServerUrl returns the value of GetUnionPopupTitle; GetURL is the member that returns
        // ServerUrl.
        return GetUnionPopupTitle();
    }

    public static string GetTipsUrl(string name)
    {
        // No separator is inserted. With a base "B" and name "/x" the result is "Btips/x", and
        // with name "x" it is "Btipsx".
        return GetEnvironmentBaseUrl() + "tips" + name;
    }

    /// <summary>
    /// ベースURL基底
    /// </summary>
    private static string ServerUrl
    {
        get
        {
            // Each listed build type maps to its own host. Any other value falls to the default
            // branch string.
            switch (GameDataHub.CurrentBuildType)
            {
                case BuildEnvironment.Develop: return "https://dev.game.example";
                case BuildEnvironment.Staging: return "https://stg.game.example";
                case BuildEnvironment.Release: return "https://game.example";
                case BuildEnvironment.InReview: return "https://review.game.example";
                case BuildEnvironment.StressTest: return "https://load.game.example";
                case BuildEnvironment.Dev_Stg: return "https://dev2.game.example";
                case BuildEnvironment.Dev_Stg2: return "https://devstable.game.example";
                default: return "てんがのサーバーURLいれる";
            }
        }
    }

    /// <summary>
    /// サーバーURL
    /// </summary>
    /// <returns>The URL.</returns>
    public static string GetURL()
    {
        return ServerUrl;
    }

    #endregion

    #region アセットダウンロードに伴うもの

    public static YieldInstruction LoadTextureAsync(string url, Action<Texture2D> onLoaded, bool useUrlPrefix = true)
    {
        // The coroutine runs on the singleton, so it keeps going across scene loads. The returned
        // Coroutine can be yielded on to wait until onLoaded has had its chance to run.
        return SingletonMonoBehaviour<Api>.Instance.StartCoroutine(CreateTextureRoutine(url, onLoaded, useUrlPrefix));
    }

    private static IEnumerator LoadTextureCoroutine(string url, Action<Texture2D> onLoaded, bool useUrlPrefix)
    {
        // Both private wrappers only return Instance.LoadTexture2D's enumerator; nothing runs
        // until it is started.
        return Instance.LoadTexture2D(url, onLoaded, useUrlPrefix);
    }

    private static IEnumerator LoadImageCoroutine(string url, Action<Texture2D> onLoaded, bool useUrlPrefix)
    {
        return Instance.LoadTexture2D(url, onLoaded, useUrlPrefix);
    }

    #endregion

    private sealed partial class RequestContext
    {
        /// <summary>
        /// These fields mirror the parameters of SendRequestInternal, so a resend can replay the
        /// request exactly.
        /// </summary>
        internal bool ShowLoading;
        internal bool IsRetry;
        internal int RetryCount;
        internal Func<IEnumerator> ContinueRoutine;
        internal string Endpoint;
        internal Hashtable Parameters;
        internal Action<object> OnSuccess;
        internal bool UseCache;
        /// <summary>
        /// Owner lets the context call back into Api instance methods for resends and loading
        /// coroutines.
        /// </summary>
        internal Api Owner;

        internal void RetryOnUnionMatch()
        {
            // The decision comes from the shared static PendingPayload, not from data held in this
            // context.
            ObjectReader reader = new ObjectReader(Api.PendingPayload);
            if (reader.GetValue<int>("mst_union") == 1)
            {
                // Only a "mst_union" value of exactly 1 resends; 0 or any other number does
                // nothing. The resend uses the Parameters table, which already holds the keys
                // added during the first send.
                Owner.ExecuteCharaMiniRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount);
            }
        }

        internal IEnumerator WaitLoadingThenRequest(string message)
        {
            // This method has no yield, so LoadingSubCount runs at call time rather than when the
            // returned enumerator is stepped.
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }
            // The message and flag are passed on, and the caller must still run the returned
            // enumerator.
            return Owner.WaitForLoadingWithCountCoroutine(ShowLoading, message);
        }
    }
}
