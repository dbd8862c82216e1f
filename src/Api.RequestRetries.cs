/*
 * Holds the retry callbacks, loading-step helpers and three JSON response handlers that run for
 * each request's context, plus a hand-written iterator for a connection alert. Each response
 * handler lowers the loading counter, parses the body into a dictionary and copies header values
 * into static `Api` state. It may also push locale or notes changes to the user session. It then
 * takes the first matching branch: a version routine, a wait routine, an error popup or retry
 * routine, or `OnSuccess`. Retry callbacks re-read `Api.PendingPayload`, check one integer flag
 * and reissue the same request through `Owner` with the stored endpoint, parameters and options.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public partial class Api : SingletonMonoBehaviour<Api>
{
    private sealed partial class RequestContext
    {
        /// <summary>
        /// Reissues the request through `ExecuteRequest` only when the checked flag in the pending
        /// payload equals 1; otherwise it does nothing and the request chain ends here.
        /// </summary>
        internal void RetryOnZeroCheck()
        {
            // The flag is read from the static pending payload stored by the last handled
            // response, not from this context's own fields.
            ObjectReader pass = new ObjectReader(Api.PendingPayload);
            if (pass.GetValue<int>("0.00") == 1)
            {
                // Passes `RetryCount - 1`, so each reissue from here lowers the remaining count;
                // for example 3 becomes 2, and a later handler compares that value against its
                // threshold.
                Owner.ExecuteRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount - 1);
            }
        }

        /// <summary>
        /// Same pattern as `RetryOnZeroCheck` with a different payload key: a flag of 1 reissues
        /// the request with one fewer retry.
        /// </summary>
        internal void RetryOnFollowRequest()
        {
            ObjectReader pass = new ObjectReader(Api.PendingPayload);
            if (pass.GetValue<int>("result_followrequest_msg") == 1)
            {
                Owner.ExecuteRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount - 1);
            }
        }

        /// <summary>
        /// Lowers the loading counter before handing back the owner's reload routine. The caller
        /// must run the returned enumerator, or the reload never happens.
        /// </summary>
        internal IEnumerator BeginLoadingRequest(string id)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }

            return Owner.CreateReloadRoutine(ShowLoading, id);
        }

        internal IEnumerator BeginLoadingDownload(string id)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }

            return Owner.WaitForLoadingCoroutine(ShowLoading, id);
        }

        /// <summary>
        /// When the flag equals 1, this resends through `SendRequestInternal`. It keeps
        /// `RetryCount` unchanged, so retries triggered from here do not use up the count.
        /// </summary>
        internal void RetryOnResponseType()
        {
            ObjectReader pass = new ObjectReader(Api.PendingPayload);
            if (pass.GetValue<int>("responseType") == 1)
            {
                Owner.SendRequestInternal(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount);
            }
        }

        /// <summary>
        /// レスポンス処理
        /// </summary>
        internal void HandleDataResponse(WWW www)
        {
            // The counter is lowered on entry, before any parsing, so every exit path below has
            // already released this request's share of the loading indicator.
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }

            Dictionary<string, object> tempReceiveData = null;
            // A parse exception and a JSON root that is not an object both end as null, for
            // example a top-level array that `as` rejects, so one check below covers both cases.
            try
            {
                tempReceiveData = Json.Deserialize(www.text) as Dictionary<string, object>;
            }
            catch
            {
                tempReceiveData = null;
            }

            if (tempReceiveData == null)
            {
                // On an unreadable body, the raw text is logged, the title popup is shown and busy
                // is set to true before returning; no callback or retry runs.
                GameLogger.LogErrorMessage05(www.text);
                Owner.ShowTitlePopup(Api.GetQuestPrefix());
                Api.SetIsBusy(true);
                return;
            }

            ObjectReader pass = new ObjectReader(tempReceiveData);

            // These header fields are copied into static `Api` state before any branching, so they
            // are updated even when the request later fails or waits.
            Api.SetLastErrorCode(pass.GetValue<uint>("item_description"));

            Api.MasterVersion = pass.GetValue<uint>("card_rare");

            Api.ApplyLastSyncTime(pass.GetValue<DateTime>("mstCardID"));

            Api.UpdateServerRevision(pass.GetValue<uint>("com_frame_icon_{0}"));

            Api.SetCachedUserData(pass.GetValue<object>("storage"));

            // The session is touched only when one of the two keys is present. Each field is
            // overwritten only when the incoming string differs from the stored one, and the
            // profile is sent either way.
            if (pass.HasKey("view_end_datetime") || pass.HasKeyOrEmpty("skillEff"))
            {
                ActivationHost shop = GameDataHub.GetUserSession();
                if (pass.HasKeyOrEmpty("multi_start") && !string.Equals(shop.Locale, pass.GetValue<string>("scriptName")))
                {
                    shop.SetLocaleCode(pass.GetValue<string>("link_url"));
                }
                if (pass.HasKey("skp_label_number_{0}") && !string.Equals(shop.GetNotes(), pass.GetValue<string>("settlementID")))
                {
                    shop.Notes = pass.GetValue<string>("common_ok");
                }
                shop.SendProfile(null);
            }

            // Applies the pending payload whenever it is non-null, before the outcome branches, so
            // the error and wait paths also receive it.
            if (Api.PendingPayload != null)
            {
                Api.ApplyUserData(Api.PendingPayload);
            }

            bool wait = pass.GetValue<uint>("wait") == 1;
            // `MasterVersion` was just set from this response. Any non-zero value on a first
            // attempt starts the hidden-object routine with the payload and skips error handling
            // and `OnSuccess`.
            if (Api.MasterVersion != 0 && !IsRetry)
            {
                Owner.StartCoroutine(Owner.CreateHiddenObjectRoutine(Api.PendingPayload));
                Api.SetIsProcessing(false);
                return;
            }
            if (wait)
            {
                Owner.StartCoroutine(Owner.CreateDelayCoroutine());
                Api.SetIsLoading(true);
                return;
            }
            // Branch order matters: version, then wait, then error. A response with both a wait
            // flag and an error code takes the wait path.
            if (Api.GetLastErrorCodeRaw() != 0)
            {
                // In this handler a `RetryCount` of 1 already counts as exhausted and shows the
                // return-to-title popup; only values of 2 or more start the retry routine.
                if (RetryCount <= 1)
                {
                    Owner.ShowTitleReturnPopup(Api.GetQuestPrefix());
                    Api.SetIsBusy(false);
                }
                else
                {
                    // The retry routine receives `RetryWhenNeeded` and the continue routine as
                    // callbacks. Further attempts are driven from there, not from this method.
                    Owner.StartCoroutine(Owner.CreatePaymentRoutine(Api.AssetVersion, Api.PendingPayload, RetryWhenNeeded, ContinueRoutine));
                }
            }
            else if (OnSuccess != null)
            {
                // `OnSuccess` gets the static pending payload rather than the parsed response
                // dictionary. With a null `OnSuccess`, a successful response leaves
                // `IsOfflineMode` untouched.
                OnSuccess(Api.PendingPayload);
                Api.IsOfflineMode = false;
            }
        }

        /// <summary>
        /// Reissues through `ExecuteCharaMiniRequest` when the payload's count flag is 0, keeping
        /// the current `RetryCount`.
        /// </summary>
        internal void RetryOnEmptyItemCount()
        {
            ObjectReader pass = new ObjectReader(Api.PendingPayload);
            if (pass.GetValue<int>("common_item_count_mai") == 0)
            {
                Owner.ExecuteCharaMiniRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount);
            }
        }

        /// <summary>
        /// A flag value of 1 resends through `SendRequestInternal` with an unchanged retry count.
        /// </summary>
        internal void RetryOnHpFlag()
        {
            ObjectReader pass = new ObjectReader(Api.PendingPayload);
            if (pass.GetValue<int>("hp") == 1)
            {
                Owner.SendRequestInternal(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount);
            }
        }

        /// <summary>
        /// Unlike most checks here, this one fires on a value of 0 rather than 1.
        /// </summary>
        internal void RetryOnBiteMarkMissing()
        {
            ObjectReader pass = new ObjectReader(Api.PendingPayload);
            if (pass.GetValue<int>("biteMarkScript") == 0)
            {
                Owner.SendRequestInternal(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount);
            }
        }

        /// <summary>
        /// レスポンス処理
        /// </summary>
        internal void HandleUnionResponse(WWW www)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }

            Dictionary<string, object> tempReceiveData = null;
            try
            {
                tempReceiveData = Json.Deserialize(www.text) as Dictionary<string, object>;
            }
            catch
            {
                tempReceiveData = null;
            }

            if (tempReceiveData == null)
            {
                // The parse-failure path mirrors the data handler but logs through a different
                // message and shows the confirm popup.
                GameLogger.LogErrorMessage10(www.text);
                Owner.ShowConfirmPopup(Api.GetQuestPrefix());
                Api.SetIsBusy(true);
                return;
            }

            ObjectReader pass = new ObjectReader(tempReceiveData);

            Api.StoreAssetVersion(pass.GetValue<uint>("overlapping "));

            Api.ApplyMasterVersion(pass.GetValue<uint>("betrayal"));

            Api.SetUpdateTimestamp(pass.GetValue<DateTime>("com_icon_areadisplay_battle"));

            Api.StoreServerRevision(pass.GetValue<uint>("error_connect_retry_text"));

            // This handler writes the payload straight into `Api.PendingPayload`, which the
            // session block, `HandleSystemResponse` and every later branch then read.
            Api.PendingPayload = pass.GetValue<object>("PopupSkinShipReleaseStoryList");

            if (pass.HasKey("mst_union_id") || pass.HasKeyOrEmpty("message_start_time"))
            {
                ActivationHost shop = GameDataHub.GetUserSession();
                if (pass.HasKeyOrEmpty("time") && !string.Equals(shop.GetLocaleName(), pass.GetValue<string>("areaID")))
                {
                    shop.AssignDescription(pass.GetValue<string>("mst_union_id"));
                }
                if (pass.HasKey("form") && !string.Equals(shop.GetNotes(), pass.GetValue<string>("path")))
                {
                    shop.SetCountry(pass.GetValue<string>("last_login_time"));
                }
                shop.UploadProfile(null);
            }

            if (Api.PendingPayload != null)
            {
                Api.HandleSystemResponse(Api.PendingPayload);
            }

            // In this handler the wait branch runs when the flag equals 1, as in the data and
            // battle handlers.
            bool wait = pass.GetValue<uint>("last_login_str") == 1;
            // Here the version branch sets loading to true, not processing to false as the data
            // handler does.
            if (Api.MasterVersion != 0 && !IsRetry)
            {
                Owner.StartCoroutine(Owner.CreateObjectRoutine(Api.PendingPayload));
                Api.SetIsLoading(true);
                return;
            }
            if (wait)
            {
                Owner.StartCoroutine(Owner.CreateEmptyRoutine());
                Api.SetIsLoading(true);
                return;
            }
            // If retries are used up, the confirm popup is shown and offline mode is turned on.
            // Otherwise a result routine is started with `RetryOnUnionMatch` as the retry
            // callback.
            if (Api.GetLastErrorCode() != 0)
            {
                // Here `RetryCount` 1 still allows one retry routine; only 0 or below shows the
                // popup.
                if (RetryCount <= 0)
                {
                    Owner.ShowConfirmPopup(Api.GetQuestPrefix());
                    Api.IsOfflineMode = true;
                }
                else
                {
                    Owner.StartCoroutine(Owner.WaitForResultCoroutine(Api.GetLastErrorCode(), Api.PendingPayload, RetryOnUnionMatch, ContinueRoutine));
                }
            }
            else if (OnSuccess != null)
            {
                OnSuccess(Api.PendingPayload);
                // Success in this handler sets `IsOfflineMode` to true after the callback returns.
                Api.IsOfflineMode = true;
            }
        }

        /// <summary>
        /// レスポンス処理
        /// </summary>
        internal void HandleBattleResponse(WWW www)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }

            Dictionary<string, object> giApi = null;
            try
            {
                giApi = Json.Deserialize(www.text) as Dictionary<string, object>;
            }
            catch
            {
                giApi = null;
            }

            // A failed parse shows the generic connection-failed dialog and clears the loading
            // flag.
            if (giApi == null)
            {
                GameLogger.LogErrorMessage03(www.text);
                Owner.ShowDialogPopup(Api.ConnectFailedMessage);
                Api.SetIsLoading(false);
                return;
            }

            ObjectReader pass = new ObjectReader(giApi);

            Api.SetLastErrorCode(pass.GetValue<uint>("chara_name"));

            Api.ApplyMasterVersion(pass.GetValue<uint>("Etc"));

            Api.SetUpdateTimestamp(pass.GetValue<DateTime>("mst_card_level"));

            // Unlike the other handlers, this one stores a value directly into `Api.ResultCode`.
            Api.ResultCode = pass.GetValue<uint>("atkEff");

            Api.SetCachedUserData(pass.GetValue<object>("MenuBattle"));

            if (pass.HasKey("story/eventStoryList") || pass.HasKey("friend_follow_release_success"))
            {
                ActivationHost shop = GameDataHub.GetUserSession();
                if (pass.HasKey("totalPower") && !string.Equals(shop.GetLocaleName(), pass.GetValue<string>("loginbonus_reward_received")))
                {
                    shop.Locale = pass.GetValue<string>("deckID");
                }
                if (pass.HasKeyOrEmpty("cardLevel") && !string.Equals(shop.GetNotes(), pass.GetValue<string>("chara_favorite_food")))
                {
                    shop.Notes = pass.GetValue<string>("mstCardID");
                }
                shop.SendProfile(null);
            }

            if (Api.PendingPayload != null)
            {
                Api.ApplyUserDataResponse(Api.PendingPayload);
            }

            bool wait = pass.GetValue<uint>("{0}/<color=#FFD800FF>{1}</color>") == 1;
            if (Api.MasterVersion != 0 && !IsRetry)
            {
                Owner.StartCoroutine(Owner.CreateHiddenObjectRoutine(Api.PendingPayload));
                Api.SetIsLoading(false);
                return;
            }
            if (wait)
            {
                Owner.StartCoroutine(Owner.CreateDelayCoroutineHidden());
                Api.SetIsProcessing(false);
                return;
            }
            // The error branch here is chosen by a non-zero `Api.AssetVersion`, not by the last
            // error code. The retry routine gets `RetryOnVersionMismatch`, which resends only when
            // the payload's version flag is 0.
            if (Api.AssetVersion != 0)
            {
                if (RetryCount <= 0)
                {
                    Owner.ShowConfirmPopup(Api.ConnectFailedMessage);
                    Api.SetIsBusy(false);
                }
                else
                {
                    Owner.StartCoroutine(Owner.CreatePaymentRetryRoutine(Api.AssetVersion, Api.PendingPayload, RetryOnVersionMismatch, ContinueRoutine));
                }
            }
            else if (OnSuccess != null)
            {
                OnSuccess(Api.PendingPayload);
                Api.IsOfflineMode = true;
            }
        }

        /// <summary>
        /// Same as `BeginLoadingDownload`: lower the counter if loading is shown, then return the
        /// owner's wait coroutine for `id`.
        /// </summary>
        internal IEnumerator BeginLoadingPath(string id)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }

            return Owner.WaitForLoadingCoroutine(ShowLoading, id);
        }

        /// <summary>
        /// Reissues through `ExecuteRequest` when the gacha result value in the payload is 0,
        /// keeping the current retry count.
        /// </summary>
        internal void RetryOnEmptyGacha()
        {
            ObjectReader pass = new ObjectReader(Api.PendingPayload);
            if (pass.GetValue<int>("gachaResultList") == 0)
            {
                Owner.ExecuteRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount);
            }
        }

        /// <summary>
        /// Used as the retry callback by `HandleBattleResponse`. It reissues via
        /// `ExecuteCharaMiniRequest` when the checked payload value is 0.
        /// </summary>
        internal void RetryOnVersionMismatch()
        {
            ObjectReader pass = new ObjectReader(Api.PendingPayload);
            if (pass.GetValue<int>("0.0.0") == 0)
            {
                Owner.ExecuteCharaMiniRequest(Endpoint, Parameters, OnSuccess, ContinueRoutine, ShowLoading, IsRetry, UseCache, RetryCount);
            }
        }

        /// <summary>
        /// Identical body to `BeginLoadingPath`.
        /// </summary>
        internal IEnumerator BeginLoadingPathAgain(string id)
        {
            if (ShowLoading)
            {
                ScreenManager.LoadingSubCount();
            }

            return Owner.WaitForLoadingCoroutine(ShowLoading, id);
        }
    }

    private sealed partial class LoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// When true, the loading counter is raised again after the alert finishes.
        /// </summary>
        internal bool ShouldCloseScreen;
        internal Api Owner;
        internal object CurrentValue;
        /// <summary>
        /// Set by `Dispose`; if already set when the first step runs, the iterator does not advance
        /// to the second step.
        /// </summary>
        internal bool IsStopped;
        /// <summary>
        /// Step marker: 0 shows the alert, 1 finishes, and -1 means done or disposed.
        /// </summary>
        internal int State;

        object IEnumerator.Current
        {
            get { return CurrentValue; }
        }

        object IEnumerator<object>.Current
        {
            get { return CurrentValue; }
        }

        public bool MoveNext()
        {
            int state = State;
            // `State` is set to -1 before the switch, so an exception or an unknown state leaves
            // the iterator finished instead of repeating a step.
            State = -1;
            switch (state)
            {
                case 0:
                    // Yields the started alert coroutine. Unity resumes this iterator only after
                    // that coroutine completes, so step 1 runs once the alert is done.
                    CurrentValue = Owner.StartCoroutine(Owner.CreateAlertRoutine(Api.AlertTitle, Api.ConnectRetryText, null, Api.RetryButtonText, string.Empty));
                    // Returns true even when stopped, so the alert is still yielded once, but
                    // `State` stays -1 and the next `MoveNext` returns false.
                    if (!IsStopped)
                    {
                        State = 1;
                    }
                    return true;
                // This step raises the loading counter that the response handlers lowered, if
                // `ShouldCloseScreen` is set, then ends the iterator.
                case 1:
                    if (ShouldCloseScreen)
                    {
                        ScreenManager.LoadingAddCount();
                    }
                    State = -1;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Stops the iterator from any state; later calls to `MoveNext` return false.
        /// </summary>
        public void Dispose()
        {
            IsStopped = true;
            State = -1;
        }

        /// <summary>
        /// Restarting is not supported; a new instance is needed to show the alert again.
        /// </summary>
        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
