/*
 * Runs the tutorial's step handlers: each one reacts to a tutorial event, usually from an object[]
 * whose slots hold buttons or flags, by recording a new progress value, showing descriptions,
 * focus effects or the touch guard, and fading to another scene. Waits are built as hand-written
 * IEnumerator objects and driven by StartCoroutine. The touch guard is usually shown before any
 * wait or fade starts, so the player can only tap what the step allows. Header values (stone, key,
 * BP) are cached in fields from API responses and pushed to CommonUI by RefreshHeaderUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

/// <summary>
/// チュートリアル管理クラス
/// </summary>
public partial class TutorialManager : SingletonMonoBehaviour<TutorialManager> {
    // ----------------------------------------------
    // public
    // ----------------------------------------------
    public uint SequenceIndex {
        // Reads and writes SavedVersion directly, with no other side effect.
        get { return SavedVersion; }
        set { SavedVersion = value; }
    }

    // ----------------------------------------------
    // private
    // ----------------------------------------------
    private bool[] BattleDescShown = new bool[2];
    /// <summary>
    /// Write-only: HideTouchGuard sets it to false, which turns off the screen's tutorial tap
    /// guard.
    /// </summary>
    private bool TouchGuardActive {set {ScreenManager.TutorialTapGuardEnabled = value;}}
    /// <summary>
    /// Both BP fields start at 20 and are replaced by UpdateHeaderAPI from "user_max_bp" and
    /// "user_bp".
    /// </summary>
    private int maxBattlePoints = 20;
    private int battlePoints = 20;

    /// <summary>
    /// The context keeps args and this manager so its callback can use them when the description
    /// closes; the progress is recorded at once, without waiting for that close.
    /// </summary>
    void OnStoryChapterSelect(object[] args) {
        ChapterStartContext context=new ChapterStartContext();
        context.Arguments=args;
        context.Owner=this;
        ShowProgressDescription(context.PlaceFirstOnFirstMiddleD);
        SetFirstProgress(TutorialManager.TutorialProgress.StoryChapterSelectDesc,null,true);
    }

    void OnStoryChapterButton(object[] args) {
        // args[1] is the button to highlight, so args needs at least two items.
        FocusTarget(args[1],null,TutorialManager.EffectSize.Middle);
        SetFirstProgress2((TutorialManager.TutorialProgress)(-51),null,false);
    }

    void StartBattleResultMission() {
        // The guard goes up before the wait starts, so taps are blocked for the whole wait.
        ShowTouchGuard();
        StartCoroutine(WaitTouchGuard());
    }

    /// <summary>
    /// A null target or one that is not a GameObject is ignored; otherwise its GraphicRaycaster and
    /// Canvas are removed, and Unity destroys them at the end of the frame.
    /// </summary>
    void StripCanvas (object target) {
        if (target==null) {
            {
                return;
            }
        }
        // The "as" cast turns any other object, such as a Component, into null, so it is skipped
        // rather than resolved to its GameObject.
        GameObject targetObject=target as GameObject;
        if (null==targetObject) {
            {
                return;
            }
        }
        // GraphicRaycaster requires a Canvas, so it is queued for destruction before the Canvas.
        if (targetObject.GetComponent<GraphicRaycaster>()) {
            {
                Destroy(targetObject.GetComponent<GraphicRaycaster>());
            }
        }
        if (targetObject.GetComponent<Canvas>()) {
            {
                Destroy(targetObject.GetComponent<Canvas>());
            }
        }
    }

    /// <summary>
    /// Returns a state object bound to this manager; it does nothing until passed to
    /// StartCoroutine.
    /// </summary>
    IEnumerator WaitTouchGuard() {
        TouchGuardWaitState state=new TouchGuardWaitState();
        state.Owner=this;
        return state;
    }

    IEnumerator AIOHPAEMCMO() {
        BuildRunRoutineContext routine=new BuildRunRoutineContext();
        routine.Owner=this;
        return routine;
    }

    IEnumerator ELPIMLFNJMC() {
        ChapterUnlockContext routine=new ChapterUnlockContext();
        routine.Owner=this;
        return routine;
    }

    /// <summary>
    /// The target is kept in the iterator so the delayed step can act on it later.
    /// </summary>
    IEnumerator DelayedCallback(object target) {
        DelayedCallbackIterator iterator=new DelayedCallbackIterator();
        iterator.Arguments=target;
        iterator.Manager=this;
        return iterator;
    }

    void StartGuardedRoutine() {
        ShowTouchGuard();
        StartCoroutine(AIOHPAEMCMO());
    }

    /// <summary>
    /// Returns false without an instance or while IsTutorialIncomplete holds; otherwise the result
    /// tells whether RunSecondStep started the step.
    /// </summary>
    public static bool SeccondTutorialRun (TutorialManager.EventCondition stepId, Action onComplete = null) {
        if (!HasInstance || IsTutorialIncomplete) {
            {
                return false;
            }
        }
        return Instance.RunSecondStep(stepId, onComplete);
    }

    void OnSkinshipStart(object[] args) {
        ShowCurrentDescription(null);
        FocusTarget(args[1],null,TutorialManager.EffectSize.Middle);
        ShowTouchGuard();
        // Only a click on args[1] moves on to StartSkinshipCardSelect, and the guard stays up
        // until then.
        StartCoroutine(WaitButtonClick(args[1], StartSkinshipCardSelect));
    }

    void OnMainStoryVoice(object[] args) {
        MainStoryVoiceContext context=new MainStoryVoiceContext();
        context.Arguments=args;
        context.Owner=this;
        ShowCurrentDescription(context.PlaceFirstOnFirstMiddleG);
        SetFirstProgress2((TutorialManager.TutorialProgress)79,null,false);
    }

    /// <summary>
    /// The callback is set before branching so both paths open the same screen; it fades first only
    /// when options[0] reads as "true" (case-insensitive for bool.Parse), and any text other than
    /// true or false throws.
    /// </summary>
    void OnMovieSkipSelect(object[] options) {
        FadeOutContext context=new FadeOutContext();
        context.Owner=this;
        ShowTouchGuard();
        RefreshHeaderUI();
        context.Callback=context.OpenMainMenuBattleSelect;
        if (!ArrayUtility.IsNullOrEmpty<object>(options)&&bool.Parse(options[0].ToString())) {
            ScreenManager.FadeOut(context.RelayCallback06);
        }
        else {
            context.Callback.Invoke();
        }
    }

    void ShowCurrentDescription (Action onClose = null) {
        // The key is the enum name of CurrentProgress; a value with no named member gives its
        // digits instead, e.g. 79 becomes "79".
        string key=((TutorialManager.TutorialProgress)CurrentProgress).ToString();
        PopupManager.ShowDescription(GetProgressTitle(key), onClose, GetSequentialTexts(key));
    }

    /// <summary>メインメニューへ</summary>
    void GoToBattleStageSelect() {
        ShowTouchGuard();
        // Progress is recorded inside the fade callback, once the screen is dark, and just before
        // the scene loads.
        ScreenManager.FadeOut(()=>{
            SetFirstProgress(TutorialManager.TutorialProgress.BattleStageSelectDesc,null,true);
            Dictionary<string, object> parameters=new Dictionary<string, object>{{"open_menu", ScreenId.MenuStageBattleSelect}};
            UnitySceneManager.LoadScene(SceneName.MainMenu, parameters, false);
        });
    }

    /// <summary>
    /// Records the step, removes the button's extra Canvas and raycaster, and destroys the
    /// highlight effect.
    /// </summary>
    void OnStoryChapterOpen(object[] args) {
        SetFirstProgress(TutorialManager.TutorialProgress.StoryChapterOpen,null,true);
        StripCanvas(args[0]);
        Destroy(ButtonEffectInstance);
    }

    void OnBattleSupportSelect(object[] args) {
        SetFirstProgress(TutorialManager.TutorialProgress.BattleSupportSelect,null,true);
        StripCanvas(args[0]);
        Destroy(ButtonEffectInstance);
    }

    void StartDelayedCallback(object[] args) {
        // Only args[1] reaches the coroutine; args[0] is not read.
        StartCoroutine(DelayedCallback(args[1]));
    }

    void OnDownloadEnd(object[] args) {
        SetFirstProgress(TutorialManager.TutorialProgress.DLEnd2,null,true);
        // Passing null scene parameters is allowed because OpenMenuWithProgress replaces them with
        // an empty dictionary; args[0] decides the fade.
        OpenMenuWithProgress(3, ScreenId.MainMenu, null, args);
    }

    void FadeToMainStory() {
        ScreenManager.FadeOut(RequestMainStory);
    }

    public void HideTouchGuard () {
        TouchGuardActive = false;
    }

    public static void SeccondTutorialBackKeyLock(TutorialManager.EventCondition condition) {
        // The back key is locked unless IsSeccondProgress reports the condition reached.
        InputManager.BackKeyEventLock(!IsSeccondProgress(condition));
    }

    void OnSkinshipResult() {
        RefreshHeaderUI();
        // The map description is recorded only from the first step's completion callback, so the
        // two progress values always land in this order.
        SetFirstProgress(TutorialManager.TutorialProgress.SkinshipResult,()=>{
            SetFirstProgress(TutorialManager.TutorialProgress.SkinshipResultMapDesc,null,true);
        },true);
    }

    public TutorialManager.TutorialProgress CurrentStep { get {
        return (TutorialManager.TutorialProgress)CurrentProgress;
    } }

    /// <summary>対象が非表示になるまで待つ</summary>
    private sealed class GameObjectWaitState : IEnumerator {
        internal GameObject Target;
        internal TutorialManager Manager;

        public object Current { get { return null; } }

        /// <summary>
        /// Ends once the target is destroyed or inactive; Unity's overloaded null check treats a
        /// destroyed object as null, and Current being null makes the coroutine check again each
        /// frame.
        /// </summary>
        public bool MoveNext() {
            return Target != null && Target.activeInHierarchy;
        }

        public void Reset() {
            // The wait cannot be restarted; a new instance is needed.
            throw new NotSupportedException();
        }
    }

    IEnumerator WaitGameObject(GameObject target) {
        GameObjectWaitState state=new GameObjectWaitState();
        state.Target=target;
        state.Manager=this;
        return state;
    }

    void OnReceiveTypeSelect(object[] options) {
        // Unlike the other handlers, the flag is read from options[1], so a non-empty options
        // array needs two items; empty or missing options open the popup.
        bool openPopup=ArrayUtility.IsNullOrEmpty<object>(options)||bool.Parse(options[1].ToString());
        if (openPopup) {
            PopupManager.OpenReceiveTypeMultiSelect(FadeOutScreen);
        }
        else {
            {
                StartCoroutine(ELPIMLFNJMC());
            }
        }
    }

    void OnStoryChapterUnlocked () {
        StripCanvas(CardSelectTarget);
        SetFirstProgress(TutorialManager.TutorialProgress.StoryChapterUnlockAft,null,true);
        // Also sets the header key count to 0.
        CommonUI.SetKeyNum(0);
    }

    void OnHomeFirst(object[] args) {
        // Header request, click wait on args[0] and the description all start here; this method
        // does not wait for any of them to finish.
        DataApplyHandlers handlers=new DataApplyHandlers();
        handlers.Arguments=args;
        handlers.Owner=this;
        Api.Request("tutorial/userHeader", null, handlers.ApplyUserItemData, null, false);
        StartCoroutine(WaitButtonClick(handlers.Arguments[0], handlers.PlaySeAndAdvanceSpecial));
        ShowProgressDescription(handlers.ShowBigEffect);
    }

    void StartSkinshipPreview() {
        RequestSkinshipProcess(ShowSkinshipCardStatus);
    }

    void OnGachaFirst() {
        ShowProgressDescription(()=>{
            // The progress value is set in the description's close callback, and
            // RunTutorialProcess2 runs after it is recorded.
            int progress=701001;
            SetFirstProgress((TutorialManager.TutorialProgress)progress,RunTutorialProcess2,true);
        });
    }

    void FadeToMainStory2() {
        ScreenManager.FadeOut(RequestMainStory);
    }

    public void UpdateHeaderAPI () {
        // The stone count goes to EditingCardIndex and the key count to BeginnerMissionProgress
        // (from GameDataHub.Tier after the item update); RefreshHeaderUI then shows them with the
        // new BP.
        Api.Request("tutorial/userHeader", null, (response)=>{
            ObjectReader reader=new ObjectReader(response);
            List<ItemRecord> items=reader.GetObjectList<ItemRecord>("userItemDataList", null);
            GameDataHub.ApplyUserUpdates(items);
            BeginnerMissionProgress=GameDataHub.Tier;
            EditingCardIndex=reader.GetValue<int>("stone");
            maxBattlePoints=reader.GetValue<int>("user_max_bp");
            battlePoints=reader.GetValue<int>("user_bp");
            RefreshHeaderUI();
        }, null);
    }

    void OnSkinshipItemTransfer(object[] args) {
        SecondStepProgressActions actions=new SecondStepProgressActions();
        actions.Steps=args;
        actions.Owner=this;
        ShowProgressDescription(actions.SetFirstSkinshipItemTransferBefore1PrimaryBig);
    }

    static void FadeToMenuScene() {
        ScreenManager.FadeOut(LoadMenuScene);
    }

    void OnStoryStart(object[] args) {
        FocusTarget(args[0],null,TutorialManager.EffectSize.Small);
        ShowTouchGuard();
        // Chain order: click on args[0], sound effect 2, description, then Story_0_1_Start, and
        // only then TutorialProcessRun.
        StartCoroutine(WaitButtonClick(args[0], ()=>{
            SoundManager.PlaySE(2u, false);
            ShowProgressDescription(()=>{
                SetFirstProgress(TutorialManager.TutorialProgress.Story_0_1_Start,()=>{
                    TutorialProcessRun();
                },false);
            });
        }));
    }

    void OnDataDownload2() {
        SetFirstProgress(TutorialManager.TutorialProgress.DateDL2,()=>{
            TutorialProcessRun();
        },true);
    }

    /// <summary>DL誘導開始</summary>
    void OpenDownloadMenu(Action onComplete) {
        // The context keeps onComplete so the menu's Init callbacks can reach it later.
        DownloadMenuContext context=new DownloadMenuContext();
        context.OnComplete=onComplete;
        context.Owner=this;
        IsGuardActive=false;
        ActiveDownloadMenu=Instantiate(m_DownloadMenuPrefab);
        UnitySceneManager.SetObjParentRoot(ActiveDownloadMenu.gameObject);
        // The menu stays hidden after creation; the callbacks given to Init decide what happens
        // next.
        ActiveDownloadMenu.Hide();
        ActiveDownloadMenu.Init(context.SetOwnerReadyThree, context.ShowGuideStyleShort2ThenComplete, DownloadMenu.DisplayMode.Chara);
    }

    void SkipMainStoryVoice() {
        // Two progress values recorded in this order; only the second passes true.
        SetFirstProgress2((TutorialManager.TutorialProgress)79,null,false);
        SetFirstProgress2((TutorialManager.TutorialProgress)(-45),null,true);
    }

    void StartDelayedCallback2(object[] args) {
        StartCoroutine(DelayedCallback(args[1]));
    }

    void OnSkinshipItemCheck(object[] args) {
        ActionThenSoundCallbacks callbacks=new ActionThenSoundCallbacks();
        callbacks.Arguments=args;
        callbacks.Owner=this;
        // args[0] must be integer text, or int.Parse throws; e.g. "3" against a RankIndex of 3
        // takes the first branch, while "2" shows the message instead.
        int itemCount=int.Parse(callbacks.Arguments[0].ToString());
        // The guard is shown in both branches.
        ShowTouchGuard();
        if (itemCount>=GameDataHub.RankIndex) {
            {
                // Enough items: args[1] loses its Canvas and args[2] is highlighted, so args needs
                // three items here.
                StripCanvas(callbacks.Arguments[1]);
                SetFirstProgress(TutorialManager.TutorialProgress.SkinshipItemTransferEnd,null,true);
                FocusTarget(callbacks.Arguments[2],null,TutorialManager.EffectSize.Middle);
            }
        }
        else {
            SetFirstProgress(TutorialManager.TutorialProgress.SkinshipItemTransferBef_1,null,true);
            PopupManager.ShowMessage(TextCatalog.GetText(TextKeys.CMGPFDIHACL, string.Empty), TextCatalog.GetText(TextKeys.CDHGAPOCOKO, string.Empty), callbacks.InvokeThenSecondaryBigSound2, null);
        }
    }

    void RefreshHeaderUI () {
        // Stone, key and BP come from the cached fields; gacha points and magic quartz are always
        // shown as 0.
        CommonUI.SetStoneNum(EditingCardIndex);
        CommonUI.SetKeyNum(BeginnerMissionProgress);
        // The BP text is current then maximum, e.g. 15 and 20 give "15/20".
        CommonUI.SetBP(maxBattlePoints, battlePoints, battlePoints+"/"+maxBattlePoints);
        CommonUI.SetGachaPointNum(0);
        CommonUI.SetMagicQuartz1(0);
    }

    void FadeToCredit() {
        ShowTouchGuard();
        ScreenManager.FadeOut(LoadCreditMenu);
    }

    void OnSkinshipMenuEnd(object[] args) {
        SecondStepProgressActions actions=new SecondStepProgressActions();
        actions.Steps=args;
        actions.Owner=this;
        ShowProgressDescription(actions.MarkNeg38PrimarySize8);
    }

    /// <summary>
    /// The progress goes to context.UserId and the screen to context.EventType for
    /// LoadNextSceneWithTips.
    /// </summary>
    void OpenMenuWithProgress(int progress, ScreenId screen, Dictionary<string, object> sceneParams, object[] options) {
        MenuOpenContext context=new MenuOpenContext();
        context.UserId=progress;
        context.EventType=screen;
        context.Payload=sceneParams;
        // Fade when options is empty, otherwise options[0] (the flag a resume passes) must hold
        // a bool.
        bool fade=ArrayUtility.IsNullOrEmpty<object>(options)||bool.Parse(options[0].ToString());
        // A null payload becomes an empty dictionary so the scene load always receives one.
        if (null==context.Payload) {
            {
                context.Payload=new Dictionary<string, object>();
            }
        }
        Action open=context.LoadNextSceneWithTips;
        if (fade) {
            ScreenManager.FadeOut(open);
        }
        else {
            open.Invoke();
        }
    }

    void ShowSkinshipCardStatus(SkinshipResult2 result, UnitCard card) {
        SceneTransitions transitions=new SceneTransitions();
        SetFirstProgress(TutorialManager.TutorialProgress.SkinshipResultMapDesc,null,true);
        // The result data is set on the status menu before the fade, so it is in place when the
        // menu opens.
        SkinShipCardStatusMenu.SetSkinShipResultData(true, card, result);
        transitions.TransitionOptions=new Dictionary<string, object>{{"open_menu", ScreenId.SkinShipCardStatus}};
        ScreenManager.FadeOut(transitions.LoadMainMenuStacked);
    }

    void ReplaceMenuWithProgress(int progress, ScreenId screen, Dictionary<string, object> sceneParams, object[] options) {
        MenuOpenContext context=new MenuOpenContext();
        context.UserId=progress;
        context.EventType=screen;
        context.Payload=sceneParams;
        // Same as OpenMenuWithProgress except the flag is read from options[1], so a one-item
        // array throws, and the story scene replaces the current one.
        bool fade=ArrayUtility.IsNullOrEmpty<object>(options)||bool.Parse(options[1].ToString());
        if (null==context.Payload) {
            {
                context.Payload=new Dictionary<string, object>();
            }
        }
        Action open=context.ReplaceWithStoryScene;
        if (fade) {
            ScreenManager.FadeOut(open);
        }
        else {
            open.Invoke();
        }
    }

    public bool IsBattleCheck (TutorialManager.BattleDescType type) {
        // Throws IndexOutOfRangeException for a type whose int value is not 0 or 1.
        return BattleDescShown[(int)type];
    }

    void OnCreditOption(object[] args) {
        // Focus and guard are applied at once; the progress is recorded only when the description
        // closes.
        ShowProgressDescription(()=>{
            SetFirstProgress(TutorialManager.TutorialProgress.CreditOptionBtActive,null,true);
        });
        FocusTarget(args[0],null,TutorialManager.EffectSize.Middle);
        ShowTouchGuard();
    }

    void OnOpeningMovieSelect(params object[] options) {
        // A true flag skips the tutorial step entirely: no progress is recorded and the main menu
        // loads empty with BGM off.
        if (!ArrayUtility.IsNullOrEmpty<object>(options)&&bool.Parse(options[0].ToString())) {
            ScreenManager.FadeOut(()=>{
                Dictionary<string, object> parameters=new Dictionary<string, object>{{"open_menu", ScreenId.MenuEmpty},{"bgm_play", false}};
                UnitySceneManager.LoadScene(SceneName.MainMenu, parameters, false);
            });
            return;
        }
        SetFirstProgress(TutorialManager.TutorialProgress.OPMovieEnd,null,true);
        // After OPMovieEnd is recorded, the movie menu opens only from the download menu's
        // completion callback, with movieFileName and MenuEmpty as the next menu.
        OpenDownloadMenu(()=>{
            Dictionary<string, object> parameters=new Dictionary<string, object>{{"next_menu", ScreenId.MenuEmpty},{"file_name", movieFileName}};
            UnitySceneManager.LoadMenu(ScreenId.MenuMovie, parameters, true);
        });
    }

    void StartTutorialBattle() {
        // A fresh array resets both description flags, so IsBattleCheck returns false for each
        // type in the new battle.
        BattleDescShown=new bool[2];
        // The menu's own request starts the battle, so the step moves on to BattleRun without
        // running BattleStart, which requests and starts it again (it resumes a saved 404001).
        SetFirstProgress(TutorialManager.TutorialProgress.BattleStart,()=>SetFirstProgress(TutorialManager.TutorialProgress.BattleRun,null,true),true);
    }

    void RequestBattleResult() {
        // BattleRun is recorded before the request, so it is already saved when the response
        // arrives.
        SetFirstProgress(TutorialManager.TutorialProgress.BattleRun,null,true);
        Api.Request("tutorial/battleResult", null, (response)=>{
            BattleResultContext context=new BattleResultContext();
            context.Manager=this;
            // The raw response is passed on unparsed under "resultData".
            context.SceneArgs=new Dictionary<string, object>{{"resultData", response}};
            ScreenManager.FadeOut(context.HideUiBattleStopBgm);
        }, ()=>null);
    }

    void StartSkinshipResult() {
        // Progress is recorded with false before the skinship request starts.
        SetFirstProgress((TutorialManager.TutorialProgress)136,null,false);
        RequestSkinshipProcess(OpenSkinShipResult);
    }

    void ApplyMainStoryData(object response) {
        // Unlike UpdateHeaderAPI, BP is not read here, so the header keeps the previous BP values.
        ShowTouchGuard();
        GameDataHub.UserSession=new TutorialPageData(response);
        ObjectReader reader=new ObjectReader(response);
        List<ItemRecord> items=reader.GetObjectList<ItemRecord>("userItemDataList", null);
        GameDataHub.ApplyUserUpdates(items);
        BeginnerMissionProgress=GameDataHub.Tier;
        EditingCardIndex=reader.GetValue<int>("stone");
        RefreshHeaderUI();
        ScreenManager.FadeOut(LoadMainMenuScene);
    }

    /// <summary>
    /// Holds only the target and the action, with no reference to the manager.
    /// </summary>
    IEnumerator WaitButtonClick(object target, Action onClick) {
        ButtonSetupRoutine routine=new ButtonSetupRoutine();
        routine.sourceObject=target;
        routine.onClickAction=onClick;
        return routine;
    }

    void SetSilentProgress() {
        SetFirstProgress((TutorialManager.TutorialProgress)(-162),null,false);
    }

    void LoadCreditMenu() {
        // Runs inside FadeToCredit's fade, so the progress is recorded after the screen is dark.
        SetFirstProgress(TutorialManager.TutorialProgress.CreditDesc,null,true);
        Dictionary<string, object> parameters=new Dictionary<string, object>{{"open_menu", ScreenId.MainMenu}};
        UnitySceneManager.LoadScene(SceneName.MainMenu, parameters, false);
    }

    bool RunSecondStep(TutorialManager.EventCondition stepId, Action onComplete) {
        TutorialRunContext context=new TutorialRunContext();
        context.stepId=stepId;
        context.onComplete=onComplete;
        context.manager=this;
        // ProgressFlags is indexed by the EventCondition's int value; an already-set flag returns
        // false with no guard or description.
        if (!ProgressFlags[(int)context.stepId]) {
            ShowTouchGuard();
            // The description is looked up by the condition's enum name; the guard stays up until
            // the context's callback runs.
            ShowTutorialDescription(context.stepId.ToString(), context.SetProgressStepCallback59);
            return true;
        }
        return false;
    }

    void OnBeginnerStepEnd() {
        int progress=151;
        // RunTutorialProcess2 runs once this progress is recorded.
        SetFirstProgress((TutorialManager.TutorialProgress)progress,RunTutorialProcess2,true);
    }

    static void LoadEmptyMainMenu() {
        // Same parameters as the skip branch of OnOpeningMovieSelect: empty menu with BGM off.
        Dictionary<string, object> parameters=new Dictionary<string, object>{{"open_menu", ScreenId.MenuEmpty},{"bgm_play", false}};
        UnitySceneManager.LoadScene(SceneName.MainMenu, parameters, false);
    }
}
