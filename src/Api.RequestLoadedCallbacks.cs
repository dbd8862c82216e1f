/*
 * Response callbacks on a request context turn a downloaded body into a dictionary and route the
 * outcome. Each On*Loaded handler runs the same pipeline. It decrements the loading counter and
 * parses the JSON; on failure it logs the raw text and shows a popup. Otherwise it copies header
 * values into static Api members, stores the payload, syncs user-session fields and processes the
 * payload. It then picks exactly one exit: an object routine, a flag-driven routine, an error
 * popup or retry coroutine, or the OnSuccess callback. The Retry* methods re-issue the stored
 * request, and the Create*Routine methods hand back an owner enumerator.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// APIクラス
/// </summary>
public partial class Api : SingletonMonoBehaviour<Api>
{
	private sealed partial class RequestContext
	{
		/// <summary>
		/// Callback for a finished WWW request. The branches below read static Api members, so the
		/// header values must be written before any branch runs.
		/// </summary>
		internal void OnDataLoaded(WWW www)
		{
			// The decrement comes before parsing, so it also happens on the parse-failure return
			// and on every later exit.
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			Dictionary<string, object> dict = null;
			// Any exception from the parser is swallowed and treated as a null result, which sends
			// malformed input down the same failure path as an empty body.
			try
			{
				// The as cast also yields null when the top-level JSON value is an array or a
				// scalar, not an object.
				dict = Json.Deserialize(www.text) as Dictionary<string, object>;
			}
			catch
			{
				dict = null;
			}
			// Failure exit: nothing in Api is updated from the response, only the offline flag is
			// written.
			if (dict == null)
			{
				//通信結果失敗
				GameLogger.LogErrorMessage06(www.text);
				Owner.ShowTitleReturnPopup(Api.GetQuestPrefix());
				Api.IsOfflineMode = false;
				return;
			}
			// From here on every value is read through ObjectReader by key, in a fixed order:
			// result value, master version, sync time, server revision, then payload.
			ObjectReader jResult = new ObjectReader(dict);
			Api.SetLastErrorCode(jResult.GetValue<uint>("quest/"));
			Api.StoreMasterVersion(jResult.GetValue<uint>("dlType"));
			Api.LastSyncTime = jResult.GetValue<DateTime>("000000000");
			Api.StoreServerRevision(jResult.GetValue<uint>("ー"));
			//レスポンス結果
			Api.PendingPayload = jResult.GetValue<object>("passHash");
			// The session is touched only when one of these keys is present; HasKeyOrEmpty is used
			// for one of them, so its condition differs from HasKey.
			if (jResult.HasKey("beforeLevel") || jResult.HasKeyOrEmpty("multi"))
			{
				ActivationHost data = GameDataHub.GetUserSession();
				// Each field is overwritten only when its key exists and the stored value differs,
				// compared with string.Equals so that two null values count as equal.
				if (jResult.HasKey("null") && !string.Equals(data.GetLocaleName(), jResult.GetValue<string>("FileIO::{0}(path={1})")))
				{
					data.SetLocale(jResult.GetValue<string>("friendType"));
				}
				if (jResult.HasKey("battlemenu_troopselect_non_card") && !string.Equals(data.GetNotes(), jResult.GetValue<string>("mission_beginner_menu_title")))
				{
					data.SetCountry(jResult.GetValue<string>("data_takeover_popup_data_set_btn"));
				}
				// The upload runs whenever this block is entered, even when neither field above
				// changed.
				data.UploadProfile(null);
			}
			// The payload is processed before the branch decisions, so side effects of processing
			// happen even when a retry or popup follows.
			if (Api.PendingPayload != null)
			{
				//レスポンス結果処理
				Api.HandleSystemResponse(Api.PendingPayload);
			}
			// The flag is true only for the exact value 1; any other value, including 0, leaves it
			// false.
			bool flag = jResult.GetValue<uint>("option_gameoption_section_voice") == 1u;
			// This test comes first, so a nonzero master version on a first attempt wins over the
			// flag and over any error value; on a retry (IsRetry true) it is skipped.
			if (Api.MasterVersion != 0u && !IsRetry)
			{
				Owner.StartCoroutine(Owner.CreateObjectRoutine(Api.PendingPayload));
				Api.IsOfflineMode = true;
				return;
			}
			// Reached only when the master-version branch did not fire.
			if (flag)
			{
				Owner.StartCoroutine(Owner.CreateIdleRoutine());
				Api.IsOfflineMode = false;
				return;
			}
			// A nonzero result value selects the error path; zero falls through to the success
			// callback.
			if (Api.GetLastErrorCode() != 0u)
			{
				// With this threshold, RetryCount 1 shows the popup and ends the request, while
				// RetryCount 2 starts the retry coroutine.
				if (RetryCount <= 1)
				{
					Owner.ShowTitlePopup(Api.ConnectFailedMessage);
					Api.SetIsProcessing(false);
				}
				else
				{
					// The coroutine receives the result value, the payload, a retry method of this
					// context and ContinueRoutine, so a later retry reuses this context's stored
					// request data.
					Owner.StartCoroutine(Owner.WaitForResultCoroutine(Api.GetLastErrorCode(), Api.PendingPayload, RetryIfQuestPending, ContinueRoutine));
				}
			}
			else if (OnSuccess != null)
			{
				// 完了処理後のメソッドがあれば実行する
				OnSuccess(Api.PendingPayload);
				// When OnSuccess is null nothing in this final branch runs, so the busy flag is
				// left as it was.
				Api.SetIsBusy(false);
			}
		}

		/// <summary>
		/// Same pipeline as OnDataLoaded, with different keys, a different failure popup and
		/// different state setters.
		/// </summary>
		internal void OnLoginLoaded(WWW www)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			Dictionary<string, object> dict = null;
			try
			{
				dict = Json.Deserialize(www.text) as Dictionary<string, object>;
			}
			catch
			{
				dict = null;
			}
			if (dict == null)
			{
				//通信結果失敗
				GameLogger.LogErrorMessage09(www.text);
				Owner.ShowErrorPopup(Api.GetQuestPrefix());
				Api.IsOfflineMode = true;
				return;
			}
			ObjectReader jResult = new ObjectReader(dict);
			Api.ApplyAssetVersion(jResult.GetValue<uint>("option_sns_line"));
			// MasterVersion is assigned directly here, so the master-version test below sees
			// exactly this response's value.
			Api.MasterVersion = jResult.GetValue<uint>("mst_raid_boss_id");
			Api.LastSyncTime = jResult.GetValue<DateTime>("userID");
			Api.ApplyServerRevision(jResult.GetValue<uint>("battle_lose_message1"));
			//レスポンス結果
			Api.PendingPayload = jResult.GetValue<object>("normalLoginBonusDataList");
			if (jResult.HasKey("Custom/ToonCharacter Lit") || jResult.HasKeyOrEmpty("area_name"))
			{
				ActivationHost data = GameDataHub.GetUserSession();
				if (jResult.HasKey("card_name") && !string.Equals(data.GetDescription(), jResult.GetValue<string>("mst_card_id")))
				{
					data.SetLocaleCode(jResult.GetValue<string>("next_menu"));
				}
				if (jResult.HasKey("billing") && !string.Equals(data.GetNotes(), jResult.GetValue<string>("userID")))
				{
					data.Notes = jResult.GetValue<string>("back_menu");
				}
				data.PushProfile(null);
			}
			if (Api.PendingPayload != null)
			{
				//レスポンス結果処理
				Api.HandleErrorResponse(Api.PendingPayload);
			}
			bool flag = jResult.GetValue<uint>("open_menu") == 1u;
			// Because MasterVersion was just set from the response, a nonzero value in this
			// response alone decides this branch on a first attempt.
			if (Api.MasterVersion != 0u && !IsRetry)
			{
				Owner.StartCoroutine(Owner.CreateObjectRetryRoutine(Api.PendingPayload));
				Api.IsOfflineMode = false;
				return;
			}
			if (flag)
			{
				Owner.StartCoroutine(Owner.CreateDelayRoutine());
				Api.SetIsLoading(false);
				return;
			}
			// The error test reads ReadLastErrorCode, while the retry call below passes
			// GetLastErrorCodeRaw.
			if (Api.ReadLastErrorCode() != 0u)
			{
				// The threshold here is 0: RetryCount 1 already starts the retry coroutine, and
				// only 0 or a negative count shows the popup.
				if (RetryCount <= 0)
				{
					Owner.ShowConfirmPopup(Api.GetQuestPrefix());
					Api.SetIsLoading(false);
				}
				else
				{
					// RetryOnResponseType is handed over as the retry callback for this request.
					Owner.StartCoroutine(Owner.WaitForResultCoroutine(Api.GetLastErrorCodeRaw(), Api.PendingPayload, RetryOnResponseType, ContinueRoutine));
				}
			}
			else if (OnSuccess != null)
			{
				// 完了処理後のメソッドがあれば実行する
				OnSuccess(Api.PendingPayload);
				Api.SetIsBusy(false);
			}
		}

		/// <summary>
		/// Not an iterator method, so the decrement runs at call time and the returned enumerator
		/// is not started; the caller has to start it.
		/// </summary>
		internal IEnumerator CreateDownloadRoutine(string message)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			// ShowLoading is forwarded so the owner's routine knows whether loading was shown for
			// this request.
			return Owner.CreateReloadRoutine(ShowLoading, message);
		}

		/// <summary>
		/// Tutorial response handler; besides the header values it assigns Api.ResultCode directly
		/// from the response.
		/// </summary>
		internal void OnTutorialLoaded(WWW www)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			Dictionary<string, object> dict = null;
			try
			{
				dict = Json.Deserialize(www.text) as Dictionary<string, object>;
			}
			catch
			{
				dict = null;
			}
			if (dict == null)
			{
				//通信結果失敗
				GameLogger.LogErrorMessage01(www.text);
				Owner.ShowTitleReturnPopup(Api.ConnectFailedMessage);
				Api.SetIsLoading(false);
				return;
			}
			ObjectReader jResult = new ObjectReader(dict);
			// These four header reads use Apply/Store setters for versions and time and a direct
			// assignment for the result value.
			Api.ApplyAssetVersion(jResult.GetValue<uint>("tutorial_text"));
			Api.ApplyMasterVersion(jResult.GetValue<uint>("getPointText"));
			Api.StoreLastSyncTime(jResult.GetValue<DateTime>("id"));
			Api.ResultCode = jResult.GetValue<uint>("mstEventRaidID");
			//レスポンス結果
			Api.PendingPayload = jResult.GetValue<object>("common_recieve_popup_title");
			if (jResult.HasKeyOrEmpty("mRegisterationId") || jResult.HasKey("ulh"))
			{
				ActivationHost data = GameDataHub.GetUserSession();
				if (jResult.HasKey("/") && !string.Equals(data.GetDescription(), jResult.GetValue<string>("waveID")))
				{
					data.SetLocale(jResult.GetValue<string>("common_item_count_ko"));
				}
				if (jResult.HasKey("ElnotecAV_00") && !string.Equals(data.GetCountry(), jResult.GetValue<string>("userData")))
				{
					data.SetNotes(jResult.GetValue<string>("OnClickCloseButton"));
				}
				data.PushProfile(null);
			}
			if (Api.PendingPayload != null)
			{
				//レスポンス結果処理
				Api.ApplyUserData(Api.PendingPayload);
			}
			// As in the other handlers, the flag is true only for the value 1.
			bool flag = jResult.GetValue<uint>("chara") == 1u;
			if (Api.MasterVersion != 0u && !IsRetry)
			{
				Owner.StartCoroutine(Owner.CreateObjectRoutine(Api.PendingPayload));
				Api.SetIsLoading(false);
				return;
			}
			if (flag)
			{
				Owner.StartCoroutine(Owner.CreateDelayCoroutineHidden());
				Api.IsOfflineMode = true;
				return;
			}
			// Error test uses the raw last error code; RetryCount 1 or more goes to
			// ProcessResultCoroutine instead of the popup.
			if (Api.GetLastErrorCodeRaw() != 0u)
			{
				// This popup path sets the processing flag to true rather than clearing it.
				if (RetryCount <= 0)
				{
					Owner.ShowErrorPopup(Api.GetQuestPrefix());
					Api.SetIsProcessing(true);
				}
				else
				{
					Owner.StartCoroutine(Owner.ProcessResultCoroutine(Api.GetLastErrorCode(), Api.PendingPayload, RetryOnFollowRequest, ContinueRoutine));
				}
			}
			else if (OnSuccess != null)
			{
				// 完了処理後のメソッドがあれば実行する
				OnSuccess(Api.PendingPayload);
				Api.SetIsLoading(false);
			}
		}

		/// <summary>
		/// Same shape as CreateDownloadRoutine: decrement now, return an unstarted reload
		/// enumerator.
		/// </summary>
		internal IEnumerator CreateFetchRoutine(string message)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			return Owner.CreateReloadRoutine(ShowLoading, message);
		}

		/// <summary>
		/// Decrements at call time and returns the owner's counting wait routine without starting
		/// it.
		/// </summary>
		internal IEnumerator CreatePostRoutine(string message)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			// The enumerator comes from WaitForLoadingWithCountCoroutine rather than the reload
			// routine used by the other Create*Routine methods.
			return Owner.WaitForLoadingWithCountCoroutine(ShowLoading, message);
		}

		/// <summary>
		/// Ranking response handler; unlike most handlers its flag is true when the value is 0, and
		/// its error decision tests Api.AssetVersion.
		/// </summary>
		internal void OnRankingLoaded(WWW www)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			Dictionary<string, object> dict = null;
			try
			{
				dict = Json.Deserialize(www.text) as Dictionary<string, object>;
			}
			catch
			{
				dict = null;
			}
			if (dict == null)
			{
				//通信結果失敗
				GameLogger.LogErrorMessage07(www.text);
				Owner.ShowConfirmPopup(Api.GetQuestPrefix());
				Api.SetIsProcessing(true);
				return;
			}
			ObjectReader jResult = new ObjectReader(dict);
			Api.StoreAssetVersion(jResult.GetValue<uint>("trn_event_raid_ranking_id"));
			Api.ApplyMasterVersion(jResult.GetValue<uint>("option_menu_button_officialsite"));
			Api.SetUpdateTime(jResult.GetValue<DateTime>("jp.clinks.lib.gcm.GcmManager"));
			Api.StoreServerRevision(jResult.GetValue<uint>("story_id"));
			//レスポンス結果
			Api.SetCachedUserData(jResult.GetValue<object>("processType"));
			if (jResult.HasKeyOrEmpty("/data/data") || jResult.HasKey("twitter_text"))
			{
				ActivationHost data = GameDataHub.GetUserSession();
				if (jResult.HasKey("mst_beginner_mission_detail_id") && !string.Equals(data.GetDescription(), jResult.GetValue<string>("\n")))
				{
					data.SetLocale(jResult.GetValue<string>("achive_type"));
				}
				if (jResult.HasKeyOrEmpty("backData") && !string.Equals(data.GetCountry(), jResult.GetValue<string>("raid_boss_name")))
				{
					data.Notes = jResult.GetValue<string>("バトル選択");
				}
				data.UploadProfile(null);
			}
			// This check reads Api.PendingPayload, not the value passed to SetCachedUserData two
			// steps above.
			if (Api.PendingPayload != null)
			{
				//レスポンス結果処理
				Api.ApplyUserData(Api.PendingPayload);
			}
			// True for 0: a response carrying 0 under this key starts CreateEmptyRoutine, unless
			// the master-version branch fires first.
			bool maxLevel = jResult.GetValue<uint>("max_level") == 0u;
			if (Api.MasterVersion != 0u && !IsRetry)
			{
				Owner.StartCoroutine(Owner.CreateHiddenObjectRoutine(Api.PendingPayload));
				Api.SetIsProcessing(true);
				return;
			}
			if (maxLevel)
			{
				Owner.StartCoroutine(Owner.CreateEmptyRoutine());
				Api.SetIsProcessing(true);
				return;
			}
			// The error decision and the value passed to the retry routine both use
			// Api.AssetVersion, which the header step updated through StoreAssetVersion.
			if (Api.AssetVersion != 0u)
			{
				if (RetryCount <= 0)
				{
					Owner.ShowErrorPopup(Api.ConnectFailedMessage);
					Api.IsOfflineMode = false;
				}
				else
				{
					// RetryOnEmptyItemCount is the retry callback handed to the payment retry
					// routine.
					Owner.StartCoroutine(Owner.CreatePaymentRetryRoutine(Api.AssetVersion, Api.PendingPayload, RetryOnEmptyItemCount, ContinueRoutine));
				}
			}
			else if (OnSuccess != null)
			{
				// 完了処理後のメソッドがあれば実行する
				OnSuccess(Api.PendingPayload);
				Api.SetIsBusy(false);
			}
		}

		/// <summary>
		/// Re-issues the stored request when the payload's value under this key is 0, counting the
		/// attempt by passing RetryCount - 1; any other value does nothing.
		/// </summary>
		internal void RetryWhenNeeded()
		{
			ObjectReader reader = new ObjectReader(Api.PendingPayload);
			// The payload is wrapped in a new ObjectReader, so this relies on Api.PendingPayload
			// still holding this request's response.
			if (reader.GetValue<int>("休日だというのに、今朝は随分お早いお目覚めですね") == 0)
			{
				// All stored request data is forwarded unchanged except the decremented retry
				// count; for example RetryCount 3 re-issues with 2.
				Owner.ExecuteCharaMiniRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount - 1);
			}
		}

		/// <summary>
		/// Gacha response handler; the flag is true for value 0, and the success path sets the
		/// processing flag to true.
		/// </summary>
		internal void OnGachaLoaded(WWW www)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			Dictionary<string, object> dict = null;
			try
			{
				dict = Json.Deserialize(www.text) as Dictionary<string, object>;
			}
			catch
			{
				dict = null;
			}
			if (dict == null)
			{
				//通信結果失敗
				GameLogger.LogErrorMessage10(www.text);
				Owner.ShowDialogPopup(Api.ConnectFailedMessage);
				Api.IsOfflineMode = false;
				return;
			}
			ObjectReader jResult = new ObjectReader(dict);
			Api.ApplyAssetVersion(jResult.GetValue<uint>("card_btl_thum/ca_btl_thum_"));
			Api.StoreMasterVersion(jResult.GetValue<uint>("battleComeBackID"));
			Api.SetUpdateTime(jResult.GetValue<DateTime>("userID"));
			Api.ResultCode = jResult.GetValue<uint>("chara_name/chara_name_");
			//レスポンス結果
			Api.SetCachedUserData(jResult.GetValue<object>("gachaListParam"));
			if (jResult.HasKeyOrEmpty("com_btn_tab_{0}") || jResult.HasKeyOrEmpty("ShopData"))
			{
				ActivationHost data = GameDataHub.GetUserSession();
				if (jResult.HasKeyOrEmpty("param2") && !string.Equals(data.Locale, jResult.GetValue<string>("common_start")))
				{
					data.Locale = jResult.GetValue<string>("ulh");
				}
				if (jResult.HasKeyOrEmpty("com.unity3d.player.UnityPlayer") && !string.Equals(data.Notes, jResult.GetValue<string>("quest/")))
				{
					data.SetCountry(jResult.GetValue<string>("mainstory_story_num_format"));
				}
				data.BeginSaveRemote(null);
			}
			if (Api.PendingPayload != null)
			{
				//レスポンス結果処理
				Api.ApplyMasterData(Api.PendingPayload);
			}
			// True when the value is 0, which leads to CreateIdleRoutine unless the master-version
			// branch fires first.
			bool flag = jResult.GetValue<uint>("common_ask_use_really") == 0u;
			if (Api.MasterVersion != 0u && !IsRetry)
			{
				Owner.StartCoroutine(Owner.CreateObjectRoutine(Api.PendingPayload));
				Api.SetIsBusy(true);
				return;
			}
			if (flag)
			{
				Owner.StartCoroutine(Owner.CreateIdleRoutine());
				Api.SetIsBusy(true);
				return;
			}
			if (Api.ReadLastErrorCode() != 0u)
			{
				if (RetryCount <= 0)
				{
					Owner.ShowTitleReturnPopup(Api.ConnectFailedMessage);
					Api.SetIsProcessing(false);
				}
				else
				{
					// Error test reads ReadLastErrorCode, but the value passed to the retry
					// routine is Api.AssetVersion.
					Owner.StartCoroutine(Owner.WaitForResultCoroutine(Api.AssetVersion, Api.PendingPayload, RetryOnEmptyGacha, ContinueRoutine));
				}
			}
			else if (OnSuccess != null)
			{
				// 完了処理後のメソッドがあれば実行する
				OnSuccess(Api.PendingPayload);
				Api.SetIsProcessing(true);
			}
		}

		/// <summary>
		/// Like RetryWhenNeeded, but the retry count is passed unchanged, so a re-issue through
		/// this method does not reduce RetryCount.
		/// </summary>
		internal void RetryAfterCheck()
		{
			ObjectReader reader = new ObjectReader(Api.PendingPayload);
			if (reader.GetValue<int>("achieveID") == 0)
			{
				// Passing RetryCount as is means the next response sees the same threshold
				// comparison as this one.
				Owner.ExecuteCharaMiniRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount);
			}
		}

		/// <summary>
		/// Decrements at call time and returns the owner's scene-transition enumerator without
		/// starting it.
		/// </summary>
		internal IEnumerator CreatePrefetchRoutine(string message)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			return Owner.RunSceneTransitionCoroutine(ShowLoading, message);
		}

		/// <summary>
		/// Coop response handler; its flag is true for value 0 and it saves the session with
		/// BeginSaveCopy.
		/// </summary>
		internal void OnCoopLoaded(WWW www)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			Dictionary<string, object> dict = null;
			try
			{
				dict = Json.Deserialize(www.text) as Dictionary<string, object>;
			}
			catch
			{
				dict = null;
			}
			if (dict == null)
			{
				//通信結果失敗
				GameLogger.LogErrorMessage10(www.text);
				Owner.ShowDialogPopup(Api.GetQuestPrefix());
				Api.SetIsProcessing(true);
				return;
			}
			ObjectReader jResult = new ObjectReader(dict);
			Api.ApplyAssetVersion(jResult.GetValue<uint>("packageName"));
			Api.StoreMasterVersion(jResult.GetValue<uint>("reward_count"));
			Api.SetUpdateTimestamp(jResult.GetValue<DateTime>("common_yes"));
			Api.UpdateServerRevision(jResult.GetValue<uint>("userCardList"));
			//レスポンス結果
			Api.SetCachedUserData(jResult.GetValue<object>("coopBattleData"));
			if (jResult.HasKey("decisionEmissions") || jResult.HasKey("option_gameoption_section_notice_BP"))
			{
				ActivationHost data = GameDataHub.GetUserSession();
				if (jResult.HasKey("com_display_friend") && !string.Equals(data.GetLocaleName(), jResult.GetValue<string>("mstUnionID")))
				{
					data.Locale = jResult.GetValue<string>("guide");
				}
				if (jResult.HasKey("isLoginBonusFlg") && !string.Equals(data.GetNotes(), jResult.GetValue<string>("price_count")))
				{
					data.Notes = jResult.GetValue<string>("scope");
				}
				data.BeginSaveCopy(null);
			}
			if (Api.PendingPayload != null)
			{
				//レスポンス結果処理
				Api.ApplyMasterData(Api.PendingPayload);
			}
			// True for value 0; CreateDelayCoroutine then runs unless a nonzero master version on
			// a first attempt took the earlier branch.
			bool flag = jResult.GetValue<uint>("00") == 0u;
			if (Api.MasterVersion != 0u && !IsRetry)
			{
				Owner.StartCoroutine(Owner.CreateObjectRoutine(Api.PendingPayload));
				Api.IsOfflineMode = false;
				return;
			}
			if (flag)
			{
				Owner.StartCoroutine(Owner.CreateDelayCoroutine());
				Api.SetIsLoading(true);
				return;
			}
			if (Api.GetLastErrorCodeRaw() != 0u)
			{
				// Threshold 1: RetryCount 1 shows the popup, RetryCount 2 starts
				// CreatePaymentRoutine.
				if (RetryCount <= 1)
				{
					Owner.ShowTitleReturnPopup(Api.GetQuestPrefix());
					Api.SetIsLoading(false);
				}
				else
				{
					Owner.StartCoroutine(Owner.CreatePaymentRoutine(Api.GetLastErrorCode(), Api.PendingPayload, RetryOnBiteMarkMissing, ContinueRoutine));
				}
			}
			else if (OnSuccess != null)
			{
				// 完了処理後のメソッドがあれば実行する
				OnSuccess(Api.PendingPayload);
				Api.SetIsProcessing(true);
			}
		}

		/// <summary>
		/// Album response handler; its error decision tests Api.AssetVersion, while the retry
		/// routine receives ReadLastErrorCode.
		/// </summary>
		internal void OnAlbumLoaded(WWW www)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			Dictionary<string, object> dict = null;
			try
			{
				dict = Json.Deserialize(www.text) as Dictionary<string, object>;
			}
			catch
			{
				dict = null;
			}
			if (dict == null)
			{
				//通信結果失敗
				GameLogger.LogErrorMessage07(www.text);
				Owner.ShowTitlePopup(Api.GetQuestPrefix());
				Api.IsOfflineMode = true;
				return;
			}
			ObjectReader jResult = new ObjectReader(dict);
			Api.StoreAssetVersion(jResult.GetValue<uint>("missing "));
			Api.ApplyMasterVersion(jResult.GetValue<uint>("menu_prebox_btn_sort_old"));
			Api.StoreLastSyncTime(jResult.GetValue<DateTime>("dlType"));
			Api.ApplyServerRevision(jResult.GetValue<uint>("userCardID"));
			//レスポンス結果
			Api.PendingPayload = jResult.GetValue<object>("album_menu_title");
			if (jResult.HasKeyOrEmpty("coop_ranking_title") || jResult.HasKey("back"))
			{
				ActivationHost data = GameDataHub.GetUserSession();
				if (jResult.HasKeyOrEmpty("story_id") && !string.Equals(data.GetLocale(), jResult.GetValue<string>("user_name")))
				{
					data.SetLocaleCode(jResult.GetValue<string>("profile_name_change_popup_invalid_length"));
				}
				if (jResult.HasKey("background_image") && !string.Equals(data.GetCountry(), jResult.GetValue<string>("二")))
				{
					data.Notes = jResult.GetValue<string>("userItemDataList");
				}
				data.PushProfile(null);
			}
			if (Api.PendingPayload != null)
			{
				//レスポンス結果処理
				Api.ApplyUserDataResponse(Api.PendingPayload);
			}
			// True for value 0, leading to CreateDelayRoutine.
			bool flag = jResult.GetValue<uint>("beginner_mission_receive_type") == 0u;
			if (Api.MasterVersion != 0u && !IsRetry)
			{
				Owner.StartCoroutine(Owner.CreateHiddenObjectRoutine(Api.PendingPayload));
				Api.SetIsLoading(false);
				return;
			}
			if (flag)
			{
				Owner.StartCoroutine(Owner.CreateDelayRoutine());
				Api.SetIsBusy(true);
				return;
			}
			// AssetVersion was updated through StoreAssetVersion in the header step above.
			if (Api.AssetVersion != 0u)
			{
				if (RetryCount <= 0)
				{
					Owner.ShowConfirmPopup(Api.ConnectFailedMessage);
					Api.IsOfflineMode = false;
				}
				else
				{
					// RetryIfTroopSelectZero is the retry callback for this request.
					Owner.StartCoroutine(Owner.CreatePaymentRetryRoutine(Api.ReadLastErrorCode(), Api.PendingPayload, RetryIfTroopSelectZero, ContinueRoutine));
				}
			}
			else if (OnSuccess != null)
			{
				// 完了処理後のメソッドがあれば実行する
				OnSuccess(Api.PendingPayload);
				Api.SetIsProcessing(false);
			}
		}

		/// <summary>
		/// Re-issues through ExecuteRequest, not ExecuteCharaMiniRequest, only when the payload's
		/// retryFlag equals 1, and decrements the retry count.
		/// </summary>
		internal void RetryOnFlag()
		{
			ObjectReader reader = new ObjectReader(Api.PendingPayload);
			if (reader.GetValue<int>("retryFlag") == 1)
			{
				// Example: retryFlag 1 with RetryCount 2 re-issues with 1; retryFlag 0 or any
				// other value does nothing.
				Owner.ExecuteRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount - 1);
			}
		}

		/// <summary>
		/// Same as CreateDownloadRoutine: decrement now, return an unstarted reload enumerator.
		/// </summary>
		internal IEnumerator CreateSyncRoutine(string message)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			return Owner.CreateReloadRoutine(ShowLoading, message);
		}

		/// <summary>
		/// Raid response handler; the flag is true for value 1, the popup threshold is 1, and
		/// success clears the offline flag.
		/// </summary>
		internal void OnRaidLoaded(WWW www)
		{
			if (ShowLoading)
			{
				ScreenManager.LoadingSubCount();
			}
			Dictionary<string, object> dict = null;
			try
			{
				dict = Json.Deserialize(www.text) as Dictionary<string, object>;
			}
			catch
			{
				dict = null;
			}
			if (dict == null)
			{
				//通信結果失敗
				GameLogger.LogErrorMessage12(www.text);
				Owner.ShowDialogPopup(Api.ConnectFailedMessage);
				Api.SetIsProcessing(true);
				return;
			}
			ObjectReader jResult = new ObjectReader(dict);
			Api.SetLastErrorCode(jResult.GetValue<uint>("_"));
			// MasterVersion is assigned directly, so the branch below tests this response's value.
			Api.MasterVersion = jResult.GetValue<uint>("unionSelectIndex");
			Api.StoreLastSyncTime(jResult.GetValue<DateTime>("cad_base_type"));
			Api.ResultCode = jResult.GetValue<uint>("enemyCardDataList");
			//レスポンス結果
			Api.SetCachedUserData(jResult.GetValue<object>("raid_boss_type"));
			if (jResult.HasKeyOrEmpty("masterVersion") || jResult.HasKey("quest/"))
			{
				ActivationHost data = GameDataHub.GetUserSession();
				if (jResult.HasKeyOrEmpty("stillstory_non_text") && !string.Equals(data.GetLocaleName(), jResult.GetValue<string>("]")))
				{
					data.AssignDescription(jResult.GetValue<string>(".txt"));
				}
				if (jResult.HasKey("mst_card") && !string.Equals(data.GetNotes(), jResult.GetValue<string>("mst_item")))
				{
					data.Notes = jResult.GetValue<string>("kamon_blur_{0}");
				}
				data.BeginSaveRemote(null);
			}
			if (Api.PendingPayload != null)
			{
				//レスポンス結果処理
				Api.ApplyUserDataResponse(Api.PendingPayload);
			}
			bool flag = jResult.GetValue<uint>("common_etc") == 1u;
			// On a first attempt, any nonzero master version in this response sends control to
			// CreateObjectRoutine.
			if (Api.MasterVersion != 0u && !IsRetry)
			{
				Owner.StartCoroutine(Owner.CreateObjectRoutine(Api.PendingPayload));
				Api.SetIsLoading(false);
				return;
			}
			if (flag)
			{
				Owner.StartCoroutine(Owner.CreateDelayCoroutineHidden());
				Api.SetIsLoading(true);
				return;
			}
			if (Api.GetLastErrorCodeRaw() != 0u)
			{
				// RetryCount 1 or less shows the title popup and sets the busy flag to true.
				if (RetryCount <= 1)
				{
					Owner.ShowTitlePopup(Api.ConnectFailedMessage);
					Api.SetIsBusy(true);
				}
				else
				{
					// The retry routine receives Api.AssetVersion and RetryIfStatusZero along with
					// the payload and ContinueRoutine.
					Owner.StartCoroutine(Owner.WaitForResultWithHandlerCoroutine(Api.AssetVersion, Api.PendingPayload, RetryIfStatusZero, ContinueRoutine));
				}
			}
			else if (OnSuccess != null)
			{
				// 完了処理後のメソッドがあれば実行する
				OnSuccess(Api.PendingPayload);
				Api.IsOfflineMode = false;
			}
		}
	}
}
