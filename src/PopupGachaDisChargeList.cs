/*
 * Builds and runs a popup that lists gacha emission rates from a ResponseBinder: it instantiates
 * header and row prefabs under m_RootContent, then fills row thumbnails in coroutines. Work is
 * split into small iterator objects (GachaItemLoadIterator, SpriteLoadEnumerator,
 * CoroutineIterator, CloseRoutine, OpenListSequence) that each keep a back-reference to this
 * popup. They share its state: the normal and decision row lists, the two ListLayout cursors and
 * the resourceIds list. The thumbnail loaders write their position into the cursors so the
 * StartNext methods can restart from it. The public open and close methods change the
 * ScreenManager loading count, toggle the scroll sound listener and start the matching coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupGachaDisChargeList : PopupBase {

	[SerializeField] private GachaDisChargeRareTypeListItem m_GachaDisChargeRareTypeItem;       // レア度一覧表示
	[SerializeField] private GachaDisChargeRareItem			m_GachaDisChargeRareItem;
	[SerializeField] private GachaDisChargeItem				m_GachaDisChargeItem;               // リソース表示内容
    [SerializeField] private GachaDisChargeTitleItem		m_GachaDisChargeTitleItem;          // ラベル
	[SerializeField] private GachaDisChargeExplain			m_GachaBottomExplainItem;			// 注釈
    /// <summary>
    /// Prefab for the combined header that shows decision rates and normal rates together, used by
    /// the two SetupDecision methods.
    /// </summary>
    [SerializeField] private GachaDecisionDisChargeRareTypeListItem m_GachaDecisionDisChargeRareTypeListItem;

    /// <summary>
    /// Parent of every instantiated header and row; OpenListSequence shows and hides rows by
    /// walking its children by index.
    /// </summary>
    [SerializeField] private Transform			m_RootContent;
    [SerializeField] private UtilScrollRectSe m_ScrollRectSe;                           // スクロールバーsse
    [SerializeField] private ScrollRect       m_ScrollRect;
    /// <summary>
    /// Enumerators last handed to StartCoroutine for the normal and decision thumbnail loads; each
    /// start overwrites the previous reference.
    /// </summary>
    private IEnumerator normalRoutine;
    private IEnumerator decisionRoutine;
    /// <summary>
    /// When true, StartNextRates and StartNextRatesPreset resume the decision list as well as the
    /// normal one.
    /// </summary>
    private bool isDecisionMode;
    private string currentGachaId;
    private const int MaxDisplayCount = 5;
    /// <summary>
    /// Resume position for normal rows, written by SpriteLoadEnumerator: Row is the group index,
    /// Column the emission index inside that group, and Depth the index into normalItems.
    /// </summary>
    private ListLayout normalCursor;
    private ListLayout decisionCursor;

    /// <summary>
    /// Builds a GachaItemLoadIterator over DATA keyed by HASHKEY; CreateReopenRoutine,
    /// CreateOpenListRoutine and CreateOpenCoroutineWithDelay build the same object.
    /// </summary>
    private IEnumerator CreateOpenRoutine(string HASHKEY, ResponseBinder DATA) {
        GachaItemLoadIterator Routine = new GachaItemLoadIterator();
        Routine.ItemPool = DATA;
        Routine.ExplainKey = HASHKEY;
        Routine.owner = this;
        return Routine;
    }

    /// <summary>
    /// Adds one row per entry, so normalItems gets exactly one row per normal emission, in list
    /// order, which is the row index SpriteLoadEnumerator later uses. Every row also goes into
    /// allItems, whatever its kind.
    /// </summary>
    private void SpawnItems(DisplayKind KIND, List<EmissionEntry> LIST) {
        for (int i = 0; i < LIST.Count; i++) {
            GachaDisChargeItem Obj = Instantiate(m_GachaDisChargeItem, m_RootContent, false);
            Obj.Init(LIST[i].RewardTypeValue, LIST[i].CardRate);
            if (KIND == DisplayKind.Normal) {
                normalItems.Add(Obj);
            } else {
                decisionItems.Add(Obj);
            }
            allItems.Add(Obj);
        }
    }

    private IEnumerator CreateReopenRoutine(string HASHKEY, ResponseBinder DATA) {
        GachaItemLoadIterator Routine = new GachaItemLoadIterator();
        Routine.ItemPool = DATA;
        Routine.ExplainKey = HASHKEY;
        Routine.owner = this;
        return Routine;
    }

    /// <summary>
    /// Parameter mapping into the enumerator: START_CURSOR is the first group, RESUME_ITEM the
    /// first emission in that group, and START_GROUP the first index into normalItems.
    /// </summary>
    private IEnumerator CreateNormalRateRoutine(List<GachaTable> LIST, int START_CURSOR = 0, int RESUME_ITEM = 0, int START_GROUP = 0) {
        SpriteLoadEnumerator Routine = new SpriteLoadEnumerator();
        Routine.StartGroup = START_GROUP;
        Routine.StartCursor = START_CURSOR;
        Routine.Groups = LIST;
        Routine.ResumeItem = RESUME_ITEM;
        Routine.Owner = this;
        return Routine;
    }

    private IEnumerator CreateCloseRoutine() {
        CloseRoutine Routine = new CloseRoutine();
        Routine.Owner = this;
        return Routine;
    }

    /// <summary>
    /// CreateResetRoutine, CreateResetRoutineAlt and CreateRevealRoutine all just return
    /// ActivationEtcButton().
    /// </summary>
    private IEnumerator CreateResetRoutine() {
        return ActivationEtcButton();
    }

    /// <summary>
    /// Loads normal thumbnails from the very first group, emission and row.
    /// </summary>
    private void StartNormalRates(ResponseBinder DATA) {
        normalRoutine = CreateNormalRateRoutine(DATA.PrimaryItems, 0, 0, 0);
        StartCoroutine(normalRoutine);
    }

    /// <summary>
    /// Lowers the loading count before the close coroutine starts.
    /// </summary>
    public void HideAndClose() {
        ScreenManager.LoadingSubCount();
        StartCoroutine(CreateHideCloseRoutine());
    }

    /// <summary>
    /// Same as SpawnItems, except the row keeps its world position when parented
    /// (instantiateInWorldSpace is true) and is filled through SetItemCell.
    /// </summary>
    private void SpawnItemsKeepWorld(DisplayKind KIND, List<EmissionEntry> LIST) {
        for (int i = 0; i < LIST.Count; i++) {
            GachaDisChargeItem Obj = Instantiate(m_GachaDisChargeItem, m_RootContent, true);
            Obj.SetItemCell(LIST[i].ReadRewardTypeValue(), LIST[i].ViewCardRateText());
            if (KIND == DisplayKind.Normal) {
                normalItems.Add(Obj);
            } else {
                decisionItems.Add(Obj);
            }
            allItems.Add(Obj);
        }
    }

    private IEnumerator CreateResetRoutineAlt() {
        return ActivationEtcButton();
    }

    /// <summary>
    /// The scroll sound stays off while the list is built; OpenEnd turns it back on once the open
    /// finishes.
    /// </summary>
    public void OpenWithLoading(string HASHKEY, ResponseBinder DATA) {
        ScreenManager.LoadingSubCount();
        m_ScrollRectSe.IsListening = false;
        currentGachaId = HASHKEY;
        StartCoroutine(CreateOpenCoroutineWithDelay(currentGachaId, DATA));
    }

    /// <summary>
    /// Re-enables the scroll sound only after the base open has completed.
    /// </summary>
    public override void OpenEnd() {
        base.OpenEnd();
        m_ScrollRectSe.IsListening = true;
    }

    private IEnumerator CreateRevealRoutine() {
        return ActivationEtcButton();
    }

    /// <summary>
    /// Unlike OpenWithLoading, this leaves the scroll sound listening during the load.
    /// </summary>
    public void ReopenWithLoading(string HASHKEY, ResponseBinder DATA) {
        ScreenManager.LoadingSubCount();
        m_ScrollRectSe.IsListening = true;
        currentGachaId = HASHKEY;
        StartCoroutine(CreateReopenRoutine(currentGachaId, DATA));
    }

    /// <summary>
    /// Adds to the loading count. The matching decrement happens when the iterator has built the
    /// list, or in its hide handler if the popup goes before that.
    /// </summary>
    public void Open(string HASHKEY, ResponseBinder DATA) {
        ScreenManager.LoadingAddCount();
        // Muted here and re-enabled in OpenEnd, so building and scrolling the list during the open
        // plays no sound.
        m_ScrollRectSe.IsListening = false;
        currentGachaId = HASHKEY;
        StartCoroutine(CreateOpenCoroutineWithDelay(currentGachaId, DATA));
    }

    /// <summary>
    /// Holds every spawned row of both kinds, so its count is normalItems.Count plus
    /// decisionItems.Count.
    /// </summary>
    private List<GachaDisChargeItem> allItems = new List<GachaDisChargeItem>();
    /// <summary>
    /// Keys reported by SpriteLoader.LoadCardThum for each loaded thumbnail; the release methods
    /// walk this list.
    /// </summary>
    private List<ulong> resourceIds = new List<ulong>();
    private List<GachaDisChargeItem> decisionItems = new List<GachaDisChargeItem>();
    private List<GachaDisChargeItem> normalItems = new List<GachaDisChargeItem>();

    private IEnumerator CreateResourceRoutine(ResponseBinder DATA) {
        return OpenListRoutine(DATA);
    }

    /// <summary>
    /// Declared with new, so it hides PopupBase.ClosePopup: a call made through a PopupBase
    /// reference runs the base method instead.
    /// </summary>
    public new void ClosePopup() {
        ScreenManager.LoadingSubCount();
        StartCoroutine(CreateCloseRoutine());
    }

    /// <summary>
    /// Resumes a load only if at least one row lies past the cursor's Depth. Example: Depth 3 with
    /// 5 normal rows gives 4 &lt; 5, so the load restarts at the recorded group and emission; with
    /// Depth 4 it does not restart. In decision mode both lists are checked on their own.
    /// </summary>
    private void StartNextRates(ResponseBinder DATA) {
        if (isDecisionMode) {
            if (decisionCursor.Depth + 1 < decisionItems.Count) {
                decisionRoutine = CreateDecisionRateRoutine(DATA.SecondaryItems, decisionCursor.Row, decisionCursor.Column, decisionCursor.Depth);
                StartCoroutine(decisionRoutine);
            }
            if (normalCursor.Depth + 1 < normalItems.Count) {
                normalRoutine = CreateNormalRateRoutine(DATA.PrimaryItems, normalCursor.Row, normalCursor.Column, normalCursor.Depth);
                StartCoroutine(normalRoutine);
            }
        } else {
            if (normalCursor.Depth + 1 < normalItems.Count) {
                normalRoutine = CreateNormalRateRoutine(DATA.PrimaryItems, normalCursor.Row, normalCursor.Column, normalCursor.Depth);
                StartCoroutine(normalRoutine);
            }
        }
    }

    /// <summary>
    /// Same spawning as SpawnItems, filled through SetItemPanel with the reward amount and the card
    /// rate text.
    /// </summary>
    private void SpawnItemsFromJson(DisplayKind KIND, List<EmissionEntry> LIST) {
        for (int i = 0; i < LIST.Count; i++) {
            GachaDisChargeItem Obj = Instantiate(m_GachaDisChargeItem, m_RootContent, false);
            Obj.SetItemPanel(LIST[i].ReadRewardTypeAmount(), LIST[i].ShowCardRateText());
            if (KIND == DisplayKind.Normal) {
                normalItems.Add(Obj);
            } else {
                decisionItems.Add(Obj);
            }
            allItems.Add(Obj);
        }
    }

    /// <summary>
    /// Creates a single rarity header and adds one rate label per primary table, in table order.
    /// </summary>
    private void SetupRareTypeRates(ResponseBinder DATA) {
        GachaDisChargeRareTypeListItem Item = Instantiate(m_GachaDisChargeRareTypeItem, m_RootContent, false);
        Item.Init();
        for (int i = 0; i < DATA.PrimaryItems.Count; i++) {
            GachaTable Table = DATA.PrimaryItems[i];
            Item.SetRateLabel(Table.Rare, Table.RareRate);
        }
    }

    private IEnumerator CreateOpenListRoutine(string HASHKEY, ResponseBinder DATA) {
        GachaItemLoadIterator Routine = new GachaItemLoadIterator();
        Routine.ItemPool = DATA;
        Routine.ExplainKey = HASHKEY;
        Routine.owner = this;
        return Routine;
    }

    /// <summary>
    /// StartNormalFromResult, StartNormalRatesAlt, StartNormalRatesPreset and
    /// StartPresetDecisionRates differ only in the list getter and the fixed start positions they
    /// pass.
    /// </summary>
    private void StartNormalFromResult(ResponseBinder DATA) {
        normalRoutine = CreateNormalRateRoutine(DATA.GetPrimaryRows(), 0, 0, 0);
        StartCoroutine(normalRoutine);
    }

    private IEnumerator CreateOpenCoroutineWithDelay(string HASHKEY, ResponseBinder DATA) {
        GachaItemLoadIterator Routine = new GachaItemLoadIterator();
        Routine.ItemPool = DATA;
        Routine.ExplainKey = HASHKEY;
        Routine.owner = this;
        return Routine;
    }

    private void StartPresetDecisionRates(ResponseBinder DATA) {
        decisionRoutine = CreateDecisionRateRoutineWithPreset(DATA.GetSecondaryEntries(), 1, 1, 0);
        StartCoroutine(decisionRoutine);
    }

    private IEnumerator CreateHideCloseRoutine() {
        CloseRoutine Routine = new CloseRoutine();
        Routine.Owner = this;
        return Routine;
    }

    /// <summary>
    /// This overload does not set currentGachaId, so any later use of it sees the value left by an
    /// earlier open.
    /// </summary>
    public void Open(ResponseBinder DATA) {
        ScreenManager.LoadingAddCount();
        m_ScrollRectSe.IsListening = false;
        StartCoroutine(CreateOpenStateRoutine(DATA));
    }

    public void CloseWithScreen() {
        ScreenManager.LoadingSubCount();
        StartCoroutine(CreateCloseRoutine());
    }

    /// <summary>
    /// Releases each non-zero key. CALLBACK runs once for every entry, zero keys included; with an
    /// empty list it never runs.
    /// </summary>
    public void DisChargeThumnailResource(System.Action CALLBACK) {
        for (int i = 0; i < resourceIds.Count; i++) {
            if (resourceIds[i] != 0) {
                SpriteLoader.ReleaseResource2(resourceIds[i]);
            }
            CALLBACK?.Invoke();
        }
    }

    private void StartNormalRatesAlt(ResponseBinder DATA) {
        normalRoutine = CreateNormalRateRoutine(DATA.GetPrimaryAlpha(), 0, 1, 1);
        StartCoroutine(normalRoutine);
    }

    private void StartNormalRatesPreset(ResponseBinder DATA) {
        normalRoutine = CreateNormalRateRoutine(DATA.GetPrimaryWave(), 1, 1, 0);
        StartCoroutine(normalRoutine);
    }

    private void StartDecisionRates(ResponseBinder DATA) {
        decisionRoutine = CreateDecisionRateRoutine(DATA.SecondaryItems, 0, 0, 0);
        StartCoroutine(decisionRoutine);
    }

    /// <summary>
    /// Completes the base open but, unlike OpenEnd, leaves the scroll sound off.
    /// </summary>
    public void GHCBFCFFANM() {
        base.OpenEnd();
        m_ScrollRectSe.IsListening = false;
    }

    /// <summary>
    /// Starts at index 1, so the first stored key is never released here; CALLBACK runs once for
    /// each entry it visits.
    /// </summary>
    public void ReleaseResourcesFromSecond(System.Action CALLBACK) {
        for (int i = 1; i < resourceIds.Count; i++) {
            if (resourceIds[i] != 1) {
                SpriteLoader.ReleaseResource2(resourceIds[i]);
            }
            CALLBACK?.Invoke();
        }
    }

    /// <summary>
    /// OpenDecisionList and OpenNormalList differ only in whether the scroll sound listens during
    /// the load.
    /// </summary>
    public void OpenDecisionList(string HASHKEY, ResponseBinder DATA) {
        ScreenManager.LoadingSubCount();
        m_ScrollRectSe.IsListening = true;
        currentGachaId = HASHKEY;
        StartCoroutine(CreateOpenListRoutine(currentGachaId, DATA));
    }

    private void SetupDecisionListWithExplain(ResponseBinder DATA) {
        GachaDecisionDisChargeRareTypeListItem Item = Instantiate(m_GachaDecisionDisChargeRareTypeListItem, m_RootContent, true);
        Item.DecisionInit();
        Item.Init();
        Item.SetExplain(TextCatalog.GetText(TextKeys.GachaDecisionExplain, string.Empty));
        for (int i = 1; i < DATA.GetSecondaryRaidBoss().Count; i++) {
            GachaTable Table = DATA.GetSecondaryRaidBoss()[i];
            Item.SetDecisionRateLbl(Table.Rare, Table.GetRareRate());
        }
        for (int i = 0; i < DATA.GetPrimaryRaidSuffix().Count; i++) {
            GachaTable Table = DATA.GetPrimaryHelpers()[i];
            Item.SetNormalRateLbl(Table.FetchRareLevel(), Table.GetRareRate());
        }
    }

    /// <summary>
    /// For the decision list, START_GROUP_INDEX, RESUME_ITEM and START_GROUP receive the cursor's
    /// Row, Column and Depth when StartNextRates resumes.
    /// </summary>
    private IEnumerator CreateDecisionRateRoutine(List<GachaTable> LIST, int START_GROUP_INDEX = 0, int RESUME_ITEM = 0, int START_GROUP = 0) {
        CoroutineIterator Routine = new CoroutineIterator();
        Routine.StartGroup = START_GROUP;
        Routine.StartGroupIndex = START_GROUP_INDEX;
        Routine.Groups = LIST;
        Routine.ResumeItem = RESUME_ITEM;
        Routine.Owner = this;
        return Routine;
    }

    public void OpenNormalList(string HASHKEY, ResponseBinder DATA) {
        ScreenManager.LoadingSubCount();
        m_ScrollRectSe.IsListening = false;
        currentGachaId = HASHKEY;
        StartCoroutine(CreateOpenListRoutine(currentGachaId, DATA));
    }

    private IEnumerator CreateDecisionRateRoutineWithPreset(List<GachaTable> LIST, int START_GROUP_INDEX = 0, int RESUME_ITEM = 0, int START_GROUP = 0) {
        CoroutineIterator Routine = new CoroutineIterator();
        Routine.StartGroup = START_GROUP;
        Routine.StartGroupIndex = START_GROUP_INDEX;
        Routine.Groups = LIST;
        Routine.ResumeItem = RESUME_ITEM;
        Routine.Owner = this;
        return Routine;
    }

    /// <summary>
    /// Unlike StartNextRates, this compares Depth itself with the row count, so it restarts while
    /// the cursor still points at an existing row. Example: Depth 4 with 5 rows gives 4 &lt; 5, so
    /// it restarts there.
    /// </summary>
    private void StartNextRatesPreset(ResponseBinder DATA) {
        if (isDecisionMode) {
            if (decisionCursor.Depth < decisionItems.Count) {
                decisionRoutine = CreateDecisionRateRoutine(DATA.GetSecondaryRaidBoss(), decisionCursor.Row, decisionCursor.Column, decisionCursor.Depth);
                StartCoroutine(decisionRoutine);
            }
            if (normalCursor.Depth < normalItems.Count) {
                normalRoutine = CreateNormalRateRoutine(DATA.GetPrimaryGamma(), normalCursor.Row, normalCursor.Column, normalCursor.Depth);
                StartCoroutine(normalRoutine);
            }
        } else {
            if (normalCursor.Depth < normalItems.Count) {
                normalRoutine = CreateNormalRateRoutine(DATA.GetPrimaryEventList(), normalCursor.Row, normalCursor.Column, normalCursor.Depth);
                StartCoroutine(normalRoutine);
            }
        }
    }

    private IEnumerator CreateOpenStateRoutine(ResponseBinder DATA) {
        return OpenListRoutine(DATA);
    }

    /// <summary>
    /// Sets the explain text first, then adds every decision rate label, then every normal rate
    /// label, each in table order.
    /// </summary>
    private void SetupDecisionAndNormalRates(ResponseBinder DATA) {
        GachaDecisionDisChargeRareTypeListItem Item = Instantiate(m_GachaDecisionDisChargeRareTypeListItem, m_RootContent, false);
        Item.DecisionInit();
        Item.Init();
        Item.SetExplain(TextCatalog.GetText(TextKeys.GachaDecisionExplain, string.Empty));
        for (int i = 0; i < DATA.SecondaryItems.Count; i++) {
            GachaTable Table = DATA.SecondaryItems[i];
            Item.SetDecisionRateLbl(Table.Rare, Table.RareRate);
        }
        for (int i = 0; i < DATA.PrimaryItems.Count; i++) {
            GachaTable Table = DATA.PrimaryItems[i];
            Item.SetNormalRateLbl(Table.Rare, Table.RareRate);
        }
    }

    private void StartPresetRates(ResponseBinder DATA) {
        decisionRoutine = CreateDecisionRateRoutineWithPreset(DATA.GetSecondaryWY(), 0, 0, 1);
        StartCoroutine(decisionRoutine);
    }

    /// <summary>
    /// Lowers the loading count and builds the list through OpenListRoutine.
    /// </summary>
    public void OpenWithResources(ResponseBinder DATA) {
        ScreenManager.LoadingSubCount();
        m_ScrollRectSe.IsListening = false;
        StartCoroutine(CreateResourceRoutine(DATA));
    }

    private void SetupRareTypeListItem(ResponseBinder DATA) {
        GachaDisChargeRareTypeListItem Item = Instantiate(m_GachaDisChargeRareTypeItem, m_RootContent, true);
        Item.Init();
        for (int i = 0; i < DATA.PrimaryItems.Count; i++) {
            GachaTable Table = DATA.GetPrimaryAlpha()[i];
            Item.SetRateLabel(Table.ViewRareCount(), Table.ViewRateText());
        }
    }

    /// <summary>
    /// Loads the card thumbnails of the normal rows one at a time, group by group, and keeps the
    /// position in normalCursor so StartNextRates can resume there.
    /// </summary>
    private sealed class SpriteLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
        /// <summary>
        /// Groups is the table list being walked; the three start values are copied in by
        /// CreateNormalRateRoutine.
        /// </summary>
        internal List<GachaTable> Groups;
        internal int StartGroup;
        internal int StartCursor;
        internal int ResumeItem;
        internal PopupGachaDisChargeList Owner;
        private IEnumerator steps;

        /// <summary>
        /// The iterator body is created on the first MoveNext, so Current stays null until then.
        /// </summary>
        public bool MoveNext() {
            if (steps == null) {
                steps = LoadThumbnails();
            }
            return steps.MoveNext();
        }

        private IEnumerator LoadThumbnails() {
            // row indexes normalItems and keeps counting across groups, so it must line up with
            // the order in which SpawnItems added the rows.
            int row = StartGroup;
            for (int group = StartCursor; group < Groups.Count; group++) {
                Owner.normalCursor.Row = group;
                // ResumeItem only applies to the first group visited. Example: StartCursor 1 and
                // ResumeItem 2, with four emissions in group 1, loads items 2 and 3 and then
                // starts group 2 at 0.
                for (int item = ResumeItem; item < Groups[group].Emissions.Count; item++) {
                    Owner.normalCursor.Column = item;
                    // All three cursor fields are set before the yield, so a stopped load leaves
                    // the cursor on the item whose load was in progress, and resuming loads that
                    // item again.
                    GachaDisChargeItem rowItem = Owner.normalItems[row];
                    uint cardId = Groups[group].Emissions[item].RewardTypeValue;
                    Owner.normalCursor.Depth = row;
                    row++;
                    // Waits for each thumbnail before moving on. The callback captures this pass's
                    // rowItem and cardId, so a late callback still fills its own row and records
                    // its key in resourceIds.
                    yield return Owner.StartCoroutine(SpriteLoader.LoadCardThum(cardId, (key, handle, sprite) => {
                        Owner.resourceIds.Add(key);
                        rowItem.SetThumnail(sprite, cardId);
                    }));
                }
                // Cleared so that every later group starts at its first emission.
                ResumeItem = 0;
            }
        }

        public object Current {
            get { return steps != null ? steps.Current : null; }
        }

        /// <summary>
        /// Restarting is not supported; a fresh enumerator has to be built through
        /// CreateNormalRateRoutine.
        /// </summary>
        public void Reset() {
            throw new NotSupportedException();
        }

        public void Dispose() {
        }
    }

    private sealed partial class OpenListSequence : IEnumerator, IDisposable, IEnumerator<object> {
        /// <summary>
        /// ItemCount and ColumnCount are set in step 2 of the MoveNext75 and MoveNextAlt state
        /// machines.
        /// </summary>
        internal int ItemCount;
        internal int ColumnCount;
        internal ResponseBinder Data;
        internal PopupGachaDisChargeList Owner;
        /// <summary>
        /// Backs both explicit Current properties; each step sets it to the value it yields.
        /// </summary>
        internal object Current;
        internal bool Disposed;
        internal int State;

        /// <summary>
        /// Re-activates the children from index 1 on, activates the root and lowers the loading
        /// count.
        /// </summary>
        internal void ShowRowsAndOwner(PopupBase POPUP) {
            for (int i = 1; i < Owner.m_RootContent.childCount; i++) {
                Owner.m_RootContent.GetChild(i).gameObject.SetActive(true);
            }
            Owner.GetRoot().gameObject.SetActive(true);
            ScreenManager.LoadingSubCount();
        }

        public void Reset73() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The interface MoveNext ends at once, so StartCoroutine on this object does no work; the
        /// steps live in MoveNext75 and MoveNextAlt.
        /// </summary>
        public bool MoveNext() {
            State = -1;
            return false;
        }

        public void Reset() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// With State at -1, every later MoveNext75 or MoveNextAlt falls through the switch and
        /// returns false.
        /// </summary>
        public void Dispose() {
            Disposed = true;
            State = -1;
        }

        object IEnumerator.Current {
            get { return Current; }
        }

        object IEnumerator<object>.Current {
            get { return Current; }
        }

        /// <summary>
        /// HideContentOnDismiss and HideItemsHideHeader both delegate to HideAllRows and are what
        /// the state machines subscribe to Owner.Destroyed.
        /// </summary>
        internal void HideContentOnDismiss(PopupBase POPUP) {
            HideAllRows(POPUP);
        }

        internal void HideItemsHideHeader(PopupBase POPUP) {
            HideAllRows(POPUP);
        }

        public void Dispose2() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Each call runs one step and stores the next one in State. State is reset to -1 first, so
        /// any value other than 0 to 3 ends the sequence.
        /// </summary>
        public bool MoveNext75() {
            int step = State;
            State = -1;
            switch (step) {
            case 0:
                // Subscribed before anything else, so the rows get hidden and the loading count
                // lowered if the owner goes away mid-sequence.
                Owner.Destroyed += HideContentOnDismiss;
                ScreenManager.TouchGuardEnabled = true;
                Current = Owner.CreateResetRoutineAlt();
                // Advancing only when not disposed lets Dispose end the sequence after the current
                // step.
                if (!Disposed) {
                    State = 1;
                }
                return true;
            case 1:
                Current = null;
                if (!Disposed) {
                    State = 2;
                }
                return true;
            case 2:
                ItemCount = 1;
                ColumnCount = 1;
                // Each pass overwrites the count, so it ends as the emission count of the last
                // entry, or stays 1 when the list is empty.
                for (int i = 0; i < Data.GetSecondaryDownload().Count; i++) {
                    ItemCount = Data.GetSecondaryWave()[i].FetchEmissions().Count;
                }
                for (int i = 0; i < Data.GetPrimaryEmissionsTwo().Count; i++) {
                    ColumnCount = Data.GetPrimaryCharaList()[i].Emissions.Count;
                }
                // Lowers the loading count before the final step reopens the list.
                ScreenManager.LoadingSubCount();
                Current = null;
                if (!Disposed) {
                    State = 3;
                }
                return true;
            case 3:
                // Reopens with the stored gacha id, resets the scroll position, then resumes
                // thumbnails from the cursors through StartNextRatesPreset.
                Owner.Open(Owner.currentGachaId, Owner.ClosePopup);
                Owner.m_ScrollRect.verticalNormalizedPosition = 1811f;
                Owner.StartNextRatesPreset(Data);
                break;
            }
            return false;
        }

        public void ThrowUnsupported() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Re-activates the children from index 1 on but hides the root, then lowers the loading
        /// count.
        /// </summary>
        internal void HideOwnerShowRows(PopupBase POPUP) {
            for (int i = 1; i < Owner.m_RootContent.childCount; i++) {
                Owner.m_RootContent.GetChild(i).gameObject.SetActive(true);
            }
            Owner.GetRoot().gameObject.SetActive(false);
            ScreenManager.LoadingSubCount();
        }

        /// <summary>
        /// Deactivates every child, including the first, and the root; each call lowers the loading
        /// count once.
        /// </summary>
        internal void HideAllRows(PopupBase POPUP) {
            for (int i = 0; i < Owner.m_RootContent.childCount; i++) {
                Owner.m_RootContent.GetChild(i).gameObject.SetActive(false);
            }
            Owner.GetRoot().gameObject.SetActive(false);
            ScreenManager.LoadingSubCount();
        }

        /// <summary>
        /// Same four steps as MoveNext75, except that it turns the touch guard off, starts
        /// ItemCount at 0, skips the first primary entry, closes through CloseWithScreen and
        /// resumes with StartNextRates.
        /// </summary>
        public bool MoveNextAlt() {
            int step = State;
            State = -1;
            switch (step) {
            case 0:
                Owner.Destroyed += HideItemsHideHeader;
                ScreenManager.TouchGuardEnabled = false;
                Current = Owner.CreateRevealRoutine();
                if (!Disposed) {
                    State = 1;
                }
                return true;
            case 1:
                Current = null;
                if (!Disposed) {
                    State = 2;
                }
                return true;
            case 2:
                ItemCount = 0;
                ColumnCount = 1;
                for (int i = 0; i < Data.GetSecondaryAux().Count; i++) {
                    ItemCount = Data.GetSecondaryServer()[i].FetchEmissions().Count;
                }
                for (int i = 1; i < Data.GetPrimaryDownload().Count; i++) {
                    ColumnCount = Data.GetPrimaryRows()[i].ReadEmissions().Count;
                }
                ScreenManager.LoadingSubCount();
                Current = null;
                if (!Disposed) {
                    State = 3;
                }
                return true;
            case 3:
                Owner.Open(Owner.currentGachaId, Owner.CloseWithScreen);
                Owner.m_ScrollRect.verticalNormalizedPosition = 250f;
                Owner.StartNextRates(Data);
                break;
            }
            return false;
        }

        /// <summary>
        /// Clears Disposed and parks State at -1, so State must be set to 0 again before a state
        /// machine can run.
        /// </summary>
        public void ResetState() {
            Disposed = false;
            State = -1;
        }
    }
}
