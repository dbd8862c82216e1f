/*
 * Runs a battle scene as a per-frame state machine. Update calls BattleUpdate, which dispatches on
 * the current BattleMode to a handler, and each handler sets the next mode when its work, a
 * coroutine or an API callback finishes. InitBattleData must supply the quest data first; until
 * then ModeInit returns without doing anything. Along the path shown, ModeInit starts resource
 * loading, ModeCreateResourceFirst builds the characters and labels, ModeCrateRessourceEveryTime
 * prepares each wave, and ModeStart plays the entry effect before ModeMainLoop steps through the
 * wave's battle log. The skip flag makes BattleUpdate repeat its dispatch within one frame and
 * swaps each entry effect for its instant version.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 戦闘シーンの処理を行います。
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    /// <summary>
    /// マネージャーが更新する最小時間
    /// </summary>
    public static float masterDeltaTime {
        // The frame delta is scaled by the manager's rate. For example, a delta of 0.016 at rate 2
        // gives 0.032. With no instance the factor is 1, so callers outside a battle get the plain
        // game delta.
        get { return GameTime.DeltaTime * (HasInstance ? Instance.masterTimeRate : 1f); }
    }

    /// <summary>
    /// マネージャーが更新する時間
    /// 戦闘が始まっていないときは1が返る
    /// </summary>
    public static float masterTimeScale {
        // Returns the same rate used by masterDeltaTime, falling back to 1 when no manager
        // instance exists.
        get { return HasInstance ? Instance.masterTimeRate : 1f; }
    }

    //勝利演出を終えるためのオブジェクト
    [SerializeField]
    BattleResultWaveEnd m_WaveEndObj;

    /// <summary>
    /// The UI manager does the heal gauge, wave number, army name and all the slide and fade moves
    /// of the entry effects.
    /// </summary>
    [SerializeField]
    BattleUI m_BattleUIMgr = null;      //BattleUIの管理用
    [SerializeField]
    BattleResultManager m_ResultMgr;

    /// <summary>
    /// Initialized once with the first background sprite when the first resources are built.
    /// </summary>
    [SerializeField]
    BattleBGControl m_BGCtr = null;     //BGCtrl用

    /// <summary>
    /// These three roots are only exposed through the read-only properties below; this class does
    /// not use them directly.
    /// </summary>
    [SerializeField]
    BattleMoveEffect m_RootActionObj;   //アクションを管理する際の親オブジェクト
    [SerializeField]
    BattleMoveEffect m_PlayerRootActionObj; //PlayerChara受けのアクションを管理する際の親オブジェクト
    [SerializeField]
    BattleMoveEffect m_EnemyRootActionObj;  //EnemyChara受けのアクションを管理する際の親オブジェクト

    /// <summary>
    /// While this menu reports itself active, BattleUpdate returns at once, so the whole state
    /// machine pauses.
    /// </summary>
    [SerializeField]
    BattleMenu m_BattleMenu;    //バトルのメニュー用

    /// <summary>
    /// Multiplier applied to GameTime.DeltaTime by masterDeltaTime. Init sets it to 1, and
    /// ChangeSpeed replaces it.
    /// </summary>
    float m_masterTimeRate;                                 //スキップなどによる更新の速度
    BattleManager.BattleMode m_BattleMode;                  //バトルのモード
    /// <summary>
    /// Sub-state used only inside MainLoop. Start reads the current log entry, Wait idles while
    /// that entry is acted out, and End advances the log index.
    /// </summary>
    BattleManager.ModeState m_ModeState;                    //モードの内のステート
    BattleManager.BattleType m_BattleType;                  //バトルのタイプ
    uint m_AreaId;                                          //エリアのID
    BattleCharaManager m_BtPlayerManager;                   //プレイヤーキャラを管理する
    BattleCharaManager m_BtEnemyManager;                    //エネミーキャラを管理する

    /// <summary>
    /// Null until InitBattleData runs. ModeInit waits on it, and CheckLastTurnLater treats null as
    /// the last turn.
    /// </summary>
    QuestData m_battleData;                             //バトルに関するデータ
    /// <summary>
    /// Holds the same List object as the current wave's BattleLogs, not a copy. The list is
    /// reassigned per wave and after ReloadBattleData splices it.
    /// </summary>
    List<BattleDataRecord> m_Battle_log;                //バトルログ
    /// <summary>
    /// Counts turn changes seen while advancing the log: it rises only when the next entry's
    /// BattleTurn differs from the previous one.
    /// </summary>
    int m_NowTurn;                                          //現在のターン
    int m_NowWaveNum;                                       //現在のWave
    /// <summary>
    /// Index into m_Battle_log that GetBattleLog and ModeMainLoop read. The End state of the main
    /// loop increments it.
    /// </summary>
    int m_NowBattleLogCount;                                //Waveの現在のログ配列番号
    /// <summary>
    /// Sized one less than the maximum character count in Init.
    /// </summary>
    int[] m_RejectHealCountList;                            //それぞれの仲間に対しての回復選択数のリスト

    /// <summary>
    /// Stays null until InitBattleResultData stores the server result; IsNullResultData reports
    /// this.
    /// </summary>
    EventDataResponse m_ResultData = null;                 //リザルト情報用
    List<RewardPresentData> m_GetRewardData = null;    //報酬のオブジェクト

    //ロードしてきたバトルのキャラクター情報
    //プレイヤー
    StoryChara[] m_CharaObjList;                                //プレイヤーキャラ
    /// <summary>
    /// Player resource arrays are parallel and indexed by player slot. Each must hold at least as
    /// many entries as the player cards built in ModeCreateResourceFirst.
    /// </summary>
    Sprite[] m_CharaThumSprList;                                //プレイヤーキャラのサムネイルのリスト
    Sprite[] m_CharaCardSprList;                                //プレイヤーキャラのカードの画像のリスト
    Sprite[] m_CardStandSprList;                                //プレイヤーキャラのカードの立ち絵の画像のリスト
    GameObject[] m_CharaCardSkillEffList;                       //プレイヤーキャラのカードのスキルエフェクト用オブジェクト
    GameObject[] m_CharaAtkEffList;                             //プレイヤーキャラの通常エフェクト用オブジェクト
    GameObject[] m_CharaCrtAtkEffList;                          //プレイヤーキャラのクリティカルエフェクト用オブジェクト

    //エネミー
    //Waveに関しては個々だけ別であり、他の2つは同じ
    List<Sprite[]> m_EnemySprList;                              //Wave事のEnemyキャラの画像のリスト
    /// <summary>
    /// Per-wave lists are indexed by m_NowWaveNum, so they need one entry for each wave in the
    /// battle data.
    /// </summary>
    List<Sprite[]> m_EnemyThumSprList;                          //Wave事のEnemyキャラのサムネイルのリスト
    /// <summary>
    /// Holds attack effect prefabs per wave. Only the current wave's prefabs are instantiated, into
    /// m_EnemyNowWaveAtkEffList.
    /// </summary>
    List<GameObject[]> m_EnemyAtkEffList;                       //Wave事のEnemyキャラの通常エフェクト用オブジェクト
    /// <summary>
    /// Instances for the current wave only. They are destroyed before the next wave's are made, and
    /// a null is kept where a slot has no prefab so indexes stay aligned with enemy slots.
    /// </summary>
    List<GameObject> m_EnemyNowWaveAtkEffList;                  //Waveに応じて作成したオブジェクトのリスト
    List<GameObject[]> m_EnemyCrtAtkEffList;                    //Wave事のEnemyキャラのクリティカルエフェクト用オブジェクト

    //PvPのみ
    StoryChara[] m_PvPEnemyCharaObjList;                        //PvPの対戦相手キャラ
    /// <summary>
    /// PvP opponent arrays are indexed by slot of the first wave's EnemyCards and used once, when
    /// the opponents are built.
    /// </summary>
    Sprite[] m_PvPEnemyCharaThumSprList;                        //PvPの対戦相手キャラのサムネイルのリスト
    Sprite[] m_PvPEnemyCardSprList;                             //PvPの対戦相手キャラのカードの画像のリスト
    Sprite[] m_PvPEnemyCardStandSprList;                        //PvPの対戦相手キャラのカードの立ち絵の画像のリスト
    GameObject[] m_PvPEnemyCardSkillEffList;                    //PvPの対戦相手キャラのカードのスキルエフェクト用オブジェクト
    GameObject[] m_PvPEnemyAtkEffList;                          //PvPの対戦相手キャラの通常エフェクト用オブジェクト
    GameObject[] m_PvPEnemyCrtAtkEffList;                       //PvPの対戦相手キャラのクリティカルエフェクト用オブジェクト

    //バトル表示物
    Sprite[] m_BgSprList;                                       //背景の画像

    /// <summary>
    /// 取得しているデータのキーのリスト
    /// </summary>
    List<ulong> m_CharaResKeyList;
    /// <summary>
    /// Like the list above, these are created empty in Init.
    /// </summary>
    List<ulong> m_CharaCardResKeyList;
    List<ulong> m_EnemyResKeyList;
    List<ulong> m_EnemyThumResKeyList;
    List<ulong> m_ResKeyList;

    // スキル使用時に使うバトルキャラ（ポインタではなく、HP表示などに使うキャラを保持）
    BattleChara m_NowActChara = null;

    //getから取得した際に画像などの保持
    Coroutine m_Coroutine;               //コルーチン用ポインタ
    /// <summary>
    /// Non-null while a start effect coroutine runs. ModeStart checks it so the effect is not
    /// started twice, and ModeStartEnd clears it.
    /// </summary>
    Coroutine m_StartCoroutine;          //コルーチン用ポインタ
    /// <summary>
    /// Stopped and cleared by Retire so a running win effect cannot continue after retiring.
    /// </summary>
    Coroutine m_WinCoroutine;               //コルーチン用ポインタ

    /// <summary>
    /// Chooses between the high and normal speed constants in ChangeHiSpeed.
    /// </summary>
    bool m_IsHiSpeed = false;                   //高速化フラグ
    /// <summary>
    /// Set by Skip and cleared only by Init. While true, BattleUpdate loops in one frame, entry
    /// effects run instantly, and the main loop's Wait state moves straight to End.
    /// </summary>
    bool m_IsSkip = false;                      //戦闘バトルバトルスキップフラグ

    bool m_GoNextWaveBgFlag;                //次Wave遷移時の背景の状態
    bool m_GoNextWaveTextFlag;              //次Wave遷移時のテキスト
    bool m_GoNextWaveMovePlayerFlag;        //次Wave遷移時のキャラクターの位置

    bool resultInitEnd;
    bool resultInit;

    /// <summary>
    /// 現在のバトルログを取得する
    /// </summary>
    public BattleDataRecord GetBattleLog {
        // No bounds check. Read it only while m_NowBattleLogCount is below the log count; the main
        // loop's Start state checks that before reading.
        get {
            return m_Battle_log[m_NowBattleLogCount];
        }
    }

    /* ゲッター */

    /// <summary>
    /// スキップをするかどうか
    /// </summary>
    public bool IsSkip { get { return m_IsSkip; } }

    /// <summary>
    /// マネージャーの更新の時間を返す
    /// </summary>
    public float masterTimeRate {
        // The setter is the only way the rate changes during a battle; ChangeSpeed and Init both
        // use it.
        get { return m_masterTimeRate; }
        set { m_masterTimeRate = value; }
    }

    public BattleMoveEffect RootActionObj {
        get {
            return m_RootActionObj;
        }
    }

    public BattleMoveEffect PlayerRootActionObj {
        get {
            return m_PlayerRootActionObj;
        }
    }

    public BattleMoveEffect EnemyRootActionObj {
        get {
            return m_EnemyRootActionObj;
        }
    }

    /// <summary>
    /// 現在の回復ポイントを取得する。
    /// </summary>
    public uint RecoveryPoint {
        // Requires m_battleData to be set. ReloadBattleData overwrites this value with the newer
        // data's point count.
        get {
            return m_battleData.RecoveryPoint;
        }
    }

    /// <summary>
    /// 最大回復ポイントを取得する。
    /// </summary>
    public uint MaxRecoveryPoint {
        get {
            return m_battleData.MaxRecoveryPoint;
        }
    }

    /// <summary>
    /// 敵を倒した時に得られる報酬のリストを取得する
    /// </summary>
    public List<RewardPresentData> GetRewardData {
        // Init creates this as an empty list, so it is never null after Awake.
        get { return m_GetRewardData; }
    }

    /// <summary>
    /// バトルのUIの管理をするクラスを取得する
    /// </summary>
    public BattleUI BattleUIObj {
        get { return m_BattleUIMgr; }
    }

    /// <summary>
    /// プレイヤーキャラの管理専用のクラスを取得する
    /// </summary>
    public BattleCharaManager GetPlayerCharaManager {
        get {
            return m_BtPlayerManager;
        }
    }

    /// <summary>
    /// エネミーキャラの管理専用のクラスを取得する
    /// </summary>
    public BattleCharaManager GetEnemyCharaManager {
        get {
            return m_BtEnemyManager;
        }
    }

    /* インスタンス関数 */
    void Awake()
    {
        // HasInstance is sampled before base.Awake. Init then runs only when no instance existed
        // before and one exists after, so only the object that became the singleton initializes
        // itself.
        bool enable = HasInstance;
        base.Awake();
        if (!enable && HasInstance)
        {
            Init();
        }
    }

    /* 更新関数 */
    void Update()
    {
        // The battle only advances through this per-frame call; there is no other driver of the
        // modes.
        BattleUpdate();
    }

    /* 初期化関数 */
    void Init()
    {
        // 各種変数初期化
        m_BtPlayerManager = null;
        m_BtEnemyManager = null;
        // Turn, wave and log index start at 0 so a retry or continue plays from the beginning.
        m_NowTurn = 0;
        m_NowWaveNum = 0;
        m_NowBattleLogCount = 0;
        // Normal rate, so masterDeltaTime equals the game delta until a speed change.
        masterTimeRate = 1f;
        m_ModeState = ModeState.Start;
        m_BattleType = BattleType.StageBattle;
        m_ResultData = null;
        m_IsHiSpeed = false;
        m_IsSkip = false;
        // The menu is hidden here; otherwise BattleUpdate would return early and the battle would
        // never start.
        m_BattleMenu.ChangeActive(false);

        // A null log makes CheckLastTurnLater report true, so skip and retire are refused until a
        // wave is loaded.
        m_Battle_log = null;

        //データ
        ChangeBattleMode(BattleMode.Init);

        //リソースの各キーのリストの初期化
        m_CharaResKeyList = new List<ulong>();
        // Every key list starts empty, so later code can add to them without null checks.
        m_CharaCardResKeyList = new List<ulong>();
        m_EnemyResKeyList = new List<ulong>();
        m_EnemyThumResKeyList = new List<ulong>();
        m_ResKeyList = new List<ulong>();

        //リソースデータ(プレイヤー)の初期化
        m_CharaObjList = new StoryChara[0];
        // Empty arrays instead of null, so lengths can be read before any resource is loaded.
        m_CharaThumSprList = new Sprite[0];
        m_CharaCardSprList = new Sprite[0];
        m_CardStandSprList = new Sprite[0];
        m_CharaAtkEffList = new GameObject[0];
        m_CharaCrtAtkEffList = new GameObject[0];
        m_CharaCardSkillEffList = new GameObject[0];

        //リソースデータ(エネミー)
        m_EnemySprList = new List<Sprite[]>();
        // The per-wave enemy lists begin empty and gain one entry per wave as resources load.
        m_EnemyThumSprList = new List<Sprite[]>();
        m_EnemyNowWaveAtkEffList = new List<GameObject>();

        //リソースデータ(PVP)
        m_PvPEnemyCharaObjList = new StoryChara[0];
        // PvP arrays are also emptied here, even though they are only filled for PvP battles.
        m_PvPEnemyCharaThumSprList = new Sprite[0];
        m_PvPEnemyCardSkillEffList = new GameObject[0];
        m_PvPEnemyAtkEffList = new GameObject[0];
        m_PvPEnemyCrtAtkEffList = new GameObject[0];
        m_PvPEnemyCardStandSprList = new Sprite[0];
        m_PvPEnemyCardSprList = new Sprite[0];

        //体力回復の拒否カウントの配列初期化
        m_RejectHealCountList = new int[BattleConfig.s_READONLY_CHARA_MAX - 1];

        //背景の表示オブジェクト
        m_BgSprList = new Sprite[0];

        //リザルト情報初期化
        m_GetRewardData = new List<RewardPresentData>();
    }

    /// <summary>
    /// バトルのモードに応じた更新を行う
    /// </summary>
    void BattleUpdate()
    {
        // An open menu freezes the whole machine, including the skip loop below.
        if (m_BattleMenu.IsActiveMenu())
        {
            return;
        }

        // The body runs once per frame normally. With skip set it keeps dispatching in the same
        // frame, so several modes can pass before the next Update.
        do
        {
            switch (m_BattleMode)
            {
                case BattleMode.Init:
                    {
                        ModeInit();
                        break;
                    }
                case BattleMode.LoadResource:
                    {
                        ModeLoadResource();
                        break;
                    }
                case BattleMode.CreateResourceFirst:
                    {
                        ModeCreateResourceFirst();
                        break;
                    }
                case BattleMode.CreateRessourceEveryTime:
                    {
                        ModeCrateRessourceEveryTime();
                        break;
                    }
                case BattleMode.Start:
                    {
                        ModeStart();
                        break;
                    }
                case BattleMode.MainLoop:
                    {
                        ModeMainLoop();
                        break;
                    }
                case BattleMode.Win:
                    {
                        ModeWin();
                        break;
                    }
                case BattleMode.Lose:
                    {
                        ModeLose();
                        break;
                    }
                case BattleMode.Continue:
                    {
                        ModeContinue();
                        break;
                    }
                case BattleMode.GoNextWave:
                    {
                        ModeGoNextWave();
                        break;
                    }
                case BattleMode.Result:
                    {
                        ModeResult();
                        break;
                    }
                case BattleMode.ReleaseResource:
                    {
                        ModeReleaseResource();
                        break;
                    }
                case BattleMode.Coop:
                    {
                        ModeCoopMenu();
                        break;
                    }
                case BattleMode.Wait:
                    {
                        ModeWait();
                        break;

                    }
            }
        }
        while(m_IsSkip);
    }

    /// <summary>
    /// バトルのモードを変更する
    /// </summary>
    /// <param name="mode">次のモード</param>
    void ChangeBattleMode(BattleMode mode)
    {
        // Only assigns the field; there is no check of which transitions are allowed. The new
        // mode's handler runs on the next dispatch.
        m_BattleMode = mode;
    }

    /// <summary>
    /// 待機モード
    /// 演出やAPIのコールバックがモードを変えるまで何もしない
    /// </summary>
    void ModeWait()
    {
    }

    /// <summary>
    /// マネージャーの更新速度を変更する
    /// </summary>
    /// <param name="speed">速度</param>
    public void ChangeSpeed(float speed)
    {
        // Only the rate changes; the high-speed flag and the menu button are left as they are.
        masterTimeRate = speed;
    }

    /// <summary>
    /// 高速化フラグに応じた速度に戻す
    /// </summary>
    public void ChangeHiSpeed()
    {
        // Reapplies the speed that matches the current flag, for example after a temporary speed
        // change.
        if (m_IsHiSpeed)
        {
            ChangeSpeed(BattleConfig.s_READONLY_HISPEED);
        }
        else
        {
            ChangeSpeed(BattleConfig.s_READONLY_NORMALSPEED);
        }
    }

    /// <summary>
    /// 高速化フラグを切り替える
    /// </summary>
    public void ChangeHiSpeedFlag()
    {
        // The order is toggle, apply the matching speed, then show the matching button state.
        m_IsHiSpeed = !m_IsHiSpeed;
        ChangeHiSpeed();
        m_BattleMenu.ChangeButton(m_IsHiSpeed);
    }

    /// <summary>
    /// 戦闘をスキップする
    /// </summary>
    public void Skip()
    {
        // Setting the flag is enough: BattleUpdate, ModeStart, FirstStartEnd and the main loop all
        // read it.
        m_IsSkip = true;
    }

    /// <summary>
    /// 撤退する
    /// 敗北として結果を送り、ステージ選択へ戻る
    /// </summary>
    public void Retire()
    {
        // Wait is set first so no handler advances the battle while the retire steps and the API
        // call run.
        ChangeBattleMode(BattleMode.Wait);
        // Stops a running entry effect and snaps the UI to its main position, so the screen is not
        // left mid-slide.
        EndStartMove();
        if (m_WinCoroutine != null)
        {
            StopCoroutine(m_WinCoroutine);
            m_WinCoroutine = null;
        }
        m_BattleMenu.ChangeActive(false);
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StopCutIn();

        // The battle is reported as lost. Only when the API callback runs does the machine move on
        // to release resources.
        APIResult(BattleConfig.BattleResult.Lose, () =>
        {
            ChangeBattleMode(BattleMode.ReleaseResource);
        });
    }

    /// <summary>
    /// 最終Waveの最後のターン以降かどうか
    /// 以降ならスキップと撤退は受け付けない
    /// </summary>
    public bool CheckLastTurnLater()
    {
        // With no data or no log, the battle counts as already at its end, so skip and retire are
        // refused.
        if (m_battleData == null || m_Battle_log == null || m_Battle_log.Count == 0)
        {
            return true;
        }
        // Any wave before the last is never the last turn. For example, WaveCount 3 with wave
        // index 1 gives 2 < 3, so false.
        if ((m_NowWaveNum + 1) < m_battleData.WaveCount)
        {
            return false;
        }
        // On the last wave, the current entry's turn is compared with the final entry's turn. For
        // turns [1,1,2,3,3], index 3 (turn 3) gives true and index 2 (turn 2) gives false; an
        // index at or past the last entry gives true.
        int last = m_Battle_log.Count - 1;
        if (m_NowBattleLogCount >= last)
        {
            return true;
        }
        return m_Battle_log[m_NowBattleLogCount].BattleTurn >= m_Battle_log[last].BattleTurn;
    }

    /// <summary>
    /// リザルト情報を受け取っていないかどうか
    /// </summary>
    public bool IsNullResultData()
    {
        return m_ResultData == null;
    }

    /// <summary>
    /// バトルのリソースを全て解放してメニューシーンへ遷移する
    /// </summary>
    /// <param name="screenId">開くメニュー</param>
    /// <param name="param">メニューに渡すパラメータ</param>
    void LoadMenuSceneAndAllReleaseResource(ScreenId screenId, Dictionary<string, object> param)
    {
        // A null parameter map is replaced so the menu key below can always be added.
        if (param == null)
        {
            param = new Dictionary<string, object>();
        }
        // Release, unloading and the scene load all happen inside the fade-out callback, after the
        // screen is dark. Dictionary.Add throws if the caller already put an "open_menu" key in
        // param.
        ScreenManager.FadeOut(() =>
        {
            AllReleaseResource();
            Resources.UnloadUnusedAssets();
            param.Add("open_menu", screenId);
            UnitySceneManager.LoadScene(SceneName.MainMenu, param, true);
        });
    }

    /// <summary>
    /// バトルデータから必要な変数の初期化を行う
    /// </summary>
    /// <param name="_databattle">バトルデータ</param>
    /// <param name="areaID">エリアのID</param>
    /// <param name="_battletype">バトルのタイプ</param>
    public void InitBattleData(QuestData _databattle, uint areaID, BattleType _battletype)
    {
        // Must be called before the first Update that reaches ModeInit; ModeInit does nothing
        // while this data is null.
        m_battleData = _databattle;
        m_BattleType = _battletype;
        m_AreaId = areaID;

        // The player side always gets the same manager type. The enemy manager type depends on the
        // battle type, and a type not handled here leaves it as it was.
        m_BtPlayerManager = new BattlePlayerManager();
        if (m_BattleType == BattleType.StageBattle)
        {
            m_BtEnemyManager = new BattleEnemyManager();
        }
        else if (m_BattleType == BattleType.PvPBattle)
        {
            m_BtEnemyManager = new BattlePvPEnemyManager();
        }
        else if (m_BattleType == BattleType.CoopBattle)
        {
            m_BtEnemyManager = new BattleEnemyManager();
        }
        // The menu is set up for the battle type, since the buttons it offers depend on that type.
        m_BattleMenu.Init(this, m_BattleType);
    }

    /// <summary>
    /// リザルト要の情報に初期化を行う
    /// </summary>
    public void InitBattleResultData(EventDataResponse _dataResult, BattleType _battletype)
    {
        // Stores the server result, then reports a win. The callback switches to Result by
        // assigning the field directly, which has the same effect as ChangeBattleMode.
        m_ResultData = _dataResult;
        m_BattleType = _battletype;

        // API: バトル終了
        APIResult(BattleConfig.BattleResult.Win, delegate
        {
            m_BattleMode = BattleMode.Result;
        });
    }

    /// <summary>
    /// コンティニューで読み込む最新のデータに置き換える
    /// </summary>
    /// <param name="_newBattleData">最新のバトルデータ</param>
    public void ReloadBattleData(QuestData _newBattleData)
    {
        // The first turn of the new data is the splice point. That turn must exist in the current
        // wave's logs, because FindIndex returns -1 otherwise and RemoveRange then throws.
        var turn = _newBattleData.Waves[0].BattleLogs[0].BattleTurn;

        //最後から見られているバトルログの最初のログまでを削る
        int index = m_battleData.Waves[m_NowWaveNum].BattleLogs.FindIndex(x => x.BattleTurn == turn);
        // Everything from the splice point to the end is dropped. For example, turns [1,1,2,2,3]
        // with new first turn 2 give index 2 and count 3, leaving [1,1] before the new logs are
        // appended.
        int count = m_battleData.Waves[m_NowWaveNum].BattleLogs.Count - index;
        m_battleData.Waves[m_NowWaveNum].BattleLogs.RemoveRange(index, count);

        //最新のデータが最後の途中からのデータの場合に完了しているログを渡していないから
        m_battleData.Waves[m_NowWaveNum].BattleLogs.AddRange(_newBattleData.Waves[0].BattleLogs);

        //回復ポイントを調整
        //途中から戦闘を開始しているのだから前の段階と比べて消費やMaxの変更があるはず
        //回復量を調整すると受けたログを流したときにゲージがおかしくなる
        m_battleData.RecoveryPoint = _newBattleData.RecoveryPoint;
        // Points are replaced, not adjusted, so replaying the appended logs starts from the
        // server's values.
        m_battleData.MaxRecoveryPoint = _newBattleData.MaxRecoveryPoint;

        //最後から見られているバトルログの次のログから置き換える(新しいWaveのデータも同時に変えるように変更)
        int j = m_NowWaveNum + 1;

        // The new data's first wave corresponds to the current wave, so its remaining turn count
        // is copied there.
        m_battleData.Waves[m_NowWaveNum].RemainingTurn
            = _newBattleData.Waves[0].RemainingTurn;

        // New wave i maps to current wave m_NowWaveNum + i. For example, wave index 1 with 4 waves
        // copies new[1] to [2] and new[2] to [3]; the new data needs at least that many waves.
        for (int i = 1; j < m_battleData.Waves.Count; i++, j++)
        {
            //新しく追加されたWaveのデータを上書き
            m_battleData.Waves[j] = _newBattleData.Waves[i];
        }
        //参照先を変更
        m_Battle_log = m_battleData.Waves[m_NowWaveNum].BattleLogs;

        //UIを更新して対応
        m_BattleUIMgr.SetHealPoint(m_battleData.RecoveryPoint, m_battleData.MaxRecoveryPoint);
        // HP states are reset from the log entry at the current index, which after the splice may
        // be one of the appended entries.
        m_BtPlayerManager.SetAllCharaHPCalcState(m_Battle_log[m_NowBattleLogCount].UserHp);
        m_BtEnemyManager.SetAllCharaHPCalcState(m_Battle_log[m_NowBattleLogCount].EnemyHp);

        m_battleData.EnableLastWave();
    }

    /// <summary>
    /// バトルの開始もモードで、リソースの読み込みを行う
    /// </summary>
    void ModeInit()
    {
        // Waits each frame until InitBattleData supplies the data.
        if (m_battleData == null)
        {
            return;
        }

        //再チャレンジとコンティニューを考えて最初から再生
        m_NowWaveNum = 0;

        //データの初期化
        m_BattleUIMgr.Init(RecoveryPoint, MaxRecoveryPoint);

        // Stage戦闘中はボイス読み込みを行う。それ以外は取り直す。
        if (SoundManager.CheckVoiceFileName(String.Format("ElnotecBV_{0}", "00")) == false)
        {
            // When the battle voice set is not already loaded, the current voice set is
            // uninstalled and the battle set is installed in its place.
            SoundManager.UninstallStoryVoice();
            SoundManager.InstallStoryVoice(String.Format("ElnotecBV_{0}", "00"), null);
        }

        SoundManager.SetVolume();

        //BGMの再生
        SoundManager.PlayBGM(m_battleData.Waves[0].BgmId);

        // The back key is routed to the battle menu for the rest of the battle.
        InputManager.BackKeyEventPush(m_BattleMenu.OnMenu);
        InputManager.BackKeyEventLock(true);

        // Moving to LoadResource here makes the next frame start the loading coroutine.
        ChangeBattleMode(BattleMode.LoadResource);
    }

    /// <summary>
    /// リソースを読み込む処理
    /// </summary>
    void ModeLoadResource()
    {
        // ModeLoadResource is called every frame while the mode stays LoadResource; the handle
        // check starts the loading coroutine only once.
        if (m_Coroutine == null)
        {
            m_Coroutine = StartCoroutine(_ModeLoadResource());
        }
    }

    IEnumerator _ModeLoadResource()
    {
        // Only wraps CreateAllRes so a coroutine can be started from it.
        return CreateAllRes();
    }

    /// <summary>
    /// アセットバンドルからキャラを取得する
    /// </summary>
    void LoadStoryChara(uint fileName, string charaName, int listIndex, StoryChara[] charaList, Action endcallback)
    {
        // Builds a scenario entry naming the storage and character, then creates the character
        // asynchronously.
        var data = new Dictionary<string, object>();
        data.Add("storage", fileName);
        data.Add("name", charaName);

        ScenarioEntry task = new ScenarioEntry(string.Empty, data);
        StoryChara.Create(task, transform, delegate (StoryChara chara)
        {
            // Each callback writes only its own slot, so several loads can finish in any order.
            // charaList must already have a slot at listIndex, and endcallback must not be null.
            charaList[listIndex] = chara;
            endcallback();
        });
    }

    /// <summary>
    /// 最初に描画を行う
    /// プレイヤーキャラの初期化、BG、回復ポイント、体力ゲージ、立ち絵
    /// </summary>
    void ModeCreateResourceFirst()
    {
        // The machine is held in Wait while this one-time build runs. The mode only moves on at
        // the end of this method.
        ChangeBattleMode(BattleMode.Wait);

        //勝利演出用の初期化
        m_WaveEndObj.Initialize(null);

        //BGの初期化
        m_BGCtr.Init(m_BgSprList[0]);

        //プレイヤーのオブジェクト作成
        List<BattleChara> charaList = new List<BattleChara>();
        // One player object is made per card in FirstWaveEnemies. Index i selects the position and
        // every player resource array, so those arrays must be at least this long.
        for (int i = 0; i < m_battleData.FirstWaveEnemies.Count; i++)
        {
            UnitCardRecord charaData = m_battleData.FirstWaveEnemies[i];
            BattlePlayer battleObj = SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateBattlePlayerObj(BattleConfig.s_READONLY_TEST_PLAYER_CHARA_POSITION[i]);
            battleObj.Init(charaData, m_CharaObjList[i], null, m_CharaThumSprList[i], m_CharaAtkEffList[i], m_CharaCrtAtkEffList[i], m_CharaCardSkillEffList[i], m_CardStandSprList[i]);
            charaList.Add(battleObj);
        }
        m_BtPlayerManager.Init(charaList);
        // Slot 0 becomes the character shown when a skill is used.
        m_NowActChara = m_BtPlayerManager.GetBattleChara(0);

        //エネミーのオブジェクト作成
        if ((m_BattleType == BattleType.StageBattle) || (m_BattleType == BattleType.CoopBattle))
        {
            // Stage and co-op battles build a fixed number of empty enemy objects here. Each wave
            // then fills them through UpdateData.
            List<BattleChara> list = new List<BattleChara>();
            for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++)
            {
                BattleEnemy battleObj = SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateBattleEnemyObj(BattleConfig.s_READONLY_TEST_ENEMY_CHARA_POSITION[i]);
                battleObj.Init(null, null, null, null, null);
                list.Add(battleObj);
            }
            m_BtEnemyManager.Init(list);
        }
        else if (m_BattleType == BattleType.PvPBattle)
        {
            // PvP opponents are built once from the first wave's cards with their own resource
            // arrays; they are not rebuilt per wave.
            List<BattleChara> charaList_ = new List<BattleChara>();
            for (int i = 0; i < m_battleData.Waves[0].EnemyCards.Count; i++)
            {
                UnitCardRecord charaData = m_battleData.Waves[0].EnemyCards[i];
                BattlePvPEnemy battleObj = SingletonMonoBehaviour<BattleDataFactory>.Instance.CreateBattlePvPEnemyObj(BattleConfig.s_READONLY_TEST_ENEMY_CHARA_POSITION[i]);
                battleObj.Init(charaData, m_PvPEnemyCharaObjList[i], m_PvPEnemyCardSprList[i], m_PvPEnemyCharaThumSprList[i], m_PvPEnemyAtkEffList[i], m_PvPEnemyCrtAtkEffList[i], m_PvPEnemyCardSkillEffList[i], m_PvPEnemyCardStandSprList[i]);
                charaList_.Add(battleObj);
            }
            m_BtEnemyManager.Init(charaList_);
        }

        //エネミー自分の勢力表示とバトル勢力の名前を追加
        string bg = string.Empty;
        int wave = 0;
        int final = 0;

        if (m_BattleType == BattleManager.BattleType.StageBattle)
        {
            // The area is looked up by its id as a string. If no area is found, the name is empty
            // and the final wave count is 1.
            QuestArea area = MasterDataTable<QuestArea>.GetRecord(m_AreaId.ToString());
            if (area != null)
            {
                bg = area.AreaName;
                final = area.WaveCount;
            }
            else
            {
                bg = string.Empty;
                final = 1;
            }
            // The current wave label comes from the first wave's WaveNo; the final count comes
            // from the area.
            wave = (int)m_battleData.Waves[0].WaveNo;
        }
        else
        if (m_BattleType == BattleManager.BattleType.PvPBattle)
        {
            // PvP and co-op battles always show wave 1 of 1. PvP shows the opponent's name, and
            // co-op shows localized text with the given fallback.
            bg = m_battleData.EnemyUserName;
            wave = 1;
            final = 1;
        }
        else
        if (m_BattleType == BattleManager.BattleType.CoopBattle)
        {
            bg = TextCatalog.GetText(TextKeys.RaidArmyName, "_レイドボス戦");
            wave = 1;
            final = 1;
        }

        // The army name and wave counts are shown once here; later waves update only the current
        // number.
        m_BattleUIMgr.SetEenemyArmyInfo(bg, wave, final);

        // The per-wave preparation runs next, first for wave 0.
        ChangeBattleMode(BattleMode.CreateRessourceEveryTime);
    }

    /// <summary>
    /// Elementフォルダ内の再利用関連オブジェクトの展開
    /// エネミーのオブジェクト作成
    /// </summary>
    void ModeCrateRessourceEveryTime()
    {
        // The log reference is moved to the current wave before anything reads it.
        m_Battle_log = m_battleData.Waves[m_NowWaveNum].BattleLogs;

        //エネミーの表示を一新
        m_BtEnemyManager.Reset();

        //戦闘中、毎に呼ばれる
        //敵が配置されないWaveでは呼ばない
        if (m_battleData.Waves[m_NowWaveNum].LotsId != 3u)
        {
            // A LotsId of 3 is the case the code treats as a wave with no enemies, so no enemy
            // effects or data are set up for it.
            if ((m_BattleType == BattleType.StageBattle) || (m_BattleType == BattleType.CoopBattle))
            {
                //前のWaveの通常攻撃エフェクトオブジェクトを破棄する
                if (m_EnemyNowWaveAtkEffList.Count != 0)
                {
                    // Last wave's effect instances are destroyed and the list is cleared, so
                    // instances from one wave never build up into the next.
                    for (int i = m_EnemyNowWaveAtkEffList.Count - 1; i >= 0; i--)
                    {
                        Destroy(m_EnemyNowWaveAtkEffList[i]);
                    }
                    m_EnemyNowWaveAtkEffList.Clear();
                }

                //今のWaveの通常攻撃エフェクトオブジェクトを用意する
                for (int i = 0; i < m_EnemyAtkEffList[m_NowWaveNum].Length; i++)
                {
                    // A slot with no prefab gets null so the list index keeps matching the enemy
                    // slot. Each instance is made inactive until an attack uses it.
                    GameObject fxObj = null;
                    if (m_EnemyAtkEffList[m_NowWaveNum][i] != null)
                    {
                        fxObj = Instantiate(m_EnemyAtkEffList[m_NowWaveNum][i]);
                        fxObj.SetActive(false);
                    }
                    m_EnemyNowWaveAtkEffList.Add(fxObj);
                }

                //エネミーのキャラを作成(モブの場合は0固定)
                ((BattleEnemyManager)m_BtEnemyManager).UpdateData(
                    m_battleData.Waves[m_NowWaveNum].EnemyDataList,
                    m_EnemySprList[m_NowWaveNum],
                    m_EnemyThumSprList[m_NowWaveNum],
                    m_EnemyNowWaveAtkEffList,
                    m_EnemyNowWaveAtkEffList);
            }
        }

        //Wave番号を更新
        int i_ = 0;
        // Stage battles show the wave's own WaveNo; PvP and co-op always show 1.
        if (m_BattleType == BattleType.StageBattle)
        {
            i_ = (int)m_battleData.Waves[m_NowWaveNum].WaveNo;
        }
        else
        if (m_BattleType == BattleType.PvPBattle)
        {
            i_ = 1;
        }
        else
        if (m_BattleType == BattleType.CoopBattle)
        {
            i_ = 1;
        }
        m_BattleUIMgr.SetNowWaveNo(i_);

        // Each wave can switch the BGM.
        SoundManager.PlayBGM(m_battleData.Waves[m_NowWaveNum].BgmId);

        // Start runs next frame, or in the same frame when skipping.
        ChangeBattleMode(BattleMode.Start);
    }

    /// <summary>
    /// 戦闘前の演出モード
    /// </summary>
    void ModeStart()
    {
        //スキップの場合は前のバトルの後始末を、それ以外は最初だけ表示
        if (m_IsSkip)
        {
            // When skipping, any running entry effect is stopped and the instant version is
            // applied in the same call.
            if (m_StartCoroutine != null)
            {
                StopCoroutine(m_StartCoroutine);
                m_StartCoroutine = null;
            }
            _SkipModeStart(ModeStartEnd);
        }
        else
        {
            // The null handle stops a second start effect while one is running. Only wave 0 plays
            // the full opening before the per-wave effect.
            if (m_StartCoroutine == null)
            {
                if (m_NowWaveNum == 0)
                {
                    m_StartCoroutine = StartCoroutine(DirectingFirstStart(FirstStartEnd));
                }
                else
                {
                    FirstStartEnd();
                }
            }
        }
    }

    /// <summary>
    /// 前のログの後始末を行う
    /// </summary>
    void FirstStartEnd()
    {
        // Skip is checked again because it may have been set while the opening played.
        if (m_IsSkip)
        {
            _SkipModeStart(ModeStartEnd);
        }
        else
        {
            m_StartCoroutine = StartCoroutine(_ModeStart(ModeStartEnd));
        }
    }

    /// <summary>
    /// Startを終えた時に呼ばれる関数
    /// </summary>
    void ModeStartEnd()
    {
        // Clearing the handle lets ModeStart start an effect again on the next wave. The main loop
        // begins at its Start state.
        m_StartCoroutine = null;
        m_ModeState = ModeState.Start;
        ChangeBattleMode(BattleMode.MainLoop);
    }

    /// <summary>
    /// 開始演出を強制的に終了させる
    /// </summary>
    void EndStartMove()
    {
        // The handle is not cleared here, so ModeStart still sees a coroutine until something
        // resets it.
        if (m_StartCoroutine != null)
        {
            StopCoroutine(m_StartCoroutine);
            m_BattleUIMgr.SetMainPosition();
        }
    }

    #region 待機処理

    /// <summary>
    /// スキップを行ったかどうか　演出の待機でしか使わない
    /// </summary>
    /// <returns></returns>
    bool WaitSkipCheck()
    {
        // Used as the wait condition inside effects, so they can end early once skip is set.
        return m_IsSkip;
    }

    #endregion

    #region 演出

    /// <summary>
    /// 最初のみの開始演出
    /// プレイヤーキャラの移動とエネミーの顔と名前のお知らせを行う
    /// </summary>
    /// <param name="endCallback">終了のコールバック</param>
    /// <returns></returns>
    IEnumerator DirectingFirstStart(Action endCallback)
    {
        // The first-start opening is always the stage one, whatever the battle type.
        return StageBattleDiect(endCallback);
    }

    #region ModeStart

    /// <summary>
    /// モードのスタートで一回ずつ呼ばれるもの
    /// </summary>
    /// <param name="endCallback">終了のコールバック</param>
    /// <returns></returns>
    IEnumerator _ModeStart(Action endCallback)
    {
        // LotsId is cast to the enemy kind. An unknown value logs an error and still calls
        // endCallback, so the battle does not stall.
        if ((m_BattleType == BattleType.StageBattle) || (m_BattleType == BattleType.CoopBattle))
        {
            switch ((BattleConfig.EnemyKind)m_battleData.Waves[m_NowWaveNum].LotsId)
            {
                case BattleConfig.EnemyKind.Zako:
                    {
                        //雑魚
                        yield return StartCoroutine(DirectingEnemyAppearZako());
                        break;
                    }
                case BattleConfig.EnemyKind.Boss:
                    {
                        //ボス
                        yield return StartCoroutine(DirectingEnemyAppearBoss());
                        break;
                    }
                case BattleConfig.EnemyKind.ItemOnly:
                    {
                        //アイテムゲットのみ
                        yield return StartCoroutine(DirectingGetItemOnly());
                        break;
                    }
                default:
                    {
                        GameLogger.LogErrorMessage13("lotsID error");
                        break;
                    }
            }
        }
        else if (m_BattleType == BattleType.PvPBattle)
        {
            // PvP always plays its own intro sequence instead of the enemy-kind effects.
            yield return StartCoroutine(DirectiongPvPStart());
        }

        // Called only after the chosen effect coroutine finishes.
        endCallback();
    }

    /// <summary>
    /// Mirrors _ModeStart without waiting, calling each effect's instant version and then
    /// endCallback at once.
    /// </summary>
    void _SkipModeStart(Action endCallback)
    {
        if ((m_BattleType == BattleType.StageBattle) || (m_BattleType == BattleType.CoopBattle))
        {
            switch ((BattleConfig.EnemyKind)m_battleData.Waves[m_NowWaveNum].LotsId)
            {
                case BattleConfig.EnemyKind.Zako:
                    {
                        //雑魚
                        SkipDirectingEnemyAppearZako();
                        break;
                    }
                case BattleConfig.EnemyKind.Boss:
                    {
                        //ボス
                        SkipDirectingEnemyAppearBoss();
                        break;
                    }
                case BattleConfig.EnemyKind.ItemOnly:
                    {
                        //アイテムゲットのみ
                        SkipDirectingGetItemOnly();
                        break;
                    }
                default:
                    {
                        GameLogger.LogErrorMessage13("lotsID error");
                        break;
                    }
            }
        }
        else if (m_BattleType == BattleType.PvPBattle)
        {
            SkipDirectiongPvPStart();
        }

        endCallback();
    }

    /// <summary>
    /// カットインを使用してユニットスキルを表示する
    /// </summary>
    /// <param name="cardList">カードリスト</param>
    /// <param name="unitSkillDataList">ユニットスキルの情報リスト</param>
    /// <param name="charaCardSprList">カードの画像リスト</param>
    /// <param name="endCallback">処理終了時の処理</param>
    void DirectingUnitSkill(List<UnitCardRecord> cardList, List<BattleSetupRecord> unitSkillDataList, Sprite[] charaCardSprList, Action endCallback)
    {
        //ユニットスキルカードの枚数を数えて配列にデータを取ってくる
        int number = 0;
        // Both arrays are sized to the unit skill maximum, and cardList must have at least that
        // many entries. For example, with a maximum of 3 and cards [A,null,B], number is 2 and the
        // null slot gets eye position 0 and id 0.
        float[] eyePosList = new float[BattleConfig.s_READONLY_UNITSKILL_MAX_NUM];
        uint[] mstCharaIdList = new uint[BattleConfig.s_READONLY_UNITSKILL_MAX_NUM];
        for (int i = 0; i < BattleConfig.s_READONLY_UNITSKILL_MAX_NUM; i++)
        {
            if (cardList[i] != null)
            {
                number++;
                eyePosList[i] = cardList[i].CardType.EyePosition;
                mstCharaIdList[i] = cardList[i].UnitInfo.CharaId;
            }
            else
            {
                eyePosList[i] = 0.0f;
                mstCharaIdList[i] = 0;
            }
        }

        // The cut-in manager reads its settings from these keys, so each key must stay spelled
        // exactly as it is.
        Hashtable ht = new Hashtable();
        ht.Add("num", number);
        ht.Add("charaCardList", charaCardSprList);
        ht.Add("unitskillDaraList", unitSkillDataList);
        ht.Add("eyePosList", eyePosList);
        ht.Add("mstCharaIdList", mstCharaIdList);

        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.UnitSkill, ht, endCallback);
    }

    /// <summary>
    /// Passing m_IsSkip makes each UI move finish at once.
    /// </summary>
    void SkipDirectingEnemyAppearZako()
    {
        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.FadeInEnemy(() => { }, m_IsSkip, 0f);
        m_BattleUIMgr.SlideInEnemy(null, m_IsSkip);

        m_BattleUIMgr.InitMove();
        // Player and enemy UI are moved out straight away, as the normal effect would end with
        // them hidden.
        m_BattleUIMgr.MoveOutPlayerUI(null, m_IsSkip);

        //名前文字は最初しかでないので、ここで消しておく
        m_BattleUIMgr.MoveOutEnemyUI(null, m_IsSkip);
    }

    /// <summary>
    /// Boss waves slide in from the origin position and only move the player UI out.
    /// </summary>
    void SkipDirectingEnemyAppearBoss()
    {
        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.FadeInEnemy(() => { }, m_IsSkip, 0f);
        m_BattleUIMgr.SlideInOriginEnemy(null, m_IsSkip);

        m_BattleUIMgr.MoveOutPlayerUI(null, m_IsSkip);
    }

    /// <summary>
    /// アイテムゲットのみの場合の名前
    /// </summary>
    /// <returns></returns>
    IEnumerator DirectingGetItemOnly()
    {
        // Item-only waves have no entry effect, so this ends at once.
        yield break;
    }

    void SkipDirectingGetItemOnly()
    {
    }

    /// <summary>
    /// PVPスタート
    /// </summary>
    /// <returns></returns>
    IEnumerator DirectiongPvPStart()
    {
        // The PvP intro runs as an enumerator object. Owner is set so it can reach this manager
        // while it runs.
        BattleIntroSequence routine = new BattleIntroSequence();
        routine.Owner = this;
        return routine;
    }

    /// <summary>
    /// Slides both sides in and moves both UIs out at once, matching the end state of the PvP
    /// intro.
    /// </summary>
    void SkipDirectiongPvPStart()
    {
        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.FadeInEnemy(() => { }, m_IsSkip, 0f);
        m_BattleUIMgr.SlideInPlayer(null, m_IsSkip);
        m_BattleUIMgr.SlideInEnemy(null, m_IsSkip);

        m_BattleUIMgr.InitMove();
        m_BattleUIMgr.MoveOutPlayerUI(null, m_IsSkip);
        m_BattleUIMgr.MoveOutEnemyUI(null, m_IsSkip);
    }
    #endregion
    #endregion

    /// <summary>
    /// 戦闘時の処理
    /// </summary>
    void ModeMainLoop()
    {
        // Start reads the current log entry, Wait idles until something sets End, and End advances
        // to the next entry and back to Start.
        switch (m_ModeState)
        {
            // A wave with LotsId 3 is won at once, without reading any log entry.
            case ModeState.Start:
                {
                    //ログを進める前に最後
                    if (m_battleData.Waves[m_NowWaveNum].LotsId == 3u)
                    {
                        m_ModeState = ModeState.Start;
                        ChangeBattleMode(BattleMode.Win);
                        return;
                    }

                    //状態をWaitにして
                    if (m_Battle_log.Count <= m_NowBattleLogCount)
                    {
                        // Past the last entry, the state stays Start and the check repeats each
                        // frame until more logs appear, for example after ReloadBattleData appends
                        // them.
                        return;
                    }
                    // The log's annihilation type is read as the battle state. A value outside the
                    // three handled cases leaves the state at Start, so the same log is examined
                    // again next frame.
                    switch ((BattleConfig.BattleState)m_Battle_log[m_NowBattleLogCount].AnnihilationType)
                    {
                        case BattleConfig.BattleState.Alive:
                            {
                                // Wait is set before Battle runs, so the following frames idle
                                // until the state is changed to End.
                                m_ModeState = ModeState.Wait;
                                Battle();
                                break;
                            }
                        case BattleConfig.BattleState.PlayerDead:
                            {
                                // The sub-state is reset to Start so the next wave or a continue
                                // begins cleanly.
                                m_ModeState = ModeState.Start;
                                ChangeBattleMode(BattleMode.Lose);
                                break;
                            }
                        case BattleConfig.BattleState.EnemyDead:
                            {
                                m_ModeState = ModeState.Start;
                                ChangeBattleMode(BattleMode.Win);
                                break;
                            }
                    }
                    break;
                }
            case ModeState.End:
                {
                    // The turn counter rises only when the new entry's turn differs. For turns
                    // [1,1,2], going from 0 to 1 leaves it unchanged, and going from 1 to 2 adds
                    // one; the bounds check avoids reading past the end.
                    m_NowBattleLogCount++;
                    if ((m_NowBattleLogCount < m_Battle_log.Count) && (m_Battle_log[m_NowBattleLogCount].BattleTurn != m_Battle_log[m_NowBattleLogCount - 1].BattleTurn))
                    {
                        m_NowTurn++;
                    }
                    m_ModeState = ModeState.Start;
                    break;
                }
            case ModeState.Wait:
                {
                    // While skipping, the current entry ends at once, so with BattleUpdate's loop
                    // the remaining log entries advance within one frame.
                    if (m_IsSkip)
                    {
                        m_ModeState = ModeState.End;
                    }
                    break;
                }
        }
    }
}
