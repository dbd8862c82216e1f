/*
 * Runs the title screen. Start shows the app version and, when the stored session has a user ID,
 * the ID label and the redownload button. It then picks a voice clip and fades in. Once the title
 * animation reaches its state, the clip plays and input is enabled. Update shows the tap-to-start
 * image only while no popup, touch guard or offline mode is active. Tapping start goes to the
 * short download check for a known user, syncs user data after a settings refresh, or shows the
 * terms of service and starts registration.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// タイトルメニュー
/// </summary>
public class TitleMenu : BaseMenu
{
    public enum BattleType
    {
        NONE = 0,
        BATTLE,
        PVP_BATTLE,
        EVENT_BATTLE,
    }

    [SerializeField]
    private Text m_AppVersionLbl;
    [SerializeField]
    private Text m_UserIdLbl;
    [SerializeField]
    private GameObject m_RedownloadButton;
    [SerializeField]
    private Animator m_TitleAnim;
    [SerializeField]
    private GameObject m_DataSettingBtn;
    [SerializeField]
    private GameObject m_ContactBtn;
    [SerializeField]
    private Image m_TouchStartObj;

    private string m_userId = string.Empty;
    /// <summary>
    /// Hashed full path of the title state, which CoTitleAnimation passes to IsAnimationReached
    /// together with WAIT_TIME.
    /// </summary>
    private readonly int m_TitleHash = Animator.StringToHash("Base Layer.Title");
    private bool m_bVoiceFlg = false;
    private bool m_bInputEnable = false;
    //サウンド
    private string m_VoiceID = string.Empty;
    /// <summary>
    /// Mirrors whether m_TouchStartObj is enabled, so Update touches the image only when the
    /// blocked state changes, not every frame.
    /// </summary>
    private bool touchFlg = false;

    private const float WAIT_TIME = 0.4f;
    /// <summary>
    /// Formatted with "00" in Start, this gives the cue sheet name that matches the .acb file whose
    /// presence sets m_bVoiceFlg.
    /// </summary>
    private const string VOICE_CUE_SHEET = "ElnotecMV_{0}";

    /// <summary>
    /// 初期化
    /// </summary>
    private void Start()
    {
        ScreenManager.TutorialTapGuardEnabled = false;

        // The contact button is hidden only for the InReview build type.
        m_ContactBtn.SetActive(GameDataHub.CurrentBuildType != Elnotec.BuildEnvironment.InReview);

        // バージョン
        m_AppVersionLbl.text = string.Format(CKBDIADJDJI.NHLCJEONIKK, AppStrings.GetVersionString());

        // 端末から認証情報取得
        var auth = GameDataHub.GetUserSession();
        string auth_uid = auth.UserId;
        // An empty ID means the device has no registered account yet, so OnClickGameStart takes
        // the registration branch because m_userId stays empty.
        if (!string.IsNullOrEmpty(auth_uid))
        {
            m_UserIdLbl.gameObject.SetActive(true);
            m_UserIdLbl.text = string.Format(CKBDIADJDJI.JJDOIGGKMIP, GameDataHub.GetUserSession().Guild);

            m_userId = auth_uid;
            GameDataHub.UserId = GameDataHub.GetUserSession().Coins;

            m_RedownloadButton.SetActive(true);
        }
        else
        {
            m_UserIdLbl.gameObject.SetActive(false);
            m_RedownloadButton.SetActive(false);
        }

        CommonUI.Hide();

        // ボイス読み込み
        string soundDir = System.IO.Path.Combine(GameHelper.GetCachePath(), "sound");
        // Whether the cached cue sheet file exists decides if m_VoiceID is played later as a voice
        // or as a sound effect.
        m_bVoiceFlg = TransferHelper.PathExists(System.IO.Path.Combine(soundDir, "ElnotecMV_00.acb"));
        if (m_bVoiceFlg)
        {
            // The previous story voice is uninstalled first, so the title cue sheet replaces
            // whatever was installed.
            SoundManager.UninstallStoryVoice();
            SoundManager.InstallStoryVoice(string.Format(VOICE_CUE_SHEET, "00"), null);
            m_VoiceID = AppStrings.HomeSceneId;
            CharaRecord[] charaList = MasterDataTable<CharaRecord>.GetAllRecords();
            if (charaList != null)
            {
                // The int overload of Random.Range excludes the upper bound, so with 10 records
                // the index is 0 to 9.
                int index = Random.Range(0, charaList.Length);
                uint charaId = charaList[index].CharaId;
                CharaMessage[] messageList = MasterDataTable<CharaMessage>.GetAllRecords();
                if (messageList != null)
                {
                    // The first message of the chosen character with type 15 wins; if none
                    // matches, m_VoiceID keeps the home scene ID set above.
                    for (int i = 0; i < messageList.Length; i++)
                    {
                        if (messageList[i].CharaId == charaId &&
                             (int)messageList[i].MessageType == 15)
                        {
                            m_VoiceID = messageList[i].VoiceFileName;
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            m_VoiceID = AppStrings.HomeSceneId;
        }

        // アニメーション開始
        m_TitleAnim.enabled = true;
        // フェードイン
        ScreenManager.FadeIn(() =>
        {
            // This runs only after the fade-in ends: BGM starts, the back key is bound to the exit
            // popup and unlocked, then the coroutine waits for the animation.
            SoundManager.PlayBGM(AppStrings.SceneId.Title);
            InputManager.BackKeyEventPush(GameDataHub.ShowExitPopup2);
            InputManager.BackKeyEventLock(false);
            StartCoroutine(CoTitleAnimation(() =>
            {
                if (m_bVoiceFlg)
                {
                    SoundManager.PlayVoiceName(m_VoiceID, null);
                }
                else
                {
                    SoundManager.PlaySE(
                        m_VoiceID, null, false);
                }
                // Set last, so taps are ignored until the animation has reached its state and the
                // clip has started.
                m_bInputEnable = true;
            }));
        });
    }

    /// <summary>
    /// 更新
    /// </summary>
    private void Update()
    {
        // フェーダー以外のポップアップ表示中もしくはフェード中はタッチできなくする
        if (PopupManager.OpenPopupCount > 0 || ScreenManager.TouchGuardEnabled || Api.IsOfflineMode)
        {
            // A popup, an active touch guard or offline mode hides the start image; it reappears
            // on the first frame with none of these.
            if (touchFlg)
            {
                m_TouchStartObj.enabled = false;
                touchFlg = false;
            }
        }
        else
        {
            if (!touchFlg)
            {
                touchFlg = true;
                m_TouchStartObj.enabled = true;
            }
        }
    }

    /// <summary>
    /// アニメーション
    /// </summary>
    private IEnumerator CoTitleAnimation(System.Action onFinished = null)
    {
        // アニメーションが指定位置まで進むのを待つ
        bool isReached = false;
        while (!isReached)
        {
            // Polls once per frame; the callback runs only after this returns true.
            isReached = GameDataHub.IsAnimationReached(m_TitleAnim, m_TitleHash, WAIT_TIME);
            yield return null;
        }

        // コールバック
        if (onFinished != null)
        {
            onFinished();
        }
    }

    /// <summary>
    /// データ読込～Battleシーンに遷移
    /// </summary>
    public void OnClickGameStart()
    {
        // Taps before the title animation callback do nothing.
        if (!m_bInputEnable) return;
        SoundManager.PlaySE(2u);
        // The guard blocks further touches, and Update also hides the start image while it stays
        // on.
        ScreenManager.TouchGuardEnabled = true;

        if (!string.IsNullOrEmpty(m_userId))
        {
            StartupFlow.BeginShortDownloadCheck(
                null);
        }
        else
        {
            // When busy, a popup asks to confirm, and its confirm action refreshes the session
            // settings with the result passed to OnRefreshSettings.
            if (GameDataHub.IsBusy())
            {
                PopupManager.ShowPopupData(CKBDIADJDJI.FEBJOGENCLJ, CKBDIADJDJI.KEBJAJMIOBN,
                    1, 
                    1,
                    () => GameDataHub.GetUserSession().RefreshSettings(OnRefreshSettings),
                    null);
            }
            else
            {
                PopupManager.ShowPopupTermsOfService(() => StartUserRegist());
            }
        }
    }

    /// <summary>
    /// 認証情報の確認結果
    /// </summary>
    private void OnRefreshSettings(bool result)
    {
        if (result)
        {
            // A successful refresh syncs user data before the download check; a failed one offers
            // registration instead.
            StartCoroutine(CoLoadUserData());
        }
        else
        {
            PopupManager.ShowPopupData(CKBDIADJDJI.DCPFPLBLJAE, CKBDIADJDJI.LIAICKOHCGE,
                2,
                2,
                () => StartUserRegist(),
                null);
        }
    }

    /// <summary>
    /// ユーザー登録開始
    /// </summary>
    private void StartUserRegist()
    {
        // The registration flow runs its confirm steps as a coroutine on this object. A Unity
        // coroutine stops when its object is deactivated, as OnExit does.
        StartupFlow.BeginUserRegistLambda((host, callback) => StartCoroutine(CoConfirmSequence(host, callback)));
    }

    /// <summary>
    /// ユーザーデータ読込
    /// </summary>
    private IEnumerator CoLoadUserData()
    {
        bool isSynced = false;
        // The sync result is ignored. The coroutine continues as soon as the callback fires, then
        // copies the session value and starts the download check.
        GameDataHub.RequestMainSync(result => isSynced = true);
        yield return new WaitUntil(() => isSynced);

        GameDataHub.UserId = GameDataHub.GetUserSession().Coins;
        StartupFlow.BeginShortDownloadCheck(null);
    }

    /// <summary>
    /// 登録後の各種処理を順に実行
    /// </summary>
    private IEnumerator CoConfirmSequence(ActivationHost host, System.Action onFinished)
    {
        bool isRefreshed = false;
        // Each step waits for its own callback before starting the next, so refresh, export and
        // index load never overlap. Their results are ignored, and onFinished runs after all
        // three.
        host.BeginRefresh(result => isRefreshed = true);
        yield return new WaitUntil(() => isRefreshed);

        bool isExported = false;
        host.BeginExport(result => isExported = true);
        yield return new WaitUntil(() => isExported);

        bool isIndexLoaded = false;
        host.BeginIndexLoad(result => isIndexLoaded = true);
        yield return new WaitUntil(() => isIndexLoaded);

        onFinished();
    }

    public void OnClickContact()
    {
        SoundManager.PlaySE(2u);
        GameDataHub.OpenLoginUrl();
    }

    // 設定ボタン押下処理
    public void OnClickSettings()
    {
        SoundManager.PlaySE(2u);

        bool bPurchase = false;
        System.Action<ActivationHost, System.Action> fDataSaveCB =
            (host, callback) => SingletonMonoBehaviour<MainManager>.Instance.DataSaveCallback(host, callback);
        // The confirm popup gets the main manager's save callback and a purchase flag that is
        // always false here.
        GameDataHub.ShowConfirmPopup2(fDataSaveCB, bPurchase);

    }

    /// <summary>
    /// リペアボタン押下処理
    /// </summary>
    public void OnClickRepair()
    {
        SoundManager.PlaySE(2u);
        PopupManager.ShowPopupData(CKBDIADJDJI.BEHDIDNENEM, CKBDIADJDJI.DJJBADDLNBJ,
            1, 
            1, 
            () => 
            {
                // An unset preference reads as 0, so the short download runs first and then the
                // redownload; any other value goes straight to the redownload.
                if (PlayerPrefsStore.LoadInt(DeckDownloadState.ShortDownloading, 0) == 0)
                {
                    StartupFlow.BeginShortDownloadPublic(() => StartRedownload());
                }
                else
                {
                    StartRedownload();
                }
            },
            null);
    }

    /// <summary>
    /// ダウンロード画面へ遷移
    /// </summary>
    private void StartRedownload()
    {
        SoundManager.PlaySE(2u);
        // The list file is deleted before the fade, so it is gone by the time the Download scene
        // loads.
        AssetDownloader.DeleteDllListFile();
        ScreenManager.FadeOut(() => UnitySceneManager.LoadScene(SceneName.Download, null, false));
    }

    public override void OnExit()
    {
        // After the base exit logic, the menu object is deactivated, which also stops any
        // coroutines it is still running.
        base.OnExit();
        gameObject.SetActive(false);
    }
}
