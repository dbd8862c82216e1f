/*
 * Drives the tutorial as a singleton. InitSetProgress loads the current step and a flag array. The
 * step setters move CurrentProgress forward, and one of them can wait for a server response before
 * running its continuation. Step handlers raise a touch guard and show a description whose texts
 * are looked up by the step's enum name. They then chain to the next step through callbacks or
 * small context objects that carry the handler's arguments past its return. Canvas and
 * GraphicRaycaster components are added so a highlighted object stays touchable above the guard,
 * and they are removed when its step finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 162

/// <summary>
/// チュートリアルマネージャ
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    #region シリアライズ変数

    [SerializeField]
    [Header("--ボタン強調エフェクト")]
    private GameObject m_ButtonAnimParticle = null;
    [SerializeField]
    [Header("--DL画面プレハブ")]
    private DownloadMenu m_DownloadMenuPrefab = null;

    #endregion // シリアライズ変数


    #region 変数

    /// <summary>保存済みバージョン</summary>
    private uint SavedVersion = 0;
    /// <summary>チュートリアルプロセス</summary>
    private int CurrentProgress = 0;
    /// <summary>進行フラグ</summary>
    private bool[] ProgressFlags = null;
    /// <summary>初心者ミッション終了要求フラグ</summary>
    private bool BeginnerMissionEndRequested = false;
    /// <summary>ボタン強調エフェクト</summary>
    private GameObject ButtonEffectInstance = null;
    /// <summary>カード選択対象</summary>
    private GameObject CardSelectTarget = null;
    /// <summary>ガード中か</summary>
    private bool IsGuardActive = false;
    /// <summary>表示中のDL画面</summary>
    private DownloadMenu ActiveDownloadMenu = null;
    /// <summary>初心者ミッション進行</summary>
    private int BeginnerMissionProgress = 0;
    /// <summary>編集中カードのインデックス</summary>
    private int EditingCardIndex = 0;
    /// <summary>タッチ時コールバック</summary>
    System.Action PendingTouchCallback = null;

    #endregion // 変数


    #region プロパティ

    /// <summary>
    /// チュートリアル続き進行中か true
    /// </summary>
    public static bool IsSeccondProgress(EventCondition progress)
    {
        // With no manager instance the method answers true, so callers treat every later condition
        // as already reached.
        if( HasInstance == false )
        {
            return true;
        }

        // True only after the introduction has reached End and the flag indexed by the condition's
        // integer value is set. The value must lie inside ProgressFlags, whose length is ten when
        // InitSetProgress received no data.
        return !TutorialManager.IsTutorialIncomplete && TutorialManager.Instance.ProgressFlags[(int)progress] == true;
    }

    /// <summary>最初の導入の部分が終わっていないか</summary>
    public static bool IsTutorialIncomplete
    {
        // The introduction counts as incomplete while the manager runs and has not reached End; Init
        // creates no manager for a player who has finished it.
        get{ return HasInstance && !TutorialManager.IsFirstProgress(TutorialProgress.End); }
    }

    #endregion // プロパティ
    

    #region 開始

    /// <summary>
    /// 進行状況の初期読み込み
    /// </summary>
    public void InitSetProgress(int process, bool[] tutorialData, bool isForcedChapter)
    {
        CurrentProgress = process;
        // The array reference is stored as given, so this manager and the caller share the same
        // flag array.
        ProgressFlags = tutorialData;
        BeginnerMissionEndRequested = isForcedChapter;

        // A null flag array becomes ten false flags. IsSeccondProgress can then index conditions 0
        // to 9 without throwing.
        if( ProgressFlags == null )
        {
            ProgressFlags = new bool[10];
        }
    }

    #endregion // 開始

    #region public関数

    /// <summary>
    /// タッチガード生成
    /// </summary>
    public void ShowTouchGuard()
    {
        this.TouchGuardActive = true;
    }

    /// <summary>
    /// タッチガード削除
    /// </summary>
    public void OnTouchTouchGuard()
    {
        // コールバックするかで実行
        if( null != PendingTouchCallback )
        {
            // The callback is cleared after it runs, so one registration fires at most once; later
            // touches do nothing until a new callback is set.
            PendingTouchCallback();
            PendingTouchCallback = null;
        }
    }

    /// <summary>
    /// チュートリアルの進行を設定する
    /// </summary>
    public UnityEngine.CustomYieldInstruction SetFirstProgress2(TutorialProgress progress, System.Action callback = null, bool isFixedTutorial = true)
    {
        // The context gathers the continuation and the target step so that CompletionState's
        // response handlers can finish the step after this method returns.
        ProgressContext context = new ProgressContext();
        context.OnComplete = callback;
        context.Manager = this;
        context.MinimumProgress = (int)progress;

        // The tracking event fires only when the step actually changes, with the new step number
        // as its value. Moving from 10 to 11 sends "11"; calling again with 11 sends nothing.
        if( CurrentProgress != context.MinimumProgress )
        {
            AppsFlyerTracker.TrackWaveRewardEvent(AppsFlyerTracker.TrackingEvent.af_accountmake, context.MinimumProgress.ToString());
        }

        // チュートリアルクリア時
        if( progress == TutorialProgress.ClearTutorial )
        {
            // Reaching ClearTutorial also sends a stage event with an empty value.
            AppsFlyerTracker.TrackWaveRewardWithDefault(AppsFlyerTracker.TrackingEvent.af_stage_archieved, string.Empty);
        }

        // Only BattleWaitTmpStatus can take the server path below.
        bool isAddPurchase = !context.MinimumProgress.ToString().EndsWith( "bgm_play" )
                          && progress == TutorialProgress.BattleWaitTmpStatus;

        // When isFixedTutorial is false, even BattleWaitTmpStatus is applied locally without a
        // request.
        if (isAddPurchase == true && isFixedTutorial == true)
        {
            CompletionState state = new CompletionState();
            state.Context = context;
            state.Completed = true;

            Hashtable postData = new Hashtable();
            postData["shop/purchaseStart"] = context.MinimumProgress;
            // The request carries the step number under its key, and the state object receives
            // both the response and error callbacks. The returned WaitUntil lets a coroutine yield
            // until state.IsCursorLocked returns true.
            Api.SendRequestWithBusyFlag("line_text", postData, state.OnPulseStopped, state.ScrollRoutine, true);

            // レスポンス待ち
            return new WaitUntil(state.IsCursorLocked);
        }

        // On the local path the step is applied before the callback runs, so the callback already
        // sees the new CurrentProgress.
        CurrentProgress = context.MinimumProgress;

        if (null != context.OnComplete)
        {
            context.OnComplete();
        }

        // A coroutine that yields this null resumes on the next frame, so callers can yield the
        // result on either path.
        return null;
    }

    /// <summary>チュートリアルプロセスを実行する</summary>
    public void TutorialProcess()
    {
        // The cast passes a null argument array, not an array holding one null element.
        TutorialProcess((object[])null);
    }

    /// <summary>オブジェクトのtouch制御を取るやつ</summary>
    public void SetObjectTouch(GameObject obj)
    {
        // An existing Canvas is reused, so an object that already has one only has its sorting
        // changed.
        Canvas canvasComponent = obj.GetComponent<Canvas>();

        if(null == canvasComponent)
        {
            canvasComponent = obj.AddComponent<Canvas>();
        }

        // The raycaster lets the object take clicks while its canvas is drawn above the others at
        // CanvasSortingOrder. RemoveCanvasComponents later takes one raycaster and one canvas back
        // off.
        obj.AddComponent<GraphicRaycaster>();

        // Without overrideSorting, a nested canvas ignores its own sortingOrder and keeps its
        // parent's order.
        canvasComponent.overrideSorting = true;
        canvasComponent.sortingOrder = CanvasSortingOrder;
    }

    #endregion  // public関数

    #region private関数

    // プロパティ
    #region property

    /// <summary>任意タイトルをアセットから取得</summary>
    private string GetProgressTitle(string header)
    {
        // Looks up "<header>_Title", for example "Battle_Title", and returns an empty string when
        // the key is missing.
        return TextCatalog.GetText(string.Format("{0}_Title", header), string.Empty);
    }

    /// <summary>任意テキストをアセットから配列で取得</summary>
    private string[] GetSequentialTexts(string orderHeader)
    {
        List<string> returnText = new List<string>();
        string header = orderHeader + "_";
        int nCnt = 1;

        // Reads "<header>_1", "<header>_2" and so on until the first missing or empty text, so the
        // numbering must be contiguous. With _1, _2 and _4 present, only two texts come back.
        for (; ; nCnt++)
        {
            // 存在しない場合は脱出
            string text = TextCatalog.GetText(header + nCnt.ToString(), string.Empty);
            if (string.IsNullOrEmpty(text))
            {
                break;
            }
            returnText.Add(text);
        }

        // Returns an empty array when "<header>_1" is missing.
        return returnText.ToArray();
    }

    /// <summary>現在のプロセスの説明を表示</summary>
    private void ShowProgressDescription(System.Action callback = null)
    {
        // The enum member name of the current step is the text key prefix, so renaming a member
        // breaks its text lookup. A value with no member yields its number as the name.
        string processMsg = ((TutorialProgress)CurrentProgress).ToString();
        PopupManager.ShowDescription(this.GetProgressTitle(processMsg), callback, this.GetSequentialTexts(processMsg));
    }

    #endregion // property

    /// <summary>オブジェクトからCanvas関連のコンポーネントを外す</summary>
    private void RemoveCanvasComponents(object target)
    {
        // Takes an object because callers pass entries of argument arrays; null and non-GameObject
        // values are ignored.
        if( target == null )
        {
            return;
        }

        GameObject obj = target as GameObject;
        if( null == obj )
        {
            return;
        }

        // The raycaster is removed before the Canvas it depends on.
        if( obj.GetComponent<GraphicRaycaster>() )
        {
            Destroy(obj.GetComponent<GraphicRaycaster>());
        }

        if( obj.GetComponent<Canvas>() )
        {
            Destroy(obj.GetComponent<Canvas>());
        }
    }

    /// <summary>チュートリアルのルーチン</summary>
    private IEnumerator TutorialRoutine()
    {
        // The returned iterator holds this manager as its owner and is driven only once passed to
        // StartCoroutine.
        DelayedStepIterator routine = new DelayedStepIterator();
        routine.Owner = this;
        return routine;
    }

    /// <summary>チュートリアルプロセスの実行</summary>
    private static void RunTutorialProcess()
    {
        // Static so that it can be passed as a callback without capturing an instance.
        TutorialProcessRun();
    }

    /// <summary>進行フラグをクリアする</summary>
    private void ClearProgressFlag()
    {
        SetFirstProgress((TutorialProgress)(-5), null, false);
    }

    /// <summary>バトル説明の表示フラグを初期化する</summary>
    private void InitBattleDescFlags()
    {
        // Resets the seven shown flags so that TutorialBattleDesc shows each battle description
        // again. Every BattleDescType value used as an index must be below seven.
        BattleDescShown = new bool[7];
        SetFirstProgress2((TutorialProgress)55, RunTutorialProcess2, true);
    }

    /// <summary>進行リセットのポップアップ</summary>
    private void ShowResetProgressPopup()
    {
        SetFirstProgress2((TutorialProgress)(-193), RunTutorialProcess2, true);
    }

    #endregion // private関数

    #region Route

    /// <summary>
    /// DL開始のポップアップ
    /// </summary>
    private void ShowDownloadStartPopup(params object[] args)
    {
        // 新規インストールか
        bool isNewDownload = !ArrayUtility.IsNullOrEmpty<object>(args) && bool.Parse(args[0].ToString());

        // 新規インストール
        if( isNewDownload == true )
        {
            // A new install shows the download-start popup and continues with FadeOutScreen.
            // args[0] must be text that bool.Parse accepts, such as "True", or the parse throws;
            // null or empty args count as an existing device.
            PopupManager.PopupDLStart(FadeOutScreen);
        }
        else //既存端末
        {
            // An existing device starts the coroutine directly, with no popup.
            this.StartCoroutine(ELPIMLFNJMC());
        }
    }

    /// <summary>
    /// DLのコルーチン開始
    /// </summary>
    private void StartDownloadRoutine(object[] args)
    {
        // If args[0] is not a GameObject, FirstTutorialClear receives null.
        StartCoroutine(FirstTutorialClear(args[0] as GameObject));
    }

    /// <summary>
    /// ボイスDL開始
    /// </summary>
    private void StartVoiceDownload(object[] args)
    {
        // The handlers object keeps args and this manager so that both callbacks below can use
        // them after this method returns.
        ProgressSoundHandlers handlers = new ProgressSoundHandlers();
        handlers.Args = args;
        handlers.Owner = this;

        // The wait for the button in args[0] starts before the description opens, so it is already
        // running when the player closes the text.
        StartCoroutine(WaitButtonClick(handlers.Args[0], handlers.StartProgressSeTwo));
        ShowProgressDescription(handlers.ApplyArgZeroBig);
    }

    /// <summary>
    /// 魔法5要素を選択
    /// </summary>
    private void ShowUnionSelectPopup(object[] args)
    {
        TutorialStepQueue queue = new TutorialStepQueue();
        queue.Owner = this;
        // args[0] is the UnionData master key, and that record's Name becomes the popup title. On
        // confirm, QueueGachaResultStep moves to GachaResult and reruns the tutorial process with
        // the same key.
        queue.TutorialKey = args[0].ToString();

        PopupManager.ShowPopupUnionSelect(
            MasterDataTable<UnionData>.GetRecord(queue.TutorialKey).Name,
            TextCatalog.GetText(TextKeys.IGKBHPOLBCG, string.Empty),
            queue.QueueGachaResultStep);
    }

    /// <summary>
    /// 選んだ勢力でチュートリアルガチャへ進める
    /// </summary>
    private sealed class TutorialStepQueue
    {
        internal TutorialManager Owner;
        internal string TutorialKey;

        internal void QueueGachaResultStep()
        {
            // The union key is passed as the only argument, so the GachaResult step receives the
            // chosen union.
            Owner.SetFirstProgress(TutorialProgress.GachaResult, () =>
            {
                TutorialProcessRun(new object[] { TutorialKey });
            }, true);
        }
    }

    /// <summary>
    /// チュートリアルのメッセージ表示
    /// </summary>
    private void ShowTutorialMessage(object[] args)
    {
        DescriptionContext context = new DescriptionContext();
        // The arguments are kept as the steps to run after the description closes.
        context.Steps = args;
        context.Owner = this;

        // The guard goes up before the description, so touches behind the popup are blocked while
        // it shows.
        ShowTouchGuard();
        ShowProgressDescription(context.SetFirstProgressAndRunFirstStepBig);
    }

    /// <summary>
    /// キャラ名を渡してフェードアウト
    /// </summary>
    private void FadeOutWithCharaName(object payload)
    {
        CharaNameFadeContext context = new CharaNameFadeContext();
        context.Manager = this;

        // The payload is wrapped as reward data under "chara_name". The dictionary lives on the
        // context so the fade-out callback can still read it when the fade ends.
        CardRewardData rewardData = new CardRewardData(payload);
        context.MenuOptions = new Dictionary<string, object>();
        context.MenuOptions["chara_name"] = rewardData;

        ScreenManager.FadeOut(context.PreparedFadeMenuKeepThird);
    }

    #endregion // Route

    #region バトル種別選択

    /// <summary>説明の後にバトル種別選択へ</summary>
    private void ShowBattleTypeSelect()
    {
        ShowTouchGuard();
        ShowProgressDescription(() =>
        {
            // BattleTypeSelect is set only after the description closes, and the fade to the empty
            // menu starts from its callback, so the step changes before the scene does.
            SetFirstProgress(TutorialProgress.BattleTypeSelect, () =>
            {
                ScreenManager.FadeOut(LoadMenuScene);
            }, true);
        });
    }

    /// <summary>メニューを読み込む</summary>
    private static void LoadMenuScene()
    {
        UnitySceneManager.LoadMenu(ScreenId.MenuEmpty, null, true);
    }

    /// <summary>タイトルを読み込む</summary>
    private static void LoadTitleScene()
    {
        UnitySceneManager.LoadMenu((ScreenId)(-11), null, true);
    }

    #endregion // バトル種別選択


#region ストーリー

    /// <summary>
    /// エリアマスタ未読み込みとしてストーリーへ
    /// </summary>
    private void GoToStoryWithError()
    {
        SetFirstProgress((TutorialProgress)176, null, true);

        // トップ表示へ。
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["エリアマスタは読み込まれていない"] = (ScreenId)(-94);
        UnitySceneManager.LoadScene(SceneName.Story, data, false);
    }

    /// <summary>
    /// 初ストーリー再生
    /// </summary>
    private void RequestMainStory()
    {
        // main初のstory取得
        Hashtable param = new Hashtable();
        param["masterVersion"] = GameDataHub.MaxSlots;
        Api.Request("tutorial/selectMainStory", param,
            (ret) =>
        {
            ConditionalSceneRouter router = new ConditionalSceneRouter();
            // The step is set inside the response handler, so a failed request leaves the previous
            // step in place.
            SetFirstProgress(TutorialProgress.Story_0_1_Run, null, true);

            ObjectReader reader = new ObjectReader(ret);
            router.SceneArgs = new Dictionary<string, object>();
            router.SceneArgs.Add("story_name", reader.GetValue<string>("scriptName"));
            router.SceneArgs.Add("back_menu", ScreenId.MenuEmpty);
            // A missing rewardDataList is read as null instead of an error.
            router.SceneArgs.Add("first_rewards", reader.GetObjectList<RewardPresentData>("rewardDataList", null));
            router.SceneArgs.Add("type", StoryScene.StoryCategory.MAIN);
            router.SceneArgs.Add("story_id", reader.GetValue<uint>("chapter_id"));
            router.SceneArgs.Add("id", reader.GetValue<uint>("mst_union_id"));

            Dictionary<string, object> backData = new Dictionary<string, object>();
            backData.Add("bgm_play", false);
            router.SceneArgs.Add("back_data", backData);

            // The guard is lowered before the voice check.
            HideTouchGuard();

            // ボイスを確認してからストーリーへ
            router.Target = new MenuState(reader.GetValue<object>("voiceDownloadData"));
            // RouteStoryBoth runs as the callback of EnsureVoiceAvailable, so the story scene
            // loads only after the voice check finishes.
            AssetLoader.EnsureVoiceAvailable(router.Target, router.RouteStoryBoth);
        },
        ()=>
        {
            return null;
        });
    }

#endregion

#region 遭遇戦や特殊戦などのマグル紹介からバトルへ

    /// <summary>ストーリーからのセリフを表示する</summary>
    public void TutorialBattleDesc(BattleDescType progress)
    {
        // 表示してるか
        if (BattleDescShown[(int)progress] == true)
        {
            // Each description shows once until InitBattleDescFlags resets the array. The enum
            // value must be below that array's length of seven.
            return;
        }

        // The flag is set before the popup opens, so a repeat call while it is showing returns at
        // once. Closing the popup runs HideTouchGuard.
        BattleDescShown[(int)progress] = true;
        ShowTouchGuard();

        string processMsg = progress.ToString();
        PopupManager.ShowDescription(
              this.GetProgressTitle(processMsg)
            , HideTouchGuard
            , this.GetSequentialTexts(processMsg) );
    }

    /// <summary>バトルのチュートリアル</summary>
    private void RequestBattleGenerator()
    {
        // BattleRun is set before the request, so it stays set even if the request fails.
        SetFirstProgress(TutorialProgress.BattleRun, null, true);

        Hashtable request = new Hashtable();

        {
            // Every area, deck, card and helper id is sent as zero.
            request["areaID"] = 0;
            request["deckID"] = 0;
            request["mstCardID1"] = 0;
            request["mstCardID2"] = 0;
            request["mstCardID3"] = 0;
            request["mstCardID4"] = 0;
            request["mstCardID5"] = 0;
            request["helpUserID"] = 0;
            request["helpCardID"] = 0;
        }
        Api.Request("tutorial/battleGenerator", request, (Ret) =>
        {
            BattleGenerateContext context = new BattleGenerateContext();
            context.SceneArgs = new Dictionary<string, object>();
            context.SceneArgs.Add("battleData", Ret);
            // areaID is stored as a uint, and the raw response goes under "battleData" for the
            // battle scene.
            context.SceneArgs.Add("areaID", 0u);

            // The guard is raised before the fade so the screen cannot be touched during the
            // transition.
            ShowTouchGuard();
            ScreenManager.FadeOut(context.HideUiEnterBattleAlt);
        },
        EmptyRoutine
        );
    }

#endregion

#region スキンシップ

    /// <summary>
    /// スキンシップメニュー開始
    /// </summary>
    private void StartSkinshipMenu()
    {
        // Both steps are set back to back. The first has no continuation, so the second takes
        // effect straight after it.
        SetFirstProgress(TutorialProgress.SkinshipMenuStart, null, true);
        SetFirstProgress(TutorialProgress.SkinshipMenuStartDesc, null, true);
    }

    /// <summary>
    /// スキンシップ導入
    /// </summary>
    private void RunSkinshipIntro(object[] args)
    {
        BattleSupportContext context = new BattleSupportContext();
        context.Args = args;
        context.Owner = this;

        ShowProgressDescription(context.ChainBranchOneSmallMinus147);
    }

    /// <summary>
    /// スキンシップカード選択開始
    /// </summary>
    private void StartSkinshipCardSelect()
    {
        SoundManager.PlaySE(2u, false);
        // The highlight is removed from the card select target before the step changes, so the
        // target no longer sits above the guard.
        RemoveCanvasComponents(CardSelectTarget);
        SetFirstProgress(TutorialProgress.SkinshipCardSelectStart, () =>
            { TutorialProcessRun(); }, true);
    }

    /// <summary>
    /// 親密度ストーリー
    /// </summary>
    private void CheckEventCountAndShow(object[] args)
    {
        ActionThenSoundCallbacks callbacks = new ActionThenSoundCallbacks();
        callbacks.Arguments = args;
        callbacks.Owner = this;

        // Arguments[0] must parse as an int, or int.Parse throws before the guard is raised.
        int skinshipID = int.Parse(callbacks.Arguments[0].ToString());

        ShowTouchGuard();

        // An id at or above GameDataHub.GetSelectedIndex() ends the skinship part and focuses the
        // next target; a lower id shows a message instead.
        if( skinshipID >= GameDataHub.GetSelectedIndex() )
        {
            RemoveCanvasComponents(callbacks.Arguments[1]);
            SetFirstProgress2(TutorialProgress.SkinshipEnd, null, true);

            FocusTarget(callbacks.Arguments[3], null, EffectSize.Middle);
        }
        else
        {
            // ポップアップが表示される
            SetFirstProgress(TutorialProgress.Battle, null, false);

            // Closing the message runs InvokeAndPlayPageSe on the callbacks object, which still
            // holds this method's arguments.
            PopupManager.ShowMessage(
                TextCatalog.GetText(TextKeys.CMGPFDIHACL, string.Empty),
                TextCatalog.GetText(TextKeys.CDHGAPOCOKO, string.Empty),
                callbacks.InvokeAndPlayPageSe,
                (string)null);
        }
    }

    // スキンシップカード選択メニューを開く
    private void OpenSkinShipCardSelect()
    {
        SceneLoader loader = new SceneLoader();

        // The header is refreshed and the highlight removed before the step and the fade, so the
        // new menu opens without them.
        RefreshHeaderUI();
        RemoveCanvasComponents(CardSelectTarget);
        SetFirstProgress(TutorialProgress.SkinshipCardSelect, null, true);

        loader.SceneParameters = new Dictionary<string, object>();
        loader.SceneParameters["open_menu"] = ScreenId.CardSelectBase;
        // The parameters open CardSelectBase in skinship mode after the fade.
        loader.SceneParameters["type"] = CardSelectBase.CardSelectKind.SkinShip;

        ScreenManager.FadeOut(loader.LoadMainMenu);
    }

    // スキンシップ結果を開く
    private static void OpenSkinShipResult(SkinshipResult2 result, UnitCard card)
    {
        SceneLoader2 loader = new SceneLoader2();

        // The result data is handed to the status menu before the fade so the menu has it when it
        // opens.
        SkinShipCardStatusMenu.SetSkinShipResultData(false, card, result);

        loader.LoadOptions = new Dictionary<string, object>();
        // The result's ScriptName travels in the load options together with the story category and
        // the menu to return to.
        loader.LoadOptions.Add("userID", result.ScriptName);
        loader.LoadOptions.Add("menu_prebox_recieved_title", StoryScene.StoryCategory.EVENT);
        loader.LoadOptions.Add("Custom/ToonCharacter", ScreenId.MenuCardStorySelect);

        ScreenManager.FadeOut(loader.PushFallbackSceneDirect);
    }

    // (コールバック)アイテム移動が終わったらタッチを解除
    private void OnSkinshipItemTransferFinished(object[] args)
    {
        // The guard is lowered before the highlight is cleaned up.
        HideTouchGuard();

        // 解除フラグを設定、ハイライトを削除
        SetFirstProgress(TutorialProgress.SkinshipItemTransferAft_4, null, true);
        // ButtonEffectInstance must already exist from an earlier step; the whole effect object is
        // destroyed.
        Destroy(ButtonEffectInstance.gameObject);

        // args[0] is the highlighted object. args[1] must be a GameObject that has a Button, which
        // is then disabled so it cannot be pressed again.
        RemoveCanvasComponents(args[0]);

        (args[1] as GameObject).GetComponent<Button>().enabled = false;
    }

    // (コールバック)スキンシップADV終了時の処理
    private void OnSkinshipAdvFinished(object[] args)
    {
        // プロセスを進める
        RemoveCanvasComponents(args[0]);

        // 強調エフェクトを削除
        Destroy(ButtonEffectInstance);
        // The menu's own request plays the story, so the step moves on to SkinshipADVRun without
        // running SkinshipADVStart, which requests and plays it again (it resumes a saved 303001).
        SetFirstProgress(TutorialProgress.SkinshipADVStart, () => SetFirstProgress(TutorialProgress.SkinshipADVRun, null, true), true);

        // Stage data and the quartz display are refreshed after the step change is requested.
        GameDataHub.ResetStage();
        GameDataHub.ApplyQuartzToUi();
    }

#endregion

#region 終了

    /// <summary>終了ポップアップを表示する</summary>
    private void ShowEndProgressPopup()
    {
        ShowProgressDescription(() =>
        {
            // The screen guard stays on until End's continuation has started the short download
            // check and lowered the touch guard.
            ScreenManager.TouchGuardEnabled = true;

            SetFirstProgress(TutorialProgress.End, () =>
            {
                StartupFlow.BeginShortDownloadCheck(null);

                HideTouchGuard();
            }, true);
        });
    }

    /// <summary>
    /// タイトルへフェードアウト
    /// </summary>
    private void FadeOutToTitle()
    {
        // The guard is raised before the fade and stays up while the title scene loads.
        ShowTouchGuard();
        ScreenManager.FadeOut(LoadTitleScene);
    }

#endregion
}
