/*
 * Runs account registration and the startup sequence that follows it. A registration popup
 * collects a user name, nickname and birthday; one of three senders posts them with the app
 * version and device details, and the matching response handler writes the returned account fields
 * into the shared user session and GameDataHub. The handler then passes the session and a
 * finishing step to the stored callback. That finishing step sets up push notifications, records
 * tracking events and starts an asset download, which reloads master data and text before running
 * a tutorial step. The check methods read a saved download flag to decide whether to download
 * before sending a login-style request, and the responses to those requests pick a single next
 * scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartupFlow
{
    /// <summary>
    /// Written by every registration entry point and read only by the three registration response
    /// handlers, so a later Begin call replaces an earlier caller's callback. It receives the
    /// session and a finishing action, and the flow goes no further unless that action is invoked.
    /// </summary>
    private static Action<ActivationHost, Action> registCallback = null;

    /// <summary>
    /// Stores the callback and shows the popup, whose submit goes to SendUserRegistWithBusyFlag.
    /// BeginUserRegistWithCallback does exactly the same.
    /// </summary>
    public static void BeginUserRegist(Action<ActivationHost, Action> onRegisted)
    {
        registCallback = onRegisted;
        PopupManager.ShowPopupUserRegist(TextKeys.GFCEFINPODE, SendUserRegistWithBusyFlag);
    }

    /// <summary>
    /// Submits through SendUserRegist, which posts to common/userRegist and later finishes through
    /// FinishUserRegist.
    /// </summary>
    public static void BeginUserRegistSecond(Action<ActivationHost, Action> onRegisted)
    {
        registCallback = onRegisted;
        PopupManager.ShowPopupUserRegist(TextKeys.GFCEFINPODE, SendUserRegist);
    }

    public static void BeginUserRegistWithCallback(Action<ActivationHost, Action> onRegisted)
    {
        registCallback = onRegisted;
        PopupManager.ShowPopupUserRegist(TextKeys.GFCEFINPODE, SendUserRegistWithBusyFlag);
    }

    /// <summary>
    /// Uses the screen-lock sender, exactly like BeginUserRegistPopupAlt and BeginUserRegistOther.
    /// </summary>
    public static void BeginCardRegist(Action<ActivationHost, Action> onRegisted)
    {
        registCallback = onRegisted;
        PopupManager.ShowPopupUserRegist(TextKeys.GFCEFINPODE, SendUserRegistWithScreenLock);
    }

    public static void BeginUserRegistLambda(Action<ActivationHost, Action> onRegisted)
    {
        registCallback = onRegisted;
        // The lambda only forwards its three arguments to SendUserRegist, so this behaves the same
        // as BeginUserRegistSecond.
        PopupManager.ShowPopupUserRegist(TextKeys.GFCEFINPODE, (string userName, string nickname, string birthday) => {
            SendUserRegist(userName, nickname, birthday);
        });
    }

    public static void BeginUserRegistPopupAlt(Action<ActivationHost, Action> onRegisted)
    {
        registCallback = onRegisted;
        PopupManager.ShowPopupUserRegist(TextKeys.GFCEFINPODE, SendUserRegistWithScreenLock);
    }

    public static void BeginUserRegistOther(Action<ActivationHost, Action> onRegisted)
    {
        registCallback = onRegisted;
        PopupManager.ShowPopupUserRegist(TextKeys.GFCEFINPODE, SendUserRegistWithScreenLock);
    }

    /// <summary>
    /// The saved flag defaults to 1 when absent, so a missing key skips the download and calls
    /// RequestUnionData at once. Only a stored 0 runs the recovery short download, whose completion
    /// sends RequestVoiceData instead, so the two branches end in different requests.
    /// </summary>
    public static void EnsureDeckLoaded(Action callback = null)
    {
        if (PlayerPrefsStore.LoadInt(DeckDownloadState.ShortDownloading, 1) == 0)
        {
            StartRecoveryDownloadShort(() => RequestVoiceData(callback));
        }
        else
        {
            RequestUnionData(callback);
        }
    }

    /// <summary>
    /// A stored 0 runs the event short download and then RequestUserLogin; any other value,
    /// including a missing key, goes straight to RequestQuestData.
    /// </summary>
    public static void EnsureDownloadStarted(Action callback = null)
    {
        if (PlayerPrefsStore.LoadInt(DeckDownloadState.ShortDownloading, 1) == 0)
        {
            StartEventDownloadShort(() => RequestUserLogin(callback));
        }
        else
        {
            RequestQuestData(callback);
        }
    }

    /// <summary>
    /// Unlike the neighbouring checks, this one defaults to 0, so a missing key does run the
    /// download. Both branches end in RequestUserLogin, so the flag only decides whether the cached
    /// short download runs first.
    /// </summary>
    public static void BeginShortDownloadCheck(Action callback = null)
    {
        if (PlayerPrefsStore.LoadInt(DeckDownloadState.ShortDownloading, 0) == 0)
        {
            StartCachedDownloadShort(() => RequestUserLogin(callback));
        }
        else
        {
            RequestUserLogin(callback);
        }
    }

    /// <summary>
    /// A stored 0 downloads first and then sends RequestNotificationData; otherwise
    /// RequestUserLogin is sent directly.
    /// </summary>
    public static void BeginLoginCheck(Action callback = null)
    {
        if (PlayerPrefsStore.LoadInt(DeckDownloadState.ShortDownloading, 1) == 0)
        {
            StartEventDownloadShort(() => RequestNotificationData(callback));
        }
        else
        {
            RequestUserLogin(callback);
        }
    }

    /// <summary>
    /// A stored 0 runs a normal-mode download followed by RequestUnitVoiceData; otherwise
    /// RequestCardData is sent.
    /// </summary>
    public static void BeginTutorialCheck(Action callback = null)
    {
        if (PlayerPrefsStore.LoadInt(DeckDownloadState.ShortDownloading, 1) == 0)
        {
            StartCachedDownloadNormal(() => RequestUnitVoiceData(callback));
        }
        else
        {
            RequestCardData(callback);
        }
    }

    /// <summary>
    /// Reads SelectingDeckIndex rather than ShortDownloading, with a default of 0. Zero or a
    /// missing key runs the recovery download and then RequestUnionData; any other value sends
    /// RequestUnitVoiceData.
    /// </summary>
    public static void BeginLoginBonusCheck(Action callback = null)
    {
        if (PlayerPrefsStore.LoadInt(DeckDownloadState.SelectingDeckIndex, 0) == 0)
        {
            StartRecoveryDownloadShort(() => RequestUnionData(callback));
        }
        else
        {
            RequestUnitVoiceData(callback);
        }
    }

    /// <summary>
    /// Public wrappers around the private download starters. In each case onComplete runs only
    /// after LoadMasterData has finished reloading master data and text.
    /// </summary>
    public static void StartNormalDownloadPublic(Action onComplete)
    {
        StartHelpDownloadNormal(onComplete);
    }

    public static void StartShortDownload(Action onComplete)
    {
        StartCachedDownloadShort(onComplete);
    }

    public static void BeginShortDownloadPublic(Action onComplete)
    {
        StartCachedDownloadShort(onComplete);
    }

    public static void StartDownloadPriorityOne(Action onComplete)
    {
        StartRecoveryDownloadShort(onComplete);
    }

    /// <summary>
    /// Turns an optional Action into the Func&lt;IEnumerator&gt; error handler that the Api calls
    /// take. The delegate invokes the callback when one is set and returns null, so it yields no
    /// coroutine; a null callback gives a handler that does nothing.
    /// </summary>
    private static Func<IEnumerator> WrapErrorCallback(Action callback)
    {
        return delegate {
            if (callback != null)
            {
                callback();
            }
            return null;
        };
    }

    /// <summary>
    /// Packs the popup values with the app version, platform code, device model and OS version,
    /// then posts them with Api.Request. Success goes to OnUserRegisted, and the error handler only
    /// returns null, so this class takes no action of its own on failure.
    /// </summary>
    private static void SendUserRegist(string userName, string nickname, string birthday)
    {
        Hashtable table = new Hashtable();
        table["userNickname"] = nickname;
        table["userName"] = userName;
        table["appVersion"] = AppStrings.GetVersionString();
        table["deviceCode"] = GameHelper.GetPlatformCode();
        table["deviceName"] = DeviceInfo.DeviceModel;
        table["deviceVersion"] = DeviceInfo.OperatingSystem;
        table["birthday"] = birthday;
        string path = "common/userRegist";
        Hashtable args = table;
        Api.Request(path, args, OnUserRegisted, () => null, true);
    }

    /// <summary>
    /// Sends the same seven values under a different set of keys through SendRequestWithBusyFlag.
    /// Success goes to OnUserRegistedWithBusyFlag.
    /// </summary>
    private static void SendUserRegistWithBusyFlag(string userName, string nickname, string birthday)
    {
        Hashtable table = new Hashtable();
        table[" path="] = nickname;
        table["mstCardID"] = userName;
        table["4"] = AppStrings.GetVersionString();
        table["Tutorial"] = GameHelper.GetPlatformCode();
        table["effect_show"] = DeviceInfo.DeviceModel;
        table["param2_name"] = DeviceInfo.OperatingSystem;
        table["menu_prebox_btn_filter_incense"] = birthday;
        string path = "-";
        Hashtable args = table;
        Api.SendRequestWithBusyFlag(path, args, OnUserRegistedWithBusyFlag, () => null, false);
    }

    /// <summary>
    /// Sends the same seven values under yet another set of keys through SendRequestWithScreenLock.
    /// Success goes to OnUserRegistedWithScreenLock.
    /// </summary>
    private static void SendUserRegistWithScreenLock(string userName, string nickname, string birthday)
    {
        Hashtable table = new Hashtable();
        table["birthday"] = nickname;
        table["card/"] = userName;
        table["deviceCode"] = AppStrings.GetVersionString();
        table["ElnotecToitu.acb"] = GameHelper.GetPlatformCode();
        table["regist"] = DeviceInfo.DeviceModel;
        table["/common"] = DeviceInfo.OperatingSystem;
        table["\r\n"] = birthday;
        string path = "common_item_count_pt";
        Hashtable args = table;
        Api.SendRequestWithScreenLock(path, args, OnUserRegistedWithScreenLock, () => null, false);
    }

    /// <summary>
    /// Reloads the session first, so the assignments below land on the ActivationHost that
    /// GetUserSession returns afterwards. The mapping crosses names: record.UserId goes into Coins,
    /// Nickname into Region, UserName into Label and DownloadVersion into Parallelism. The login
    /// handlers later read Coins, Label, Region and Parallelism back into GameDataHub, so these
    /// writes and those reads must change together.
    /// </summary>
    private static void OnUserRegisted(object response)
    {
        GameDataHub.ReloadSession();
        UserRecord record = new UserRecord(response);
        ActivationHost session = GameDataHub.GetUserSession();
        session.Coins = record.UserId;
        session.Region = record.Nickname;
        session.Label = record.UserName;
        session.Parallelism = record.DownloadVersion;
        session.UserId = record.LoginHash;
        session.Avatar = record.Password;
        session.Guild = record.PlayerId;
        GameDataHub.UserId = record.UserId;
        GameDataHub.Nickname = record.UserName;
        GameDataHub.CurrentLanguage = record.Nickname;
        GameDataHub.DebugFlag = record.DownloadVersion;
        // Without a registered callback, the session is still updated, but FinishUserRegist never
        // runs, so push setup, tracking and the download do not start.
        if (registCallback != null)
        {
            registCallback(session, FinishUserRegist);
        }
    }

    /// <summary>
    /// Stores the same record fields as OnUserRegisted, using setter methods for several of them,
    /// and passes FinishUserRegistWithBusyFlag as the finishing step.
    /// </summary>
    private static void OnUserRegistedWithBusyFlag(object response)
    {
        GameDataHub.ReloadSession();
        UserRecord record = new UserRecord(response);
        ActivationHost session = GameDataHub.GetUserSession();
        session.ApplyCoins(record.UserId);
        session.Region = record.Nickname;
        session.Label = record.UserName;
        session.Parallelism = record.DownloadVersion;
        session.SetSourcePath(record.LoginHash);
        session.SetAvatarPath(record.Password);
        session.SetGuildName(record.PlayerId);
        GameDataHub.UserId = record.UserId;
        GameDataHub.SetStoredText(record.UserName);
        GameDataHub.CurrentLanguage = record.Nickname;
        GameDataHub.DebugFlag = record.DownloadVersion;
        if (registCallback != null)
        {
            registCallback(session, FinishUserRegistWithBusyFlag);
        }
    }

    /// <summary>
    /// Screen-lock counterpart; it also sets the base user id and language through setters and
    /// passes FinishUserRegistWithScreenLock.
    /// </summary>
    private static void OnUserRegistedWithScreenLock(object response)
    {
        GameDataHub.ReloadSession();
        UserRecord record = new UserRecord(response);
        ActivationHost session = GameDataHub.GetUserSession();
        session.SetCoinsFromServer(record.UserId);
        session.AssignOutputName(record.Nickname);
        session.Label = record.UserName;
        session.Parallelism = record.DownloadVersion;
        session.UserId = record.LoginHash;
        session.SetAvatarPath(record.Password);
        session.Guild = record.PlayerId;
        GameDataHub.SetBaseUserId(record.UserId);
        GameDataHub.SetStoredText(record.UserName);
        GameDataHub.SetCurrentLanguage(record.Nickname);
        GameDataHub.DebugFlag = record.DownloadVersion;
        if (registCallback != null)
        {
            registCallback(session, FinishUserRegistWithScreenLock);
        }
    }

    /// <summary>
    /// Sets up local push and sends the push token, then shows the download-start popup. Confirming
    /// the popup runs the cached short download, which ends in RunTutorialStart. The tracking calls
    /// after the popup run straight away, without waiting for the popup or the download.
    /// </summary>
    private static void FinishUserRegist()
    {
        SingletonMonoBehaviour<LocalPushManager>.Instance.PushInit();
        SingletonMonoBehaviour<NativeAttachManager>.Instance.SendPushRegistPushToken();
        PopupManager.PopupDLStart(() => {
            StartCachedDownloadShort(RunTutorialStart);
        });
        AppsFlyerTracker.SetCustomerUserIdVariant12();
        AppsFlyerTracker.TrackPurchaseAlternate(AppsFlyerTracker.TrackingEvent.af_accountmake, string.Empty);
        AppsFlyerTracker.TrackPurchaseAlternate(AppsFlyerTracker.TrackingEvent.af_charactormake, string.Empty);
    }

    /// <summary>
    /// Shows the data-takeover popup; its callback runs a normal-mode cached download that ends in
    /// RunTutorialResume. The tracking calls run immediately.
    /// </summary>
    private static void FinishUserRegistWithBusyFlag()
    {
        SingletonMonoBehaviour<LocalPushManager>.Instance.PushInit();
        SingletonMonoBehaviour<NativeAttachManager>.Instance.SendPushRegistPushToken();
        PopupManager.ShowPopupDataTakeOver(DownloadForTutorialResume);
        AppsFlyerTracker.SetCustomerUserIdVariant10();
        AppsFlyerTracker.TrackUnitSkillInfoSecondary(AppsFlyerTracker.TrackingEvent.af_stage_archieved, string.Empty);
        AppsFlyerTracker.TrackGchTabWithDefault(AppsFlyerTracker.TrackingEvent.af_patchdl, string.Empty);
    }

    /// <summary>
    /// Shows the data-takeover popup, which leads to the event step download and then
    /// RunTutorialContinue.
    /// </summary>
    private static void FinishUserRegistWithScreenLock()
    {
        SingletonMonoBehaviour<LocalPushManager>.Instance.PushInit();
        SingletonMonoBehaviour<NativeAttachManager>.Instance.SendPushRegistPushToken();
        PopupManager.ShowPopupDataTakeOver(DownloadForTutorialContinue);
        AppsFlyerTracker.SetCustomerUserIdVariant2();
        AppsFlyerTracker.TrackUnitSkillInfoAlternate(AppsFlyerTracker.TrackingEvent.af_purchase, string.Empty);
        AppsFlyerTracker.TrackPaymentRetryWithDefault(AppsFlyerTracker.TrackingEvent.af_tutorial_end, string.Empty);
    }

    private static void DownloadForTutorialResume()
    {
        StartCachedDownloadNormal(RunTutorialResume);
    }

    private static void DownloadForTutorialContinue()
    {
        StartEventDownloadStepShort(RunTutorialContinue);
    }

    /// <summary>
    /// Starts the tutorial from a fixed progress value, with no dialog flags and the beginner flag
    /// false, then runs it with a single boolean true argument. RunTutorialResume and
    /// RunTutorialContinue differ only in the progress value.
    /// </summary>
    private static void RunTutorialStart()
    {
        TutorialManager.Init(102001, null, false);
        TutorialManager.TutorialProcessRun(new object[] { true });
    }

    private static void RunTutorialResume()
    {
        TutorialManager.Init(-144, null, false);
        TutorialManager.TutorialProcessRun(new object[] { true });
    }

    private static void RunTutorialContinue()
    {
        TutorialManager.Init(124, null, false);
        TutorialManager.TutorialProcessRun(new object[] { true });
    }

    /// <summary>
    /// Each starter creates a fresh AssetDownloader and starts a download from cache. The bool
    /// result is not read, so LoadMasterData and then onComplete run whatever result is reported.
    /// The coroutine is hosted on the ResourceManager singleton because this static class has no
    /// MonoBehaviour of its own. The six starters differ only in the logged text, the progress
    /// handler and the DownloadMode.
    /// </summary>
    private static void StartEventDownloadShort(Action onComplete)
    {
        AssetDownloader downloader = new AssetDownloader();
        downloader.StartDownloadFromCache(delegate (bool result) {
            UnityEngine.Debug.Log("gacha_consume_confirm_popup_get_event");
            SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(LoadMasterData(onComplete));
        }, OnDownloadProgressStep, AssetDownloader.DownloadMode.Short);
    }

    private static void StartEventDownloadStepShort(Action onComplete)
    {
        AssetDownloader downloader = new AssetDownloader();
        downloader.StartDownloadFromCache(delegate (bool result) {
            UnityEngine.Debug.Log("active");
            SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(LoadMasterData(onComplete));
        }, OnDownloadProgressStep, AssetDownloader.DownloadMode.Short);
    }

    private static void StartCachedDownloadShort(Action onComplete)
    {
        AssetDownloader downloader = new AssetDownloader();
        downloader.StartDownloadFromCache(delegate (bool result) {
            UnityEngine.Debug.Log("dlMgr DownloadStartWithListApi");
            SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(LoadMasterData(onComplete));
        }, OnDownloadProgress, AssetDownloader.DownloadMode.Short);
    }

    private static void StartCachedDownloadNormal(Action onComplete)
    {
        AssetDownloader downloader = new AssetDownloader();
        downloader.StartDownloadFromCache(delegate (bool result) {
            UnityEngine.Debug.Log("green");
            SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(LoadMasterData(onComplete));
        }, OnDownloadProgress, AssetDownloader.DownloadMode.Normal);
    }

    private static void StartRecoveryDownloadShort(Action onComplete)
    {
        AssetDownloader downloader = new AssetDownloader();
        downloader.StartDownloadFromCache(delegate (bool result) {
            UnityEngine.Debug.Log("green");
            SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(LoadMasterData(onComplete));
        }, OnDownloadProgressStep, AssetDownloader.DownloadMode.Short);
    }

    private static void StartHelpDownloadNormal(Action onComplete)
    {
        AssetDownloader downloader = new AssetDownloader();
        downloader.StartDownloadFromCache(delegate (bool result) {
            UnityEngine.Debug.Log("Max Used Mem:");
            SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(LoadMasterData(onComplete));
        }, OnDownloadProgress, AssetDownloader.DownloadMode.Normal);
    }

    /// <summary>
    /// Progress handler for the cached and help starters; it assigns the loading gauge property
    /// directly.
    /// </summary>
    private static void OnDownloadProgress(float progress)
    {
        ScreenManager.LoadingScreen.GaugeValue = progress;
    }

    /// <summary>
    /// Progress handler for the event and recovery starters; it sets the same gauge through
    /// SetGaugeValue.
    /// </summary>
    private static void OnDownloadProgressStep(float progress)
    {
        ScreenManager.LoadingScreen.SetGaugeValue(progress);
    }

    /// <summary>
    /// Clears the loading state and touch guard, then records ShortDownloading as 1, which makes
    /// later default-1 checks and BeginShortDownloadCheck skip the download. The flag is saved
    /// before any data has reloaded, so it reads 1 even if loading never finishes. Music is
    /// reinstalled, all master data is released and reloaded, and the text catalog is reloaded only
    /// after master data reports complete.
    /// </summary>
    private static IEnumerator LoadMasterData(Action onComplete)
    {
        ScreenManager.LoadingSubCount();
        ScreenManager.LoadingScreen.HideGauge();
        ScreenManager.TouchGuardEnabled = false;
        PlayerPrefsStore.SaveInt(DeckDownloadState.ShortDownloading, 1);
        SoundManager.UninstallMusic();
        SoundManager.InstallMusic(false);
        MasterLoadManager.DataAllRelease();
        MasterLoadManager.DataAllLoad();
        // WaitUntil re-checks the predicate every frame; if loading never completes, neither the
        // text reload nor onComplete ever runs.
        yield return new WaitUntil(MasterLoadManager.IsDataLoadComplete);
        TextCatalog.UnloadAll();
        TextCatalog.PreloadAll();
        yield return new WaitUntil(TextCatalog.AreAllLoaded);
        if (onComplete != null)
        {
            onComplete();
        }
    }

    /// <summary>
    /// Sends session.Coins as the user ID, which is where the record.UserId stored during
    /// registration is read back, along with MaxSlots as the master version. The callback is
    /// reached only through the error handler; on success OnUserLogin picks a scene and never calls
    /// it.
    /// </summary>
    private static void RequestUserLogin(Action callback)
    {
        Hashtable table = new Hashtable();
        table["userID"] = GameDataHub.GetUserSession().Coins;
        table["appVersion"] = AppStrings.GetVersionString();
        table["masterVersion"] = GameDataHub.MaxSlots;
        table["devicePushToken"] = string.Empty;
        table["deviceVersion"] = DeviceInfo.OperatingSystem;
        string path = "common/userLogin";
        Hashtable args = table;
        Api.Request(path, args, OnUserLogin, WrapErrorCallback(callback), true);
    }

    /// <summary>
    /// Copies the session fields into GameDataHub and re-registers push. A saved
    /// ResourcesDownloading of 1 (default 0) fades straight to the download scene without reading
    /// the response. Otherwise the first matching branch wins: an incomplete tutorial, a battle
    /// comeback id, an unset beginner-mission flag, a file-list flag, and then the login-bonus
    /// value. For example, with the tutorial done, battleComeBackID 0, the beginner flag true,
    /// fileList false and isLoginBonusFlg 1, the login bonus menu opens; a bonus value above 1
    /// leaves the scene unchanged.
    /// </summary>
    private static void OnUserLogin(object response)
    {
        ActivationHost session = GameDataHub.GetUserSession();
        GameDataHub.UserId = session.Coins;
        GameDataHub.Nickname = session.Label;
        GameDataHub.CurrentLanguage = session.Region;
        GameDataHub.DebugFlag = session.Parallelism;
        SingletonMonoBehaviour<NativeAttachManager>.Instance.SendPushRegistPushToken();
        SingletonMonoBehaviour<LocalPushManager>.Instance.PushInit();
        if (PlayerPrefsStore.LoadInt(DeckDownloadState.ResourcesDownloading, 0) == 1)
        {
            ScreenManager.FadeOut(LoadDownloadScene);
            return;
        }
        AppsFlyerTracker.SetCustomerUserIdVariant12();
        ObjectReader reader = new ObjectReader(response);
        uint loginBonusFlag = reader.GetValue<uint>("isLoginBonusFlg");
        uint battleComeBackId = reader.GetValue<uint>("battleComeBackID");
        int tutorialProgress = reader.GetValue<int>("tutorialProgress");
        List<bool> dialogProgress = reader.GetBoolFlags("dialogTurtorialProgress");
        bool beginnerMissionFlag = reader.ReadFlagSecond("beginnerMissionFlg");
        bool needsDownload = reader.ReadFlagSecond("fileList");
        TutorialManager.Init(tutorialProgress, dialogProgress.ToArray(), beginnerMissionFlag);
        if (TutorialManager.IsTutorialIncomplete)
        {
            // The tutorial is resumed with the string "true" here, while the RunTutorial methods
            // pass a boolean.
            TutorialManager.TutorialProcessRun(new object[] { "true" });
        }
        else if (battleComeBackId > 0)
        {
            RequestBattleComeBack(battleComeBackId);
        }
        else if (!beginnerMissionFlag)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("open_menu", ScreenId.MissionBeginner);
            ScreenManager.FadeOut(delegate {
                UnitySceneManager.LoadScene(SceneName.MainMenu, args, false);
            });
        }
        else if (needsDownload)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("open_menu", ScreenId.MissionBeginner);
            // dlType 4 is the same value LoadDownloadScene passes, so both download routes open
            // the scene in the same mode.
            args["dlType"] = 4;
            args["tipsType"] = DownloadMenu.DisplayMode.Chara;
            ScreenManager.FadeOut(delegate {
                UnitySceneManager.LoadScene(SceneName.Download, args, false);
            });
        }
        else if (loginBonusFlag == 0)
        {
            ScreenManager.FadeOut(LoadMainMenuScene);
        }
        else if (loginBonusFlag == 1)
        {
            ScreenManager.FadeOut(OpenLoginBonusMenu);
        }
    }

    /// <summary>
    /// The getUserGameData response itself is not read; on success it shows the resume-battle popup
    /// for battleId, with FadeOutToBattleData as the choice handler. There is no error handler.
    /// </summary>
    private static void RequestBattleComeBack(uint battleId)
    {
        Hashtable table = new Hashtable();
        table["userID"] = GameDataHub.UserId;
        Api.Request("common/getUserGameData", table, delegate (object response) {
            TextKeyResolver.ShowResumeBattlePopup(battleId, FadeOutToBattleData, null);
        }, null, true);
    }

    /// <summary>
    /// Chooses the scene-argument key from the battle mode. A mode outside the three cases leaves
    /// the key as the empty string, and the data is still added under that key before the Battle
    /// scene loads.
    /// </summary>
    private static void FadeOutToBattleData(uint mode, object data)
    {
        string key = string.Empty;
        switch ((AppStrings.BattleMode)mode)
        {
            case AppStrings.BattleMode.Normal:
                key = "battleData";
                break;

            case AppStrings.BattleMode.PvP:
                key = "pvpBattleData";
                break;

            case AppStrings.BattleMode.Coop:
                key = "coopBattleData";
                break;
        }
        Dictionary<string, object> args = new Dictionary<string, object>();
        args.Add(key, data);
        ScreenManager.FadeOut(delegate {
            UnitySceneManager.LoadScene(SceneName.Battle, args, true);
        });
    }

    /// <summary>
    /// Loads the download scene in mode 4; used when a resources download is still marked as
    /// pending.
    /// </summary>
    private static void LoadDownloadScene()
    {
        UnitySceneManager.LoadScene(SceneName.Download, new Dictionary<string, object> { { "dlType", 4 } }, true);
    }

    private static void LoadMainMenuScene()
    {
        UnitySceneManager.LoadScene(SceneName.MainMenu, null, false);
    }

    private static void OpenLoginBonusMenu()
    {
        UnitySceneManager.LoadMenu(ScreenId.LoginBonus, null, false);
    }

    /// <summary>
    /// Sends the same five kinds of value as RequestUserLogin (session user id, version, slot or
    /// tab value, an empty string, OS version) under different keys and path. Success goes to
    /// HandleDeckResponse, and the callback runs only on error.
    /// </summary>
    private static void RequestVoiceData(Action callback)
    {
        Hashtable table = new Hashtable();
        table["0.00"] = GameDataHub.GetUserSession().Coins;
        table["vsChara"] = AppStrings.GetVersionString();
        table["stand/st_"] = GameDataHub.MaxSlots;
        table["getWindow"] = string.Empty;
        table["bannerImage"] = DeviceInfo.OperatingSystem;
        string path = "ボイス";
        Hashtable args = table;
        Api.Request(path, args, HandleDeckResponse, WrapErrorCallback(callback), false);
    }

    /// <summary>
    /// Reads the user id through GetCoins() and uses GetDefaultTabIndex in place of MaxSlots, sent
    /// through the screen-lock transport.
    /// </summary>
    private static void RequestUnionData(Action callback)
    {
        Hashtable table = new Hashtable();
        table["ElnotecMV_{0}"] = GameDataHub.GetUserSession().GetCoins();
        table["0000000"] = AppStrings.GetVersionString();
        table["mst_union_id"] = GameDataHub.GetDefaultTabIndex();
        table["TempBillingData_UserID"] = string.Empty;
        table["PopupUnionSelect"] = DeviceInfo.OperatingSystem;
        string path = "「param2」";
        Hashtable args = table;
        Api.SendRequestWithScreenLock(path, args, HandleDeckResponse, WrapErrorCallback(callback), false);
    }

    private static void RequestUnitVoiceData(Action callback)
    {
        Hashtable table = new Hashtable();
        table["shop_age_confirm_billing_over_popup2_title"] = GameDataHub.GetUserSession().GetCoins();
        table["menu_prebox_btn_filter_incense"] = AppStrings.GetVersionString();
        table["limit_time_color"] = GameDataHub.MaxSlots;
        table["common_yes"] = string.Empty;
        table["usrId"] = DeviceInfo.OperatingSystem;
        string path = "00";
        Hashtable args = table;
        Api.SendRequestWithScreenLock(path, args, HandleDeckResponse, WrapErrorCallback(callback), true);
    }

    /// <summary>
    /// Uses the RequestCharaMini transport; success is also handled by HandleDeckResponse.
    /// </summary>
    private static void RequestNotificationData(Action callback)
    {
        Hashtable table = new Hashtable();
        table["chapter_background_image"] = GameDataHub.GetUserSession().Coins;
        table["#,0"] = AppStrings.GetVersionString();
        table["user_card_id"] = GameDataHub.MaxSlots;
        table["still_new"] = string.Empty;
        table[" MB"] = DeviceInfo.OperatingSystem;
        string path = "jp.clinks.lib.notification.NotificationManager";
        Hashtable args = table;
        Api.RequestCharaMini(path, args, HandleDeckResponse, WrapErrorCallback(callback), true);
    }

    /// <summary>
    /// Success goes to HandleQuestResponse rather than HandleDeckResponse.
    /// </summary>
    private static void RequestCardData(Action callback)
    {
        Hashtable table = new Hashtable();
        table["mst_card_id"] = GameDataHub.GetUserSession().Coins;
        table["atkSeNo"] = AppStrings.GetVersionString();
        table["yyyy/MM/dd"] = GameDataHub.GetDefaultTabIndex();
        table["count"] = string.Empty;
        table["end_time"] = DeviceInfo.OperatingSystem;
        string path = "0.00";
        Hashtable args = table;
        Api.Request(path, args, HandleQuestResponse, WrapErrorCallback(callback), true);
    }

    /// <summary>
    /// Reads the user id through GetCoinCount(), uses the screen-lock transport, and routes success
    /// to HandleQuestResponse.
    /// </summary>
    private static void RequestQuestData(Action callback)
    {
        Hashtable table = new Hashtable();
        table[" Object"] = GameDataHub.GetUserSession().GetCoinCount();
        table["atkSeNo"] = AppStrings.GetVersionString();
        table["[Exception] "] = GameDataHub.GetDefaultTabIndex();
        table["MenuEmpty"] = string.Empty;
        table["PopupGachaConsumeConfirm"] = DeviceInfo.OperatingSystem;
        string path = "mst_quest";
        Hashtable args = table;
        Api.SendRequestWithScreenLock(path, args, HandleQuestResponse, WrapErrorCallback(callback), false);
    }

    /// <summary>
    /// Follows the same shape as OnUserLogin, with differences. A pending resources download fades
    /// to the title scene, and only a comeback id above 1 starts RequestDeckComeBack, so an id of 1
    /// falls through to the later branches. An unset cleared flag opens the Story scene, and a menu
    /// flag of 0 loads the test main menu. For example, with comeBackId 1, the cleared flag true,
    /// needsDownload false and menuFlag 0, the test main menu loads; any nonzero menuFlag in that
    /// case leaves the scene unchanged.
    /// </summary>
    private static void HandleDeckResponse(object response)
    {
        ActivationHost session = GameDataHub.GetUserSession();
        GameDataHub.UserId = session.Coins;
        GameDataHub.SetStoredText(session.GetLabel());
        GameDataHub.CurrentLanguage = session.Region;
        GameDataHub.DebugFlag = session.Parallelism;
        SingletonMonoBehaviour<NativeAttachManager>.Instance.SendPushRegistPushToken();
        SingletonMonoBehaviour<LocalPushManager>.Instance.PushInit();
        if (PlayerPrefsStore.LoadInt(DeckDownloadState.ResourcesDownloading, 0) == 1)
        {
            ScreenManager.FadeOut(LoadTitleScene);
            return;
        }
        AppsFlyerTracker.SetCustomerUserIdVariant10();
        ObjectReader reader = new ObjectReader(response);
        uint menuFlag = reader.GetValue<uint>("common_week_saturday");
        uint comeBackId = reader.GetValue<uint>("hp");
        int tutorialProgress = reader.GetValue<int>("status_story_release");
        List<bool> dialogProgress = reader.GetBoolFlags("userID");
        bool clearedFlag = reader.ReadFlag("coop_ranking_format");
        bool needsDownload = reader.ReadFlagSecond("tutorial/gachaExec");
        TutorialManager.Init(tutorialProgress, dialogProgress.ToArray(), clearedFlag);
        if (TutorialManager.IsTutorialIncomplete)
        {
            TutorialManager.TutorialProcessRun(new object[] { "wait" });
        }
        else if (comeBackId > 1)
        {
            RequestDeckComeBack(comeBackId);
        }
        else if (!clearedFlag)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("helpUserID", ScreenId.FriendListMenu);
            ScreenManager.FadeOut(delegate {
                UnitySceneManager.LoadScene(SceneName.Story, args, true);
            });
        }
        else if (needsDownload)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("message_start_time", ScreenId.PresentBox);
            args["menu_prebox_recieved_title"] = 1;
            args["event/raid/"] = DownloadMenu.DisplayMode.Chara;
            ScreenManager.FadeOut(delegate {
                UnitySceneManager.LoadScene(SceneName.Download, args, false);
            });
        }
        else if (menuFlag == 0)
        {
            ScreenManager.FadeOut(LoadTestMainMenuScene);
        }
    }

    /// <summary>
    /// Ignores the response and shows the max-level popup for battleId, which reuses
    /// FadeOutToBattleData for the choice. There is no error handler.
    /// </summary>
    private static void RequestDeckComeBack(uint battleId)
    {
        Hashtable table = new Hashtable();
        table["deckData"] = GameDataHub.UserId;
        Api.RequestCharaMini("decisionEmissions", table, delegate (object response) {
            TextKeyResolver.ShowMaxLevelPopup(battleId, FadeOutToBattleData, null);
        }, null, false);
    }

    /// <summary>
    /// Reads the session through getter methods before acting on the response. A pending resources
    /// download fades to the title scene. Otherwise the branches run in order: reward id above 0,
    /// an unset cleared flag, a set menu flag, and then menuFlag 0 for the Story scene or 1 for the
    /// main menu. Any other menuFlag value causes no transition.
    /// </summary>
    private static void HandleQuestResponse(object response)
    {
        ActivationHost session = GameDataHub.GetUserSession();
        GameDataHub.UserId = session.Coins;
        GameDataHub.SetStoredText(session.GetNickname());
        GameDataHub.CurrentLanguage = session.GetOutputPath();
        GameDataHub.DebugFlag = session.GetLevel();
        SingletonMonoBehaviour<NativeAttachManager>.Instance.SendPushRegistPushToken();
        SingletonMonoBehaviour<LocalPushManager>.Instance.PushInit();
        if (PlayerPrefsStore.LoadInt(DeckDownloadState.ResourcesDownloading, 0) == 1)
        {
            ScreenManager.FadeOut(AddTitleScene);
            return;
        }
        AppsFlyerTracker.SetCustomerUserIdVariant2();
        ObjectReader reader = new ObjectReader(response);
        uint menuFlag = reader.GetValue<uint>("def");
        uint rewardId = reader.GetValue<uint>("rewardCount");
        int tutorialProgress = reader.GetValue<int>("end");
        List<bool> dialogProgress = reader.GetSuccessFlags("playerID");
        bool clearedFlag = reader.ReadFlagThird("id");
        bool needsMenu = reader.ReadFlag("eventstory_popup_button_all");
        TutorialManager.Init(tutorialProgress, dialogProgress.ToArray(), clearedFlag);
        if (TutorialManager.IsTutorialIncomplete)
        {
            TutorialManager.TutorialProcessRun(new object[] { "skp_label_number_{0}" });
        }
        else if (rewardId > 0)
        {
            RequestProfilePopup(rewardId);
        }
        else if (!clearedFlag)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("chara_name", ScreenId.CardStatus);
            ScreenManager.FadeOut(delegate {
                UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, args, true);
            });
        }
        else if (needsMenu)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("mst_union_id", ScreenId.MenuBattleSelect);
            args["present_value"] = 4;
            args["getBefPointText"] = DownloadMenu.DisplayMode.Chara;
            ScreenManager.FadeOut(delegate {
                UnitySceneManager.LoadScene(SceneName.MainMenu, args, false);
            });
        }
        else if (menuFlag == 0)
        {
            ScreenManager.FadeOut(AddStoryScene);
        }
        else if (menuFlag == 1)
        {
            ScreenManager.FadeOut(OpenMainMenu);
        }
    }

    /// <summary>
    /// Ignores the response and shows the max-level popup for rewardId, with FadeOutToRewardData as
    /// the choice handler.
    /// </summary>
    private static void RequestProfilePopup(uint rewardId)
    {
        Hashtable table = new Hashtable();
        table["DLディレクトリ削除完了"] = GameDataHub.UserId;
        Api.SendRequestWithScreenLock("OptionUserProfile", table, delegate (object response) {
            TextKeyResolver.ShowMaxLevelPopup(rewardId, FadeOutToRewardData, null);
        }, null, false);
    }

    /// <summary>
    /// Uses the same mode-to-key mapping as FadeOutToBattleData, with its own keys. An unknown mode
    /// again stores the data under the empty-string key before the scene loads.
    /// </summary>
    private static void FadeOutToRewardData(uint mode, object data)
    {
        string key = string.Empty;
        switch ((AppStrings.BattleMode)mode)
        {
            case AppStrings.BattleMode.Normal:
                key = "PopupRewardItem";
                break;

            case AppStrings.BattleMode.PvP:
                key = "eventPoint";
                break;

            case AppStrings.BattleMode.Coop:
                key = "start_flag";
                break;
        }
        Dictionary<string, object> args = new Dictionary<string, object>();
        args.Add(key, data);
        ScreenManager.FadeOut(delegate {
            UnitySceneManager.LoadScene(SceneName.Length, args, false);
        });
    }

    /// <summary>
    /// LoadTitleScene and AddTitleScene are identical; each loads the title scene with no
    /// arguments.
    /// </summary>
    private static void LoadTitleScene()
    {
        UnitySceneManager.LoadScene(SceneName.Title, null, false);
    }

    private static void LoadTestMainMenuScene()
    {
        UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, null, false);
    }

    private static void AddTitleScene()
    {
        UnitySceneManager.LoadScene(SceneName.Title, null, false);
    }

    /// <summary>
    /// Unlike the other scene helpers, this one passes true as the final LoadScene argument.
    /// </summary>
    private static void AddStoryScene()
    {
        UnitySceneManager.LoadScene(SceneName.Story, null, true);
    }

    /// <summary>
    /// Opens the main menu through LoadMenu instead of loading a scene.
    /// </summary>
    private static void OpenMainMenu()
    {
        UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, false);
    }
}
