/*
 * Moves the tutorial between scenes and drives the asset download screen. Each MenuOpenContext
 * method builds a fresh argument dictionary from a scene value, the context's UserId and a
 * DownloadMenu display mode. It then stores EventType into the shared Payload, attaches Payload
 * and calls UnitySceneManager.LoadScene. DownloadMenuContext either sets or clears the owner's
 * IsGuardActive flag, or starts a download on the owner's active download menu and then fires
 * OnComplete. ChapterUnlockContext is a hand-written coroutine iterator that opens and shows the
 * download menu, waits for that same IsGuardActive flag to become true, fades out, destroys the
 * menu and records DL end progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    private sealed partial class MenuOpenContext
    {
        /// <summary>
        /// Every sibling below follows this same five-step shape and differs only in keys, scene
        /// values, display mode and the final boolean. Each call allocates its own args dictionary,
        /// so nothing leaks between calls through args.
        /// </summary>
        internal void ReplaceWithStoryScene()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["_"] = SceneName.Boot;
            args["userID"] = this.UserId;
            args["00"] = DownloadMenu.DisplayMode.Hint;
            // Payload is written before it is put into args, so the loaded scene sees the event
            // type entry already present. The write stays in Payload after the call, so calling
            // several of these methods on one context accumulates keys, and a repeated key
            // overwrites the earlier value.
            this.Payload["eventType"] = this.EventType;
            args["bpFullMessage"] = this.Payload;
            // This method, LoadTitleSceneWithCoop and LoadBootWithFriendSearch pass false as the
            // last LoadScene argument. Every other method in this class passes true.
            UnitySceneManager.LoadScene(SceneName.Story, args, false);
        }

        internal void LoadStorySceneWithBattleData()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["mst_union_id"] = SceneName.Boot;
            args["commonheader_timespan_format"] = this.UserId;
            args["helpTransition"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["battleData"] = this.EventType;
            args["followResultType"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Story, args, true);
        }

        internal void LoadTitleSceneWithActivity()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            // The scene value stored in args is independent of the scene actually loaded. Here
            // Download goes into args while Title is loaded.
            args["accessToken"] = SceneName.Download;
            args["bg/"] = this.UserId;
            args["text"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["currentActivity"] = this.EventType;
            args["mst_raid_boss_id"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Title, args, true);
        }

        internal void LoadStorySceneWithRecovery()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["masterVersion"] = SceneName.Story;
            args["common_filter"] = this.UserId;
            args["_"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["recoveryItemType"] = this.EventType;
            args["present_value"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Story, args, true);
        }

        internal void LoadTitleSceneWithCoop()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["ElnotecBV_{0}"] = SceneName.Download;
            args["common_symbol_colon_half"] = this.UserId;
            args["friendUserID"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["Title"] = this.EventType;
            args["coop_title"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Title, args, false);
        }

        internal void LoadStorySceneWithBgm()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["sound"] = SceneName.Title;
            args["、"] = this.UserId;
            args["type"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["bgm_play"] = this.EventType;
            args["nextScene"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Story, args, true);
        }

        internal void LoadMainMenuWithBilling()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["九"] = SceneName.Boot;
            args["mstCardId"] = this.UserId;
            args["/"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["maxCount"] = this.EventType;
            args["billing_error_title"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.MainMenu, args, true);
        }

        internal void ReplaceTitleWithShopPopup()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["download_version"] = SceneName.MainMenu;
            args["OK"] = this.UserId;
            args["maintenance"] = DownloadMenu.DisplayMode.Hint;
            this.Payload["shop_billing_success_popup_title"] = this.EventType;
            args["color"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Title, args, true);
        }

        internal void ReplaceTitleWithHiSpeed()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            // Stores SceneName.Length as an ordinary argument value; it is passed through like any
            // other scene value.
            args["mst_raid_boss_id"] = SceneName.Length;
            args["battle_effect/ef_battle_cardskill_op_"] = this.UserId;
            args["option_news_title"] = DownloadMenu.DisplayMode.Hint;
            this.Payload["battle_hispeed_button"] = this.EventType;
            args["card_stand/ca_stand_mini_"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Title, args, true);
        }

        internal void LoadSceneWithArmy()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["Used Prog Heap:"] = SceneName.Battle;
            args["story/openMain"] = this.UserId;
            args["accessToken"] = DownloadMenu.DisplayMode.Hint;
            this.Payload["com_symbol_{0}"] = this.EventType;
            args["select_army_id"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.MainMenu, args, true);
        }

        internal void LoadMainMenuWithLoginBonus()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["slideU"] = SceneName.Story;
            args["00"] = this.UserId;
            args["LoginBonus"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["#,0"] = this.EventType;
            args["card_illustrator"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.MainMenu, args, true);
        }

        internal void LoadDownloadWithDailyMission()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["sortList"] = SceneName.MainMenu;
            args["error_connect_retry_title"] = this.UserId;
            args["MainMenu"] = DownloadMenu.DisplayMode.Hint;
            this.Payload["option_news_title"] = this.EventType;
            args["mission/dailyMissionList"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Download, args, true);
        }

        internal void LoadBattleWithCardStory()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["MenuEmpty"] = SceneName.Story;
            args["user_name"] = this.UserId;
            args["mst_card_story_id"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["mstCardId"] = this.EventType;
            args["common_decision"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Battle, args, true);
        }

        internal void ReplaceTestIphoneWithConnect()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["userCardID"] = SceneName.TestIphone5MainMenu;
            args["correlation_txt_no"] = this.UserId;
            args["vsChara_form"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["https://staging-host.example"] = this.EventType;
            args["white"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, args, true);
        }

        internal void LoadBootWithFriendSearch()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["friend_search_result_popup_not_found"] = SceneName.Download;
            args["masterCardID"] = this.UserId;
            args["#,0"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["card_status_window_title"] = this.EventType;
            args["user_id"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Boot, args, false);
        }

        internal void ReplaceLengthWithPresent()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["file_version"] = SceneName.Title;
            args["presentList"] = this.UserId;
            args["mstCardId"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["Default"] = this.EventType;
            args["00月00日"] = this.Payload;
            // Loads SceneName.Length itself, unlike its siblings, which load a named scene.
            UnitySceneManager.LoadScene(SceneName.Length, args, true);
        }

        internal void LoadTestIphoneWithEventStatus()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["status_total_power"] = SceneName.Length;
            args["mst_event_id"] = this.UserId;
            args["card_stand/ca_stand_mini_"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["確認"] = this.EventType;
            args["OnClickCloseButton"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, args, true);
        }

        internal void ReplaceTitleWithAreaReward()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["overFlg"] = SceneName.MainMenu;
            args["4"] = this.UserId;
            args["battle_result_areareward_title"] = DownloadMenu.DisplayMode.Chara;
            this.Payload["cad_icon_type_{0}"] = this.EventType;
            args["type"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Title, args, true);
        }

        internal void ReplaceTestIphoneWithOptionList()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["userCardParamData"] = SceneName.MainMenu;
            args["friendType"] = this.UserId;
            args["set_title"] = DownloadMenu.DisplayMode.Hint;
            this.Payload["OptionItemList"] = this.EventType;
            args["PopupMultiSelect"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, args, true);
        }

        internal void ReplaceTitleWithEvolution()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["haveEvolutionFlg"] = SceneName.TestIphone5MainMenu;
            args["btr_event_id"] = this.UserId;
            args["rewardDataList"] = DownloadMenu.DisplayMode.Hint;
            this.Payload["exp"] = this.EventType;
            args["userItemDataList"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Title, args, true);
        }

        internal void ReplaceSceneWithAchievement()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["mission_complete_title"] = SceneName.Length;
            args["nextRewardNecessaryPoint"] = this.UserId;
            args["achievement"] = DownloadMenu.DisplayMode.Hint;
            this.Payload["クエストがありません。\n再度入りなおしてください。"] = this.EventType;
            args["masterVersion"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.MainMenu, args, true);
        }

        internal void LoadTitleWithGachaPresent()
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args["userPoint"] = SceneName.Title;
            args["item/mini/item_thum_mini_"] = this.UserId;
            args["mst_card_id"] = DownloadMenu.DisplayMode.Hint;
            this.Payload["gacha_result_present_popup_title"] = this.EventType;
            args["userCardDataList"] = this.Payload;
            UnitySceneManager.LoadScene(SceneName.Title, args, true);
        }
    }

    /// <summary>
    /// Bridges the download menu back to TutorialManager: the setters flip the owner's guard flag,
    /// and the start methods kick off a download mode and then signal completion.
    /// </summary>
    private sealed class DownloadMenuContext
    {
        /// <summary>
        /// Invoked immediately after each start call. If it is null, invocation throws
        /// NullReferenceException after the download has already been started.
        /// </summary>
        internal Action OnComplete;

        /// <summary>
        /// Must be assigned before any member is called, because every method dereferences it
        /// without a check.
        /// </summary>
        internal TutorialManager Owner;

        /// <summary>
        /// SetOwnerReadyOne through SetOwnerReadyFive all set the same flag to true.
        /// ChapterUnlockContext polls that flag in its wait step, so any of them releases that
        /// wait.
        /// </summary>
        internal void SetOwnerReadyOne()
        {
            this.Owner.IsGuardActive = true;
        }

        internal void SetOwnerReadyTwo()
        {
            this.Owner.IsGuardActive = true;
        }

        internal void SetOwnerReadyThree()
        {
            this.Owner.IsGuardActive = true;
        }

        internal void SetOwnerReadyFour()
        {
            this.Owner.IsGuardActive = true;
        }

        /// <summary>
        /// The only member in this class that resets the flag to false, re-arming the wait for a
        /// later run.
        /// </summary>
        internal void ClearOwnerReady()
        {
            this.Owner.IsGuardActive = false;
        }

        internal void ShowGuideStyleSixThenComplete()
        {
            // OnComplete runs as soon as this start call returns; nothing here waits for the
            // download itself to finish. The same ordering holds for every ShowGuideStyle method.
            this.Owner.ActiveDownloadMenu.StartIntroDownload(AssetDownloader.DownloadMode.Normal);
            this.OnComplete();
        }

        internal void ShowGuideStyleShort4ThenComplete()
        {
            // The Short, Short2, Short3, Short4, Voice and Normal modes are routed through
            // StartDL, StartLoadScreen or StartIntroDownload depending on the method. Changing a
            // mode here does not change which menu entry point is used.
            this.Owner.ActiveDownloadMenu.StartDL(AssetDownloader.DownloadMode.Short4);
            this.OnComplete();
        }

        internal void ShowGuideStyleVoiceThenComplete()
        {
            this.Owner.ActiveDownloadMenu.StartLoadScreen(AssetDownloader.DownloadMode.Voice);
            this.OnComplete();
        }

        internal void SetOwnerReadyFive()
        {
            this.Owner.IsGuardActive = true;
        }

        internal void ShowGuideStyleShort3ThenComplete()
        {
            this.Owner.ActiveDownloadMenu.StartDL(AssetDownloader.DownloadMode.Short3);
            this.OnComplete();
        }

        internal void ShowGuideStyleShort2ThenComplete()
        {
            this.Owner.ActiveDownloadMenu.StartDL(AssetDownloader.DownloadMode.Short2);
            this.OnComplete();
        }

        internal void ShowGuideStyleShortThenComplete()
        {
            this.Owner.ActiveDownloadMenu.StartLoadScreen(AssetDownloader.DownloadMode.Short);
            this.OnComplete();
        }
    }

    private sealed partial class ChapterUnlockContext : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// Read on every step for ActiveDownloadMenu and IsGuardActive, so it must be set before
        /// the first MoveNext.
        /// </summary>
        internal TutorialManager Owner;

        /// <summary>
        /// The value handed to Unity's coroutine runner after each MoveNext that returns true: a
        /// WaitUntil or a fade result.
        /// </summary>
        internal object Current;

        /// <summary>
        /// When true, MoveNext still yields but leaves State at -1, so the following MoveNext
        /// returns false.
        /// </summary>
        internal bool IsDisposing;

        /// <summary>
        /// Resume point of the iterator. 0 starts the sequence, 1 through 4 resume after each
        /// yield, and -1 means finished or currently running.
        /// </summary>
        internal int State;

        /// <summary>
        /// Created only when step 0 has to open the download menu; otherwise it stays unset.
        /// </summary>
        private TutorialManager.ChapterUnlockContext.SequenceCallbacks callbacks;

        /// <summary>
        /// DL画面の生成完了を待つためのコールバック
        /// </summary>
        private sealed class SequenceCallbacks
        {
            internal ChapterUnlockContext Iterator;
            /// <summary>
            /// Starts false and becomes true when OpenDownloadMenu invokes SetPending. The
            /// WaitUntil created at step 0 polls it each frame through IsPendingForCallback.
            /// </summary>
            internal bool IsPending;

            internal void SetPending()
            {
                this.IsPending = true;
            }

            internal bool IsPendingForCallback()
            {
                return this.IsPending;
            }
        }

        /// <summary>DLが終わりオーナーの準備ができたか</summary>
        private bool IsOwnerReady()
        {
            // Used as the WaitUntil predicate in step 2, so the iterator stays parked until
            // something sets IsGuardActive.
            return this.Owner.IsGuardActive;
        }

        /// <summary>
        /// Both Current implementations return the same field, so generic and non-generic callers
        /// see the same yield value.
        /// </summary>
        object IEnumerator<object>.Current
        {
            get
            {
                return this.Current;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        public bool MoveNext()
        {
            // State is cleared to -1 before any work. If this call throws, a later MoveNext
            // returns false instead of repeating a half-done step.
            int step = this.State;
            this.State = -1;
            // Any value outside 0..4, including -1 after completion or Dispose, ends the iteration
            // without touching the owner.
            if (step < 0 || step > 4)
            {
                return false;
            }
            // If a download menu already exists, step 0 skips creation and falls through to the
            // show step.
            if (step == 0 && this.Owner.ActiveDownloadMenu == null)
            {
                this.callbacks = new TutorialManager.ChapterUnlockContext.SequenceCallbacks();
                this.callbacks.Iterator = this;
                this.callbacks.IsPending = false;
                this.Owner.OpenDownloadMenu(new Action(this.callbacks.SetPending));
                // Parks the coroutine until the open callback fires. The next MoveNext runs with
                // step 1.
                this.Current = new WaitUntil(new Func<bool>(this.callbacks.IsPendingForCallback));
                if (!this.IsDisposing)
                {
                    this.State = 1;
                }
                return true;
            }
            // If the guard is already active at step 0 or 1, showing and fading in are skipped and
            // control drops to the wait in step 2, whose predicate is already true.
            if (step <= 1 && !this.Owner.IsGuardActive)
            {
                // Other menus are torn down before the download menu is shown and the screen fades
                // in.
                UnitySceneManager.DestroyAllMenu();
                this.Owner.ActiveDownloadMenu.Show();
                // Passing null means no completion callback. The returned fade is yielded as
                // Current for the runner to wait on.
                this.Current = ScreenManager.FadeIn((Action)null);
                if (!this.IsDisposing)
                {
                    this.State = 2;
                }
                return true;
            }
            // Reached for steps 0 through 2 once the earlier branches do not apply, so the guard
            // wait is never skipped.
            if (step <= 2)
            {
                this.Current = new WaitUntil(new Func<bool>(this.IsOwnerReady));
                if (!this.IsDisposing)
                {
                    this.State = 3;
                }
                return true;
            }
            // Fades out only if the screen has not already finished fading out. Otherwise step 3
            // goes straight to cleanup in the same call, and step 4 always goes to cleanup.
            if (step == 3 && ScreenManager.CurrentFadeState != ScreenManager.FadeState.FinishFadeOut)
            {
                this.Current = ScreenManager.FadeOut((Action)null);
                if (!this.IsDisposing)
                {
                    this.State = 4;
                }
                return true;
            }
            // ActiveDownloadMenu must still be non-null here. It is destroyed and then nulled so a
            // later run creates a fresh menu at step 0. Trace for a fresh run with no menu: the
            // calls at steps 0, 1, 2 and 3 return true, and the call at step 4 reaches this
            // cleanup and returns false, making five MoveNext calls in all.
            UnityEngine.Object.Destroy(this.Owner.ActiveDownloadMenu.gameObject);
            this.Owner.ActiveDownloadMenu = null;
            // Progress is recorded as DLEnd before TutorialProcessRun, so the next tutorial
            // process starts from the post-download state.
            this.Owner.SetFirstProgress(TutorialManager.TutorialProgress.DLEnd, null, true);
            TutorialManager.TutorialProcessRun();
            // Keeps the iterator finished, so any further MoveNext returns false through the range
            // check.
            this.State = -1;
            return false;
        }

        [DebuggerHidden]
        public void Reset()
        {
            // Restarting is not supported; a new instance is needed to run the sequence again.
            throw new NotSupportedException();
        }

        void IDisposable.Dispose()
        {
            this.IsDisposing = false;
            // Setting State to -1 makes the next MoveNext return false without destroying the menu
            // or recording progress.
            this.State = -1;
        }
    }
}
