/*
 * Sends game server requests through a persistent singleton and keeps the last known versions,
 * server revision, sync time and a shared flag in static fields. Each public request method
 * forwards to ExecuteRequest with its own loading, retry, cache and retry-count flags.
 * ExecuteRequest wraps the call in a RequestContext, adds the shared session parameters and passes
 * the context's handlers to Server.Request. The texture helpers start coroutines on the singleton
 * instance. ApplyMasterData and ApplyUserData copy the sections found in a response object into
 * GameDataHub.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class Api : SingletonMonoBehaviour<Api>
{
	/// <summary>
	/// Written by StoreServerRevision, ApplyServerRevision and UpdateServerRevision, and read by
	/// GetServerRevision and GetServerRevisionAlt.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static uint lastResultCode;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static uint assetVersion;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static uint masterVersion;

	/// <summary>
	/// Exposed read-only as PendingPayload. Its setter is private, so only this class can replace
	/// it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static object cachedUserData;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static DateTime lastSyncTime;

	/// <summary>
	/// Backs both IsOfflineMode and GetOfflineMode. IsOfflineMode has a public setter, so any
	/// caller can change the value both of them report.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static bool isBusy;

	/// <summary>
	/// Shared by every request and assigned only while null. Whichever of ExecuteRequest (a no-op
	/// delegate) or ExecuteCharaMiniRequest (OnServerResultCode) runs first decides the handler
	/// that all later requests use.
	/// </summary>
	private static Action<uint> responseCodeHandler;

	private static Action completionCallback;

	public static uint AssetVersion
	{
		get
		{
			return Api.assetVersion;
		}
		private set
		{
			Api.assetVersion = value;
		}
	}

	public static uint MasterVersion
	{
		get
		{
			return Api.masterVersion;
		}
		private set
		{
			Api.masterVersion = value;
		}
	}

	public static object PendingPayload
	{
		get
		{
			return Api.cachedUserData;
		}
		private set
		{
			Api.cachedUserData = value;
		}
	}

	public static DateTime LastSyncTime
	{
		get
		{
			return Api.lastSyncTime;
		}
		private set
		{
			Api.lastSyncTime = value;
		}
	}

	/// <summary>
	/// Reads and writes the same static field as GetOfflineMode. Unlike the other static
	/// properties, its setter is public.
	/// </summary>
	public static bool IsOfflineMode
	{
		get
		{
			return Api.isBusy;
		}
		set
		{
			Api.isBusy = value;
		}
	}

	/// <summary>
	/// These four text properties query TextCatalog in the Menu category on every access and cache
	/// nothing.
	/// </summary>
	private static string AlertTitle
	{
		get
		{
			return TextCatalog.GetText(TextCategory.Menu, "common_alert", "注意");
		}
	}

	private static string ConnectFailedMessage
	{
		get
		{
			return TextCatalog.GetText(TextCategory.Menu, "error_connect_failed", "通信に失敗しました\nタイトルに戻ります。");
		}
	}

	private static string RetryButtonText
	{
		get
		{
			return TextCatalog.GetText(TextCategory.Menu, "error_connect_retry_title", "リトライ");
		}
	}

	private static string ConnectRetryText
	{
		get
		{
			return TextCatalog.GetText(TextCategory.Menu, "error_connect_retry_text", "通信に失敗しました。\n電波状況の良い場所でリトライしてください。");
		}
	}

	/// <summary>
	/// The public entry points differ only in the flags they forward. SendRequestOnce and
	/// SendRequestNoRetry pass a retry count of 1, and the others pass 3.
	/// </summary>
	public static void RequestCharaMini(string endpoint, Hashtable parameters, Action<object> onSuccess, Func<IEnumerator> continueRoutine, bool showLoading)
	{
		// Forwards isRetry and useCache both true with a retry count of 3. It is the only entry
		// point that sets isRetry.
		Api.Instance.ExecuteRequest(endpoint, parameters, onSuccess, continueRoutine, showLoading, true, true, 3);
	}

	public static void SendRequestOnce(string endpoint, Hashtable parameters, Action<object> onSuccess, Func<IEnumerator> continueRoutine, bool useCache = true)
	{
		// Always raises the loading counter whatever the caller wants, and makes a single attempt.
		Api.Instance.ExecuteRequest(endpoint, parameters, onSuccess, continueRoutine, true, false, useCache, 1);
	}

	public static void SendRequestNoRetry(string endpoint, Hashtable parameters, Action<object> onSuccess, Func<IEnumerator> continueRoutine, bool showLoading)
	{
		// The only entry point that turns off both caching and retry, with a single attempt.
		Api.Instance.ExecuteRequest(endpoint, parameters, onSuccess, continueRoutine, showLoading, false, false, 1);
	}

	public static void Request(string endpoint, Hashtable parameters, Action<object> onSuccess, Func<IEnumerator> continueRoutine, bool showLoading)
	{
		Api.Instance.ExecuteRequest(endpoint, parameters, onSuccess, continueRoutine, showLoading, false, true, 3);
	}

	public static void RefundInquiryRequest(string endpoint, Hashtable parameters, Action<object> onSuccess, Func<IEnumerator> continueRoutine, bool useCache = true)
	{
		// Same flags as SendRequestOnce except for a retry count of 3.
		Api.Instance.ExecuteRequest(endpoint, parameters, onSuccess, continueRoutine, true, false, useCache, 3);
	}

	private void ExecuteRequest(string endpoint, Hashtable parameters, Action<object> onSuccess, Func<IEnumerator> continueRoutine, bool showLoading, bool isRetry, bool useCache, int retryCount = 3)
	{
		// Every argument goes into a fresh context along with this instance. The callbacks handed
		// to Server.Request carry their own request's state, so concurrent requests do not
		// overwrite each other.
		Api.RequestContext context = new Api.RequestContext {
			ShowLoading = showLoading,
			IsRetry = isRetry,
			RetryCount = retryCount,
			ContinueRoutine = continueRoutine,
			Endpoint = endpoint,
			Parameters = parameters,
			OnSuccess = onSuccess,
			UseCache = useCache,
			Owner = this
		};
		// The endpoint is joined with one slash. For example, endpoint "user/login" becomes
		// ServerUrl + "/user/login".
		string url = Api.ServerUrl + "/" + context.Endpoint;
		// The count goes up before the request is sent, so the loading overlay covers the whole
		// round trip.
		if (context.ShowLoading)
		{
			ScreenManager.LoadingAddCount();
		}
		// A null table is replaced with a new one. A table supplied by the caller is changed in
		// place, so the caller sees the keys added below.
		if (context.Parameters == null)
		{
			context.Parameters = new Hashtable();
		}
		// A caller-supplied userID is kept. Otherwise the id comes from GameDataHub.UserId.
		if (!context.Parameters.ContainsKey("userID"))
		{
			context.Parameters["userID"] = GameDataHub.UserId;
		}
		// masterVersion is sent only while the tutorial is incomplete, and its value is
		// GameDataHub.MaxSlots.
		if (TutorialManager.IsTutorialIncomplete)
		{
			context.Parameters["masterVersion"] = GameDataHub.MaxSlots;
		}
		// The session is used directly, so it must not be null. Each token is added only when
		// non-empty, so an empty token leaves its key absent and does not send an empty value.
		ActivationHost session = GameDataHub.GetUserSession();
		if (!string.IsNullOrEmpty(session.Notes))
		{
			context.Parameters["appAccessToken"] = session.Notes;
		}
		if (!string.IsNullOrEmpty(session.Locale))
		{
			context.Parameters["appIdToken"] = session.Locale;
		}
		// Set on every request and overwrites any value the caller put under this key.
		context.Parameters["ulh"] = GameDataHub.SessionStatus;
		if (Api.responseCodeHandler == null)
		{
			Api.responseCodeHandler = delegate(uint code)
			{
			};
		}
		// HandleVersionResponse receives the WWW result and CreatePostRoutine supplies the
		// follow-up coroutine. Both are bound to this request's context.
		Server.Request(url, context.Parameters, Api.responseCodeHandler, new Action<WWW>(context.HandleVersionResponse), new Func<string, IEnumerator>(context.CreatePostRoutine), true, 1u, true, "api");
	}

	/// <summary>
	/// Follows the same flow as ExecuteRequest, with a different URL root, different parameter
	/// keys, different context handlers, and false instead of true for the fourth Server.Request
	/// argument.
	/// </summary>
	private void ExecuteCharaMiniRequest(string endpoint, Hashtable parameters, Action<object> onSuccess, Func<IEnumerator> continueRoutine, bool showLoading, bool isRetry, bool useCache, int retryCount = 3)
	{
		Api.RequestContext context = new Api.RequestContext {
			ShowLoading = showLoading,
			IsRetry = isRetry,
			RetryCount = retryCount,
			ContinueRoutine = continueRoutine,
			Endpoint = endpoint,
			Parameters = parameters,
			OnSuccess = onSuccess,
			UseCache = useCache,
			Owner = this
		};
		// The root comes from the build environment, not ServerUrl, followed by a fixed prefix and
		// then the endpoint.
		string url = Api.GetEnvironmentBaseUrl() + "chara_mini/chara_mini_" + context.Endpoint;
		// With ShowLoading the loading counter goes up here and down in the response handler.
		if (context.ShowLoading)
		{
			ScreenManager.LoadingAddCount();
		}
		if (context.Parameters == null)
		{
			context.Parameters = new Hashtable();
		}
		if (!context.Parameters.ContainsKey("billing_ios_store_upd_error_msg"))
		{
			context.Parameters["off"] = GameDataHub.UserId;
		}
		if (TutorialManager.IsTutorialIncomplete)
		{
			context.Parameters["PopupTermsOfService"] = GameDataHub.GetDefaultTabIndex();
		}
		ActivationHost session = GameDataHub.GetUserSession();
		if (!string.IsNullOrEmpty(session.GetCountry()))
		{
			context.Parameters["result_reward_cammaformat"] = session.GetCountry();
		}
		if (!string.IsNullOrEmpty(session.GetLocale()))
		{
			context.Parameters["Base Layer.Idle_Result"] = session.Locale;
		}
		context.Parameters["000000"] = GameDataHub.SessionStatus;
		if (Api.responseCodeHandler == null)
		{
			// Here the lazily assigned shared handler is OnServerResultCode and not a no-op.
			Api.responseCodeHandler = new Action<uint>(Api.OnServerResultCode);
		}
		Server.Request(url, context.Parameters, Api.responseCodeHandler, new Action<WWW>(context.OnGachaLoaded), new Func<string, IEnumerator>(context.BeginLoad), false, 1u, true, "00");
	}

	/// <summary>
	/// MakePersistent, KeepPersistent, EnsurePersistent and Awake share one body: run the base
	/// Awake, then keep the GameObject across scene loads.
	/// </summary>
	private void MakePersistent()
	{
		base.Awake();
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	/// <summary>
	/// CreateEmptyRoutine, CreateDelayRoutine and CreateIdleRoutine all return the same
	/// download-scene coroutine. None of them starts it.
	/// </summary>
	private IEnumerator CreateEmptyRoutine()
	{
		return LoadDownloadSceneCoroutine();
	}

	private IEnumerator CreateDelayRoutine()
	{
		return LoadDownloadSceneCoroutine();
	}

	/// <summary>
	/// Each section is applied only when its key is present. A partial response updates only what
	/// it carries and leaves the rest of GameDataHub unchanged.
	/// </summary>
	private static void ApplyMasterData(object data)
	{
		ObjectReader addResultData = new ObjectReader(data);
		if (addResultData != null)
		{
			if (addResultData.HasKey("https://staging.host.example"))
			{
				UserProfile value = new UserProfile(addResultData.GetValue<object>("chara_form"));
				GameDataHub.SetActiveSource(value);
			}
			if (addResultData.HasKey("#ffffffff"))
			{
				// new List<T>(...) copies the elements, so GameDataHub gets its own list rather
				// than the reader's sequence.
				List<UnitCard> list = new List<UnitCard>(addResultData.GetObjectList<UnitCard>("mst_item", null));
				GameDataHub.CardList = list;
			}
			if (addResultData.HasKey("album_menu_title"))
			{
				List<ItemRecord> list2 = new List<ItemRecord>(addResultData.GetObjectList<ItemRecord>("tutorial/dialogProgress", null));
				GameDataHub.ApplyEntryList(list2);
			}
			if (addResultData.HasKey("0"))
			{
				List<ResponseModel> list3 = new List<ResponseModel>(addResultData.GetObjectList<ResponseModel>("cardDataList", null));
				GameDataHub.Cards = list3;
			}
			if (addResultData.HasKey("battleselect_week"))
			{
				GameDataHub.SetBonusCount(addResultData.GetValue<int>("battlemenu_helpselect_plus"));
			}
			// This last check uses HasKeyOrEmpty, unlike the HasKey checks before it.
			if (addResultData.HasKeyOrEmpty("open_menu"))
			{
				GameDataHub.SetLevel(addResultData.GetValue<int>("settlementID"));
			}
		}
	}

	/// <summary>
	/// Follows the same pattern as ApplyMasterData but for the user sections. Each key that is
	/// present replaces or updates only its own part of GameDataHub.
	/// </summary>
	private static void ApplyUserData(object data)
	{
		ObjectReader addResultData = new ObjectReader(data);
		if (addResultData != null)
		{
			if (addResultData.HasKey("userData"))
			{
				UserProfile value = new UserProfile(addResultData.GetValue<object>("userData"));
				GameDataHub.SetUserData(value);
			}
			if (addResultData.HasKey("userCardDataList"))
			{
				List<UnitCard> list = new List<UnitCard>(addResultData.GetObjectList<UnitCard>("userCardDataList", null));
				GameDataHub.CardList = list;
			}
			if (addResultData.HasKey("userItemDataList"))
			{
				List<ItemRecord> list2 = new List<ItemRecord>(addResultData.GetObjectList<ItemRecord>("userItemDataList", null));
				// User items go through ApplyUserUpdates, while ApplyMasterData passes its item
				// list to ApplyEntryList.
				GameDataHub.ApplyUserUpdates(list2);
			}
			if (addResultData.HasKey("userDeckDataList"))
			{
				List<ResponseModel> list3 = new List<ResponseModel>(addResultData.GetObjectList<ResponseModel>("userDeckDataList", null));
				GameDataHub.Cards = list3;
			}
			// paymentStoneCount is passed to SetBonusCount and freeStoneCount to SetLevel, the
			// same two setters ApplyMasterData uses.
			if (addResultData.HasKey("paymentStoneCount"))
			{
				GameDataHub.SetBonusCount(addResultData.GetValue<int>("paymentStoneCount"));
			}
			if (addResultData.HasKey("freeStoneCount"))
			{
				GameDataHub.SetLevel(addResultData.GetValue<int>("freeStoneCount"));
			}
		}
	}

	/// <summary>
	/// CreatePaymentRoutine and CreatePaymentRetryRoutine both run the server popup (GameStart). The
	/// transaction id is its error id.
	/// </summary>
	private IEnumerator CreatePaymentRoutine(ulong transactionId, object payload, Action onComplete, Func<IEnumerator> continueRoutine)
	{
		// The arguments are reordered for GameStart: payload, continueRoutine, transactionId,
		// onComplete.
		return GameStart(payload, continueRoutine, transactionId, onComplete);
	}

	private IEnumerator CreatePaymentRetryRoutine(ulong transactionId, object payload, Action onComplete, Func<IEnumerator> continueRoutine)
	{
		return GameStart(payload, continueRoutine, transactionId, onComplete);
	}

	/// <summary>
	/// Builds a ConfigLoadEnumerator over the given reader. CreateResultRoutine builds the same
	/// thing.
	/// </summary>
	private IEnumerator CreateResponseRoutine(ulong code, string message, ObjectReader source)
	{
		Api.ConfigLoadEnumerator a = new Api.ConfigLoadEnumerator {
			ConfigSource = source
		};
		return a;
	}

	/// <summary>
	/// CreateObjectRetryRoutine, CreateObjectRoutine and CreateHiddenObjectRoutine each build a
	/// DataLoadRoutine over the source, owned by this instance. The caller has to start it.
	/// </summary>
	private IEnumerator CreateObjectRetryRoutine(object source)
	{
		Api.DataLoadRoutine a = new Api.DataLoadRoutine {
			Source = source,
			Owner = this
		};
		return a;
	}

	private IEnumerator CreateObjectRoutine(object source)
	{
		Api.DataLoadRoutine a = new Api.DataLoadRoutine {
			Source = source,
			Owner = this
		};
		return a;
	}

	private IEnumerator CreateResultRoutine(ulong code, string message, ObjectReader source)
	{
		Api.ConfigLoadEnumerator a = new Api.ConfigLoadEnumerator {
			ConfigSource = source
		};
		return a;
	}

	[DebuggerHidden]
	private IEnumerator CreateHiddenObjectRoutine(object source)
	{
		Api.DataLoadRoutine a = new Api.DataLoadRoutine {
			Source = source,
			Owner = this
		};
		return a;
	}

	/// <summary>
	/// CreateRetryRoutine and CreateRequestRoutine both build an AssetLoadEnumerator for the named
	/// bundle, owned by this instance.
	/// </summary>
	private IEnumerator CreateRetryRoutine(string bundleName)
	{
		Api.AssetLoadEnumerator a = new Api.AssetLoadEnumerator {
			BundleName = bundleName,
			Owner = this
		};
		return a;
	}

	private IEnumerator CreateRequestRoutine(string bundleName)
	{
		Api.AssetLoadEnumerator a = new Api.AssetLoadEnumerator {
			BundleName = bundleName,
			Owner = this
		};
		return a;
	}

	private IEnumerator CreateIdleRoutine()
	{
		return LoadDownloadSceneCoroutine();
	}

	/// <summary>
	/// CreateReloadRoutine and CreateLoadRoutine both build a LoadRoutine that stores only the
	/// close-screen choice.
	/// </summary>
	private IEnumerator CreateReloadRoutine(bool closeScreen, string label)
	{
		Api.LoadRoutine a = new Api.LoadRoutine {
			ShouldCloseScreen = closeScreen,
			Owner = this
		};
		return a;
	}

	private IEnumerator CreateLoadRoutine(bool closeScreen, string label)
	{
		Api.LoadRoutine a = new Api.LoadRoutine {
			ShouldCloseScreen = closeScreen,
			Owner = this
		};
		return a;
	}

	/// <summary>
	/// All four texture factories run the same LoadTexture2D. With useUrlPrefix false, the URL is
	/// used without the server prefix.
	/// </summary>
	private static IEnumerator CreateTextureDownloadRoutine(string url, Action<Texture2D> onTextureLoaded, bool useUrlPrefix)
	{
		return Api.Instance.LoadTexture2D(url, onTextureLoaded, useUrlPrefix);
	}

	[DebuggerHidden]
	private static IEnumerator CreateWebTextureRoutine(string url, Action<Texture2D> onTextureLoaded, bool useUrlPrefix)
	{
		return Api.Instance.LoadTexture2D(url, onTextureLoaded, useUrlPrefix);
	}

	private static IEnumerator CreateTextureLoadRoutine(string url, Action<Texture2D> onTextureLoaded, bool useUrlPrefix)
	{
		return Api.Instance.LoadTexture2D(url, onTextureLoaded, useUrlPrefix);
	}

	private static IEnumerator CreateTextureRoutine(string url, Action<Texture2D> onTextureLoaded, bool useUrlPrefix)
	{
		return Api.Instance.LoadTexture2D(url, onTextureLoaded, useUrlPrefix);
	}

	/// <summary>
	/// Runs on the singleton, so Instance must exist. The returned Coroutine is a YieldInstruction,
	/// so callers can yield on it to wait for the texture.
	/// </summary>
	public static YieldInstruction StartTextureDownload(string url, Action<Texture2D> onTextureLoaded, bool useUrlPrefix = true)
	{
		return Api.Instance.StartCoroutine(Api.CreateTextureDownloadRoutine(url, onTextureLoaded, useUrlPrefix));
	}

	public static YieldInstruction FetchWebTexture(string url, Action<Texture2D> onTextureLoaded, bool useUrlPrefix = true)
	{
		// Unlike the other two starters, this one runs LoadImageCoroutine and not LoadTexture2D.
		return Api.Instance.StartCoroutine(Api.LoadImageCoroutine(url, onTextureLoaded, useUrlPrefix));
	}

	public static YieldInstruction DLWebTexture(string url, Action<Texture2D> onTextureLoaded, bool useUrlPrefix = true)
	{
		return Api.Instance.StartCoroutine(Api.CreateWebTextureRoutine(url, onTextureLoaded, useUrlPrefix));
	}

	private void KeepPersistent()
	{
		base.Awake();
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	private void EnsurePersistent()
	{
		base.Awake();
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	/// <summary>
	/// Returns the same base as GetWebviewURL and ExecuteRequest, with no trailing slash.
	/// </summary>
	public static string GetServerUrl2()
	{
		return Api.ServerUrl;
	}

	/// <summary>
	/// Calls the base Awake first, then keeps the GameObject across scene loads so the singleton
	/// and any coroutines it runs survive scene changes.
	/// </summary>
	private void Awake()
	{
		base.Awake();
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	/// <summary>
	/// The root is chosen from GetElnotecSdk(). Any environment value not listed falls through to
	/// the default.
	/// </summary>
	private static string GetEnvironmentBaseUrl()
	{
		switch (GameDataHub.GetElnotecSdk())
		{
		case Elnotec.BuildEnvironment.Develop:
			return "SkinShipTransferPerfume";
		case Elnotec.BuildEnvironment.Staging:
			return "back_data";
		case Elnotec.BuildEnvironment.Release:
			return "mst_event_id";
		case Elnotec.BuildEnvironment.InReview:
			return "userLevel";
		case Elnotec.BuildEnvironment.StressTest:
			return "area_id";
		case Elnotec.BuildEnvironment.Dev_Stg:
			return "option_gameoption_section_se";
		case Elnotec.BuildEnvironment.Dev_Stg2:
			return "ribbonText";
		default:
			return "https://content.host.example";
		}
	}

	/// <summary>
	/// Switches on CurrentBuildType, not GetElnotecSdk(), so it can pick a different branch than
	/// GetEnvironmentBaseUrl for the same build.
	/// </summary>
	private static string GetUnionPopupTitle()
	{
		switch (GameDataHub.CurrentBuildType)
		{
		case Elnotec.BuildEnvironment.Develop:
			return "PopupGameOption";
		case Elnotec.BuildEnvironment.Staging:
			return "evolution";
		case Elnotec.BuildEnvironment.Release:
			return "千";
		case Elnotec.BuildEnvironment.InReview:
			return "type";
		case Elnotec.BuildEnvironment.StressTest:
			return "unionDisplayIndex";
		case Elnotec.BuildEnvironment.Dev_Stg:
			return "mst_chara_message";
		case Elnotec.BuildEnvironment.Dev_Stg2:
			return "ef_story_unlock_01";
		default:
			return "gacha_union_change_popup_title";
		}
	}

	/// <summary>
	/// Switches on CurrentBuildType in the same way as GetUnionPopupTitle.
	/// </summary>
	private static string GetSettingKey()
	{
		switch (GameDataHub.CurrentBuildType)
		{
		case Elnotec.BuildEnvironment.Develop:
			return "beforeLevel";
		case Elnotec.BuildEnvironment.Staging:
			return "No Unit Type";
		case Elnotec.BuildEnvironment.Release:
			return "Title";
		case Elnotec.BuildEnvironment.InReview:
			return "option_gameoption_title";
		case Elnotec.BuildEnvironment.StressTest:
			return "back";
		case Elnotec.BuildEnvironment.Dev_Stg:
			return "PopupNews";
		case Elnotec.BuildEnvironment.Dev_Stg2:
			return "0%";
		default:
			return "st_a_00001";
		}
	}

	/// <summary>
	/// These text getters read TextCatalog entries in the TutorialText and Menu categories. Each
	/// call passes a key and a second string.
	/// </summary>
	private static string GetNextRewardPointText()
	{
		return TextCatalog.GetText(TextCategory.TutorialText, "nextRewardNecessaryPoint", "voiceDownloadData");
	}

	private static string GetRefuseCountText()
	{
		return TextCatalog.GetText(TextCategory.TutorialText, "refuseCounts", "エラーが発生しました(9001)。");
	}

	private static string GetEventErrorTitle()
	{
		return TextCatalog.GetText(TextCategory.Menu, "eventstory_error_title", "common_no");
	}

	private static string GetDownloadText()
	{
		return TextCatalog.GetText(TextCategory.Menu, "Download", "on");
	}

	private static string GetFriendSearchFormat()
	{
		return TextCatalog.GetText(TextCategory.Menu, "PopupFriendSearchResult", "{0}<size=30>軍</size>");
	}

	private static string GetQuestPrefix()
	{
		return TextCatalog.GetText(TextCategory.Menu, "com_btn_m_off_white", "quest/");
	}

	private static string GetMainStoryKey()
	{
		return TextCatalog.GetText(TextCategory.Menu, "appIdToken", "tutorial/selectMainStory");
	}

	/// <summary>
	/// ApplyMasterVersion and StoreMasterVersion write the same field, which is also behind the
	/// MasterVersion private setter.
	/// </summary>
	private static void ApplyMasterVersion(uint value)
	{
		Api.masterVersion = value;
	}

	private static void StoreMasterVersion(uint value)
	{
		Api.masterVersion = value;
	}

	/// <summary>
	/// StoreAssetVersion and ApplyAssetVersion write the same field, which AssetVersion returns.
	/// </summary>
	private static void StoreAssetVersion(uint value)
	{
		Api.assetVersion = value;
	}

	private static void ApplyAssetVersion(uint value)
	{
		Api.assetVersion = value;
	}

	/// <summary>
	/// Three writers set the same revision field. The last one called wins.
	/// </summary>
	private static void StoreServerRevision(uint value)
	{
		Api.lastResultCode = value;
	}

	private static void ApplyServerRevision(uint value)
	{
		Api.lastResultCode = value;
	}

	private static void UpdateServerRevision(uint value)
	{
		Api.lastResultCode = value;
	}

	public static uint GetServerRevision()
	{
		return Api.lastResultCode;
	}

	public static uint GetServerRevisionAlt()
	{
		return Api.lastResultCode;
	}

	/// <summary>
	/// Both writers set the value that LastSyncTime and GetLastSyncTime return.
	/// </summary>
	private static void StoreLastSyncTime(DateTime value)
	{
		Api.lastSyncTime = value;
	}

	private static void ApplyLastSyncTime(DateTime value)
	{
		Api.lastSyncTime = value;
	}

	public static DateTime GetLastSyncTime()
	{
		return Api.lastSyncTime;
	}

	public static bool GetOfflineMode()
	{
		return Api.isBusy;
	}

	/// <summary>
	/// Returns the same environment root that chara-mini requests build on.
	/// </summary>
	public static string GetBaseUrl()
	{
		return Api.GetEnvironmentBaseUrl();
	}

	/// <summary>
	/// Joins the base and path with one slash and does not trim. A path that starts with "/" ends
	/// up with two slashes, so pass relative paths such as "news".
	/// </summary>
	public static string GetWebviewURL(string path)
	{
		return Api.ServerUrl + "/" + path;
	}
}
