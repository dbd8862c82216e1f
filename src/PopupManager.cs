/*
 * Opens every kind of game popup through static entry points that share one pattern: the arguments
 * are copied into a nested context object, its result field is set to null, one of its methods is
 * handed to CommonBehaviour<PopupManager>.Access, and whatever the result field holds once Access
 * returns goes back to the caller. The popup returned is therefore null unless that context method
 * has run and stored a popup by the time Access returns. A few wrappers skip the context and
 * instead call ShowMessage, ShowMessagePopup or ShowMultiSelect, then adjust the popup they get
 * back. A static list of popups, filtered through a lazily cached delegate, gives the count of
 * open popups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    /// <summary>
    /// The {0} slot takes a name, so "X" formats to "PopupPrefabs/X".
    /// </summary>
    private const string PopupPrefabPathFormat = "PopupPrefabs/{0}";
    private const string OkSpriteName = "common_ok";
    private const string StaminaLackTitleName = "common_stamina_lack_title";
    /// <summary>
    /// Static, so one list is shared by every PopupManager instance. The count properties include
    /// only entries that pass IsPopupActive, so a listed but inactive popup is not counted.
    /// </summary>
    private static List<PopupBase> openPopups = new List<PopupBase>();

    /// <summary>
    /// Serialized parent Transform, set on the component in the Inspector rather than in code.
    /// </summary>
    [SerializeField]
    [Header("--親オブジェ")]
    Transform m_Root;

    /// <summary>
    /// Serialized second parent Transform which, per its header, sits highest in draw order; it is
    /// set in the Inspector like m_Root.
    /// </summary>
    [SerializeField]
    [Header("--一番描画順の高い親オブジェ")]
    Transform m_FrontRoot;

    /// <summary>
    /// Built on first read of a count property and reused afterwards, so later reads don't allocate
    /// a new delegate for IsPopupActive.
    /// </summary>
    private static System.Func<PopupBase, bool> activePopupFilter;
    private static System.Action<PopupBase> cachedPopupCallback;
    /// <summary>
    /// Cached the same way for PlaySeOneAndInvoke, so every OpenReceiveTypeMultiSelect call after
    /// the first passes the same delegate instance.
    /// </summary>
    private static System.Action<System.Action> cachedActionCallback;

    /// <summary>
    /// Walks the whole list on each read and counts the entries IsPopupActive accepts. For example,
    /// three listed popups with one inactive give 2, and an empty list gives 0.
    /// </summary>
    public static int OpenPopupCount
    {
        get
        {
            if (activePopupFilter == null)
            {
                activePopupFilter = new System.Func<PopupBase, bool>(IsPopupActive);
            }
            return openPopups.Count(activePopupFilter);
        }
    }

    /// <summary>
    /// Same computation as OpenPopupCount, sharing the one cached filter delegate.
    /// </summary>
    public static int OpenPopupCount2
    {
        get
        {
            if (activePopupFilter == null)
            {
                activePopupFilter = new System.Func<PopupBase, bool>(IsPopupActive);
            }
            return openPopups.Count(activePopupFilter);
        }
    }

    /// <summary>
    /// The cards and sort callback ride on CardSortClosure. OpenCardSortByName builds the popup and
    /// fills CardSortPopup, which is cleared first so a stale value can't be returned.
    /// </summary>
    public static PopupCardSort OpenCardSortPopup(List<UnitCard> cards, System.Action<List<UnitCard>> onSorted)
    {
        PopupManager.CardSortClosure s = new PopupManager.CardSortClosure();
        s.Cards = cards;
        s.OnSorted = onSorted;
        s.CardSortPopup = null;
        CommonBehaviour<PopupManager>.Access(s.OpenCardSortByName);
        return s.CardSortPopup;
    }

    /// <summary>
    /// Passes null as ShowMessage's fourth argument, then resizes. If ShowMessage returns null, the
    /// SetWindowSize call throws NullReferenceException.
    /// </summary>
    public static PopupMultiSelect ShowSizedMessagePopup(UnityEngine.Vector2 windowSize, string title, string text, System.Action<System.Action> act)
    {
        PopupMultiSelect output = ShowMessage(title, text, act, (string)null);
        output.SetWindowSize(windowSize);
        return output;
    }

    /// <summary>
    /// Because others is params, a call with no extra labels yields an empty Choices array, not
    /// null. The int handed to act comes from the popup's choice handling inside ShowGenericAlert.
    /// </summary>
    public static PopupAlert ShowPopupAlert(string title, string message, System.Action<int> act, params string[] others)
    {
        PopupManager.AlertContext s = new PopupManager.AlertContext();
        s.Title = title;
        s.Message = message;
        s.Callback = act;
        s.Choices = others;
        s.AlertPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowGenericAlert);
        return s.AlertPopup;
    }

    /// <summary>
    /// AreaDetailContext is used by four entry points, each with a different target: ShowRPopup
    /// here, then ShowWaveNo, ShowAreaDetail and ShowMasterVersion. The target alone decides how
    /// the popup is built, and OnComplete is always left null.
    /// </summary>
    public static PopupAreaDetail OpenAreaDetailPopup(MissionData args)
    {
        PopupManager.AreaDetailContext s = new PopupManager.AreaDetailContext();
        s.Args = args;
        s.CreatedPopup = null;
        s.OnComplete = null;
        CommonBehaviour<PopupManager>.Access(s.ShowRPopup);
        return s.CreatedPopup;
    }

    /// <summary>
    /// The close callback is stored on TermsContext and reaches the popup only through
    /// ShowUserIdPopup.
    /// </summary>
    public static PopupTermsOfService OpenTermsOfServicePopup(System.Action onClose)
    {
        PopupManager.TermsContext s = new PopupManager.TermsContext();
        s.OnClose = onClose;
        s.TermsPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowUserIdPopup);
        return s.TermsPopup;
    }

    /// <summary>
    /// Unlike most entry points, this one calls ShowMessagePopup directly. The caller's callback is
    /// kept on a CallbackInvoker, and the cached PlaySeOneAndInvoke delegate is passed as the
    /// popup's action.
    /// </summary>
    public static PopupMultiSelect OpenReceiveTypeMultiSelect(System.Action callback)
    {
        PopupManager.CallbackInvoker s = new PopupManager.CallbackInvoker();
        s.callback = callback;
        string title = "receive_type";
        string text = "card/ca_";
        if (cachedActionCallback == null)
        {
            cachedActionCallback = new System.Action<System.Action>(PlaySeOneAndInvoke);
        }
        PopupMultiSelect output = ShowMessagePopup(title, text, cachedActionCallback, " s");
        // Subscribing to Closed on the returned instance makes InvokeAfterShow, and through it the
        // caller's callback, run when this popup closes. A null output would throw here.
        output.Closed += s.InvokeAfterShow;
        return output;
    }

    /// <summary>
    /// The entries and the icon dictionary keyed by uint go to ShowUserItemHelp together, so the
    /// icon lookup depends on keys the caller supplies.
    /// </summary>
    public static PopupRaidHelpSelect OpenRaidHelpSelectPopup(List<MasterDataEntry> helpEntries, Dictionary<uint, Sprite> iconSprites, System.Action<int> act)
    {
        PopupManager.RaidHelpContext s = new PopupManager.RaidHelpContext();
        s.HelpEntries = helpEntries;
        s.IconSprites = iconSprites;
        s.OnHelpSelected = act;
        s.RaidHelpPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowUserItemHelp);
        return s.RaidHelpPopup;
    }

    /// <summary>
    /// The starting index and item list travel together; onResult gets an int from the popup built
    /// by OpenGachaUnionPopup.
    /// </summary>
    public static PopupGachaUnionChange ShowPopupGachaUnionChange(string title, int index, List<UiSettingsLoader> items, System.Action<int> act)
    {
        PopupManager.GachaUnionChangeClosure s = new PopupManager.GachaUnionChangeClosure();
        s.title = title;
        s.index = index;
        s.items = items;
        s.onResult = act;
        s.popup = null;
        CommonBehaviour<PopupManager>.Access(s.OpenGachaUnionPopup);
        return s.popup;
    }

    /// <summary>
    /// Same context type as OpenBattleContinueWithCallbacks but targets ShowStandContinue, so the
    /// two may build different popups from identical callbacks.
    /// </summary>
    public static PopupBattleContinue OpenBattleContinuePopup(System.Action onConfirm, System.Action onCancel, System.Action onClose)
    {
        PopupManager.BattleContinueContext s = new PopupManager.BattleContinueContext();
        s.OnConfirm = onConfirm;
        s.OnCancel = onCancel;
        s.OnClose = onClose;
        s.ContinuePopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowStandContinue);
        return s.ContinuePopup;
    }

    /// <summary>
    /// Only the callback is passed; AddSelfNamedOption decides what is shown.
    /// </summary>
    public static PopupOptionSns OpenOptionSnsPopup(System.Action callback)
    {
        PopupManager.OptionSnsContext s = new PopupManager.OptionSnsContext();
        s.Callback = callback;
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.AddSelfNamedOption);
        return s.Popup;
    }

    /// <summary>
    /// Identical arguments and target to OpenSelectPeriodPopup, so either name produces the same
    /// result.
    /// </summary>
    public static PopupSelectPeriod ShowPopupSelectPeriod(string title, List<MenuDataRecord> items, System.Action onComplete, bool[] flags)
    {
        PopupManager.SelectPeriodContext s = new PopupManager.SelectPeriodContext();
        s.Title = title;
        s.Items = items;
        s.OnComplete = onComplete;
        s.Flags = flags;
        s.SelectPeriodPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowSelectPeriodSelect);
        return s.SelectPeriodPopup;
    }

    /// <summary>
    /// UnlockStoryContext has two targets: CreateCoopRankingPopup here and CreateCardstandPopup in
    /// OpenUnlockStoryWithCallbacks. The episode and scene values are passed unchanged.
    /// </summary>
    public static PopupUnlockStory OpenUnlockStoryPopup(int episodeId, int sceneIndex, System.Action onConfirm, System.Action onCancel)
    {
        PopupManager.UnlockStoryContext s = new PopupManager.UnlockStoryContext();
        s.episodeId = episodeId;
        s.sceneIndex = sceneIndex;
        s.onConfirm = onConfirm;
        s.onCancel = onCancel;
        s.story = null;
        CommonBehaviour<PopupManager>.Access(s.CreateCoopRankingPopup);
        return s.story;
    }

    /// <summary>
    /// formatArg is stored separately from message, and ShowSellNameList combines them. The bool
    /// given to act is the popup's result.
    /// </summary>
    public static PopupNameList ShowPopupLeaveMember(string message, int formatArg, System.Action<bool> act)
    {
        PopupManager.FormattedNameListLaunch s = new PopupManager.FormattedNameListLaunch();
        s.FormatArg = formatArg;
        s.Message = message;
        s.OnResult = act;
        s.NameListPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowSellNameList);
        return s.NameListPopup;
    }

    /// <summary>
    /// The current sort index travels with the key so ShowFallbackSort can start from it; act
    /// receives the chosen index as an int.
    /// </summary>
    public static PopupRankingSort OpenRankingSortPopup(RankingData rankingSortKey, int sortIndex, System.Action<int> act)
    {
        PopupManager.RankingSortContext s = new PopupManager.RankingSortContext();
        s.RankingSortKey = rankingSortKey;
        s.SortIndex = sortIndex;
        s.OnSortSelected = act;
        s.RankingSortPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowFallbackSort);
        return s.RankingSortPopup;
    }

    /// <summary>
    /// Title, message and close callback go to ShowBreakAwayByTypeName unchanged.
    /// </summary>
    public static PopupSkinShipBreakAwayConfirm OpenSkinShipBreakAwayConfirmPopup(string title, string message, System.Action onClose)
    {
        PopupManager.BreakAwayConfirmContext s = new PopupManager.BreakAwayConfirmContext();
        s.title = title;
        s.message = message;
        s.onClose = onClose;
        s.breakAwayPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowBreakAwayByTypeName);
        return s.breakAwayPopup;
    }

    /// <summary>
    /// Only text and title are required. When omitted, detail and both callbacks are null and mode
    /// and flags are 1, and all of these are copied to AppExitContext as they are.
    /// </summary>
    public static PopupCommonConfirmMessage ShowPopupAppExit(
        string text,
        string title,
        string detail = null,
        int mode = 1,
        System.Action onConfirm = null,
        System.Action onCancel = null,
        int flags = 1)
    {
        PopupManager.AppExitContext s = new PopupManager.AppExitContext();
        s.Text = text;
        s.Title = title;
        s.Detail = detail;
        s.Mode = mode;
        s.OnConfirm = onConfirm;
        s.OnCancel = onCancel;
        s.Flags = flags;
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowAppExitPopup);
        return s.Popup;
    }

    /// <summary>
    /// The currency kind chooses what ShowRecoveryPopup26 presents; onClosed gets an int back.
    /// </summary>
    public static PopupRecovery OpenRecoveryPopup(AppStrings.CurrencyKind context, System.Action<int> onClosed)
    {
        PopupManager.PopupBuilderPrimary s = new PopupManager.PopupBuilderPrimary();
        s.Context = context;
        s.OnClosed = onClosed;
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowRecoveryPopup26);
        return s.Popup;
    }

    /// <summary>
    /// The title is stored as Text, and act receives three strings from the registration popup.
    /// </summary>
    public static PopupUserRegist ShowPopupUserRegist(string title, System.Action<string, string, string> act)
    {
        PopupManager.PopupUserRegistOpener s = new PopupManager.PopupUserRegistOpener();
        s.Text = title;
        s.OnSelected = act;
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowSelfRegist);
        return s.Popup;
    }

    /// <summary>
    /// Same context and target as ShowPopupUnionSelect.
    /// </summary>
    public static PopupUnionSelect OpenUnionSelectPopup(string title, string body, System.Action onSelected)
    {
        PopupManager.UnionSelectContext s = new PopupManager.UnionSelectContext();
        s.Title = title;
        s.Body = body;
        s.OnSelected = onSelected;
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.OpenUnionSelect);
        return s.Popup;
    }

    public static PopupSelectPeriod OpenSelectPeriodPopup(string title, List<MenuDataRecord> items, System.Action onComplete, bool[] flags)
    {
        PopupManager.SelectPeriodContext s = new PopupManager.SelectPeriodContext();
        s.Title = title;
        s.Items = items;
        s.OnComplete = onComplete;
        s.Flags = flags;
        s.SelectPeriodPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowSelectPeriodSelect);
        return s.SelectPeriodPopup;
    }

    /// <summary>
    /// Returns nothing; the popup goes to FrontHierarchyClosure, and MoveToFrontRoot06 decides how
    /// it is moved within the hierarchy.
    /// </summary>
    public static void BringToFront(PopupBase popup)
    {
        PopupManager.FrontHierarchyClosure s = new PopupManager.FrontHierarchyClosure();
        s.Popup = popup;
        CommonBehaviour<PopupManager>.Access(s.MoveToFrontRoot06);
    }

    /// <summary>
    /// Same context and target as OpenOptionSnsReceivedBrief; no arguments are needed.
    /// </summary>
    public static PopupOptionSnsRecieved OpenOptionSnsReceivedPopup()
    {
        PopupManager.OptionSnsReceivedContext s = new PopupManager.OptionSnsReceivedContext();
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowSelfNamedRecieved);
        return s.Popup;
    }

    /// <summary>
    /// Same steps as ShowSizedMessagePopup: ShowMessage with a null fourth argument, then a resize
    /// that throws if the popup is null.
    /// </summary>
    public static PopupMultiSelect ShowMessageWithWindowSize(UnityEngine.Vector2 windowSize, string title, string text, System.Action<System.Action> act)
    {
        PopupMultiSelect output = ShowMessage(title, text, act, (string)null);
        output.SetWindowSize(windowSize);
        return output;
    }

    /// <summary>
    /// The entry list and selection callback both use StillData, so onSelected receives a list of
    /// the same type.
    /// </summary>
    public static PopupStillFilter ShowPopupStillFilter(List<StillData> entries, System.Action<List<StillData>> onSelected)
    {
        PopupManager.StillFilterContext s = new PopupManager.StillFilterContext();
        s.Entries = entries;
        s.OnSelected = onSelected;
        s.Filter = null;
        CommonBehaviour<PopupManager>.Access(s.ShowStillFilter);
        return s.Filter;
    }

    public static PopupOptionSnsRecieved OpenOptionSnsReceivedBrief()
    {
        PopupManager.OptionSnsReceivedContext s = new PopupManager.OptionSnsReceivedContext();
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowSelfNamedRecieved);
        return s.Popup;
    }

    /// <summary>
    /// Same context and target as ShowPopupBattleRetireConf; all three callbacks are stored before
    /// the popup is built.
    /// </summary>
    public static PopupBattleRetireConf OpenBattleRetireConfirmPopup(System.Action onYes, System.Action onNo, System.Action onClose)
    {
        PopupManager.BattleRetireConfContext s = new PopupManager.BattleRetireConfContext();
        s.OnYes = onYes;
        s.OnNo = onNo;
        s.OnClose = onClose;
        s.RetireConfPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowRetireConf);
        return s.RetireConfPopup;
    }

    public static PopupUnionSelect ShowPopupUnionSelect(string title, string body, System.Action onSelected)
    {
        PopupManager.UnionSelectContext s = new PopupManager.UnionSelectContext();
        s.Title = title;
        s.Body = body;
        s.OnSelected = onSelected;
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.OpenUnionSelect);
        return s.Popup;
    }

    /// <summary>
    /// CorrelationReadContext has two targets: OpenBackDataRead here and OpenCorrelationRead in
    /// OpenCorrelationReadPopupLate.
    /// </summary>
    public static PopupCorrelationRead OpenCorrelationReadPopup(CorrelationDialog options, System.Action onComplete)
    {
        PopupManager.CorrelationReadContext s = new PopupManager.CorrelationReadContext();
        s.Options = options;
        s.OnComplete = onComplete;
        s.Read = null;
        CommonBehaviour<PopupManager>.Access(s.OpenBackDataRead);
        return s.Read;
    }

    /// <summary>
    /// Same closure and target as OpenCardSortPopup and OpenCardSortPopupDeferred.
    /// </summary>
    public static PopupCardSort ShowPopupCardSort(List<UnitCard> cards, System.Action<List<UnitCard>> onSorted)
    {
        PopupManager.CardSortClosure s = new PopupManager.CardSortClosure();
        s.Cards = cards;
        s.OnSorted = onSorted;
        s.CardSortPopup = null;
        CommonBehaviour<PopupManager>.Access(s.OpenCardSortByName);
        return s.CardSortPopup;
    }

    /// <summary>
    /// Uses the same closure type as BringToFront, but hands the popup to MoveToFrontRoot34; what
    /// happens to the popup is decided there.
    /// </summary>
    public static void DestroyPopup(PopupBase popup)
    {
        PopupManager.FrontHierarchyClosure s = new PopupManager.FrontHierarchyClosure();
        s.Popup = popup;
        CommonBehaviour<PopupManager>.Access(s.MoveToFrontRoot34);
    }

    /// <summary>
    /// Shares AreaDetailContext with the other area-detail entry points but targets ShowWaveNo.
    /// </summary>
    public static PopupAreaDetail OpenAreaDetailWithReset(MissionData args)
    {
        PopupManager.AreaDetailContext s = new PopupManager.AreaDetailContext();
        s.Args = args;
        s.CreatedPopup = null;
        s.OnComplete = null;
        CommonBehaviour<PopupManager>.Access(s.ShowWaveNo);
        return s.CreatedPopup;
    }

    /// <summary>
    /// ReleaseStoryContext has three targets. This one uses ShowUnionGachaListPopup; the others use
    /// ShowCardDetailPopup and ShowEvolutionTypePopup.
    /// </summary>
    public static PopupSkinShipReleaseStoryList OpenSkinShipReleaseStoryListPopup(string message2, string message, System.Action onConfirm, System.Action onCancel)
    {
        PopupManager.ReleaseStoryContext s = new PopupManager.ReleaseStoryContext();
        s.Message2 = message2;
        s.Message = message;
        s.OnConfirm = onConfirm;
        s.OnCancel = onCancel;
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowUnionGachaListPopup);
        return s.Popup;
    }

    public static PopupCorrelationRead OpenCorrelationReadPopupLate(CorrelationDialog options, System.Action onComplete)
    {
        PopupManager.CorrelationReadContext s = new PopupManager.CorrelationReadContext();
        s.Options = options;
        s.OnComplete = onComplete;
        s.Read = null;
        CommonBehaviour<PopupManager>.Access(s.OpenCorrelationRead);
        return s.Read;
    }

    /// <summary>
    /// Unlike ShowPopupAlert, others is not params, so callers pass an array directly, possibly
    /// null. Here the target is ShowAreaRewardAlert.
    /// </summary>
    public static PopupAlert OpenAlertPopup(string title, string message, System.Action<int> act, string[] others)
    {
        PopupManager.AlertContext s = new PopupManager.AlertContext();
        s.Title = title;
        s.Message = message;
        s.Callback = act;
        s.Choices = others;
        s.AlertPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowAreaRewardAlert);
        return s.AlertPopup;
    }

    /// <summary>
    /// Area-detail entry point that targets ShowAreaDetail.
    /// </summary>
    public static PopupAreaDetail ShowPopupAreaDetail(MissionData args)
    {
        PopupManager.AreaDetailContext s = new PopupManager.AreaDetailContext();
        s.Args = args;
        s.CreatedPopup = null;
        s.OnComplete = null;
        CommonBehaviour<PopupManager>.Access(s.ShowAreaDetail);
        return s.CreatedPopup;
    }

    public static PopupSkinShipReleaseStoryList OpenSkinShipReleaseStoryListWithTag(string message2, string message, System.Action onConfirm, System.Action onCancel)
    {
        PopupManager.ReleaseStoryContext s = new PopupManager.ReleaseStoryContext();
        s.Message2 = message2;
        s.Message = message;
        s.OnConfirm = onConfirm;
        s.OnCancel = onCancel;
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowCardDetailPopup);
        return s.Popup;
    }

    /// <summary>
    /// Area-detail entry point that targets ShowMasterVersion.
    /// </summary>
    public static PopupAreaDetail OpenAreaDetailPopupPlain(MissionData args)
    {
        PopupManager.AreaDetailContext s = new PopupManager.AreaDetailContext();
        s.Args = args;
        s.CreatedPopup = null;
        s.OnComplete = null;
        CommonBehaviour<PopupManager>.Access(s.ShowMasterVersion);
        return s.CreatedPopup;
    }

    /// <summary>
    /// Only the completion callback is supplied; OpenNewFlagEditor produces the list of cards
    /// handed back to it.
    /// </summary>
    public static PopupAutoUnitEdit OpenAutoUnitEditPopup(System.Action<List<UnitCard>> onComplete)
    {
        PopupManager.AutoUnitEditClosure s = new PopupManager.AutoUnitEditClosure();
        s.onComplete = onComplete;
        s.popup = null;
        CommonBehaviour<PopupManager>.Access(s.OpenNewFlagEditor);
        return s.popup;
    }

    /// <summary>
    /// Same callbacks as OpenBattleContinuePopup but targets ShowCardNoContinue.
    /// </summary>
    public static PopupBattleContinue OpenBattleContinueWithCallbacks(System.Action onConfirm, System.Action onCancel, System.Action onClose)
    {
        PopupManager.BattleContinueContext s = new PopupManager.BattleContinueContext();
        s.OnConfirm = onConfirm;
        s.OnCancel = onCancel;
        s.OnClose = onClose;
        s.ContinuePopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowCardNoContinue);
        return s.ContinuePopup;
    }

    public static PopupSkinShipReleaseStoryList OpenSkinShipReleaseStoryListWithHandler(string message2, string message, System.Action onConfirm, System.Action onCancel)
    {
        PopupManager.ReleaseStoryContext s = new PopupManager.ReleaseStoryContext();
        s.Message2 = message2;
        s.Message = message;
        s.OnConfirm = onConfirm;
        s.OnCancel = onCancel;
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowEvolutionTypePopup);
        return s.Popup;
    }

    /// <summary>
    /// cancelAction is stored as OnClose, and the params labels become Buttons, which is an empty
    /// array when none are given.
    /// </summary>
    public static PopupDescription ShowDescription(string text, System.Action cancelAction, params string[] others)
    {
        PopupManager.DescriptionContext s = new PopupManager.DescriptionContext();
        s.Text = text;
        s.OnClose = cancelAction;
        s.Buttons = others;
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowDescriptionPopup);
        return s.Popup;
    }

    /// <summary>
    /// Forwards the int-and-Action callback and labels to ShowMultiSelect, then resizes; a null
    /// popup throws at SetWindowSize.
    /// </summary>
    public static PopupMultiSelect ShowMultiSelectWithWindowSize(UnityEngine.Vector2 windowSize, string title, string text, System.Action<int, System.Action> act, string[] others)
    {
        PopupMultiSelect output = ShowMultiSelect(title, text, act, others);
        output.SetWindowSize(windowSize);
        return output;
    }

    /// <summary>
    /// The list of strings is passed to OpenEventRaidRule without being copied.
    /// </summary>
    public static PopupEventRule OpenEventRulePopup(List<string> items)
    {
        PopupManager.EventRuleContext s = new PopupManager.EventRuleContext();
        s.Items = items;
        s.Popup = null;
        CommonBehaviour<PopupManager>.Access(s.OpenEventRaidRule);
        return s.Popup;
    }

    public static PopupUnlockStory OpenUnlockStoryWithCallbacks(int episodeId, int sceneIndex, System.Action onConfirm, System.Action onCancel)
    {
        PopupManager.UnlockStoryContext s = new PopupManager.UnlockStoryContext();
        s.episodeId = episodeId;
        s.sceneIndex = sceneIndex;
        s.onConfirm = onConfirm;
        s.onCancel = onCancel;
        s.story = null;
        CommonBehaviour<PopupManager>.Access(s.CreateCardstandPopup);
        return s.story;
    }

    /// <summary>
    /// onClose is optional and stays null if omitted.
    /// </summary>
    public static PopupSkinShipParamUpResult OpenSkinShipParamUpResultPopup(string title, string message, System.Action onClose = null)
    {
        PopupManager.ParamUpContext s = new PopupManager.ParamUpContext();
        s.title = title;
        s.message = message;
        s.onClose = onClose;
        s.paramUpPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowParamUpByTypeName);
        return s.paramUpPopup;
    }

    public static PopupCardSort OpenCardSortPopupDeferred(List<UnitCard> cards, System.Action<List<UnitCard>> onSorted)
    {
        PopupManager.CardSortClosure s = new PopupManager.CardSortClosure();
        s.Cards = cards;
        s.OnSorted = onSorted;
        s.CardSortPopup = null;
        CommonBehaviour<PopupManager>.Access(s.OpenCardSortByName);
        return s.CardSortPopup;
    }

    public static PopupBattleRetireConf ShowPopupBattleRetireConf(System.Action onYes, System.Action onNo, System.Action onClose)
    {
        PopupManager.BattleRetireConfContext s = new PopupManager.BattleRetireConfContext();
        s.OnYes = onYes;
        s.OnNo = onNo;
        s.OnClose = onClose;
        s.RetireConfPopup = null;
        CommonBehaviour<PopupManager>.Access(s.ShowRetireConf);
        return s.RetireConfPopup;
    }

    /// <summary>
    /// Fills shipList through ShowStorySelectList; the result is null unless that method set it.
    /// </summary>
    public static PopupSkinShipBreakAwayList OpenSkinShipBreakAwayListPopup(string title, string message, System.Action onClose)
    {
        PopupManager.BreakAwayListClosure s = new PopupManager.BreakAwayListClosure();
        s.title = title;
        s.message = message;
        s.onClose = onClose;
        s.shipList = null;
        CommonBehaviour<PopupManager>.Access(s.ShowStorySelectList);
        return s.shipList;
    }

    /// <summary>
    /// The caller's bool callback is kept as ChoiceCallback. The popup's int-based ResultCallback
    /// is a delegate bound to this same context, so InvokeDeclineForCorrelation can reach
    /// ChoiceCallback when the popup reports a result.
    /// </summary>
    public static PopupMultiSelect OpenMultiSelectWithBoolCallback(string title, string text, System.Action<bool, System.Action> act)
    {
        PopupManager.MultiSelectContext s = new PopupManager.MultiSelectContext();
        s.ChoiceCallback = act;
        s.Title = title;
        s.Message = text;
        s.Popup = null;
        s.ResultCallback = new System.Action<int, System.Action>(s.InvokeDeclineForCorrelation);
        CommonBehaviour<PopupManager>.Access(s.ShowStoneBreakdownPopup);
        return s.Popup;
    }

    /// <summary>
    /// Unlike ShowPopupLeaveMember, no format argument is passed; ShowAddAlbumNameList builds the
    /// popup from the message alone.
    /// </summary>
    public static PopupNameList OpenNameListPopup(string message, System.Action<bool> act)
    {
        PopupManager.NameListContext s = new PopupManager.NameListContext();
        s.Message = message;
        s.OnResult = act;
        s.NameList = null;
        CommonBehaviour<PopupManager>.Access(s.ShowAddAlbumNameList);
        return s.NameList;
    }
}
