/*
 * Static entry points that open each kind of popup and return the created popup component, plus
 * two counts over the shared openPopups collection. Most methods follow one pattern: fill a small
 * context object with the caller's text, numbers and callbacks, set its result field to null, pass
 * one of its methods to Access, then return whatever is in the result field. The other methods
 * forward their arguments to other PopupManager methods, sometimes then resizing the returned
 * popup or hooking its Closed event. Every context field is assigned before the Access call, so
 * the values are in place whenever the passed method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Popupを管理
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
    /// <summary>
    /// Counts every tracked popup, whether or not it is active.
    /// </summary>
    public static int GetOpenPopupCount()
    {
        return openPopups.Count;
    }

    public static int CountActivePopups()
    {
        // Applies IsPopupActive to each entry of openPopups through LINQ and counts the true
        // results, so the value never exceeds GetOpenPopupCount; an empty collection gives 0.
        return openPopups.Count(IsPopupActive);
    }

    /// <summary>
    /// 1択
    /// </summary>
    public static PopupCommonConfirmMessage ShowPopupCommonCustomeMessage(
        string title, 
        string message, 
        string selectCancelText = null,
        int cancelButtonType = 1,
        Action actYes = null,
        Action actNo = null,
        int yesButtonType = 1)
    {
        // Passes all seven arguments through in the same order that ShowCommonConfirmMessage uses,
        // so the one-option and two-option entry points end in the same
        // ShowPopupCommonConfirmMessage2 call; selectCancelText fills the slot that select1 fills
        // there.
        return ShowPopupCommonConfirmMessage2(title, message, selectCancelText, cancelButtonType, actYes, actNo, yesButtonType);
    }

    /// <summary>
    /// 1択
    /// </summary>
    public static PopupCommonConfirmMessage ShowCommonConfirm(
        string title,
        string message,
        Action actYes = null,
        bool actionWithNothingTransition = true)
    {
        // Forwards unchanged; actionWithNothingTransition stays true unless the caller passes
        // false.
        return ShowPopupConfirmMessageFlag(title, message, actYes, actionWithNothingTransition);
    }

    public static PopupCommonConfirmMessage ShowSimpleConfirm(
        string title,
        string message,
        Action actYes = null,
        bool actionWithNothingTransition = true)
    {
        // Context form of the one-option confirm: title goes to Text, message to Body, actYes to
        // OnConfirm and actionWithNothingTransition to RaycastEnabled.
        var context = new ConfirmContext();
        context.Text = title;
        context.Body = message;
        context.OnConfirm = actYes;
        context.RaycastEnabled = actionWithNothingTransition;
        // Message is read back right after Access returns. The caller gets the popup only if
        // QueueRaycastPopup01 has stored it by then; otherwise the caller gets null. The same
        // holds for every context result field below.
        context.Message = null;
        Access(context.QueueRaycastPopup01);
        return context.Message;
    }

    /// <summary>
    /// 2択
    /// </summary>
	public static PopupCommonConfirmMessage ShowCommonConfirmMessage(
        string title,
        string message,
        string select1 = null,
        int cancelButtonType = 1,
        Action actYes = null, 
        Action actNo = null,
        int yesButtonType = 1)
    {
        // Identical call to ShowPopupCommonCustomeMessage; select1 takes the place of the
        // cancel-label text, and both button types default to 1.
        return ShowPopupCommonConfirmMessage2(title, message, select1, cancelButtonType, actYes, actNo, yesButtonType);
    }

    public static PopupCommonConfirmMessage ShowCommonConfirmFull(
        string title,
        string message,
        string select1 = null,
        int cancelButtonType = 1,
        Action actYes = null,
        Action actNo = null,
        int yesButtonType = 1)
    {
        // cancelButtonType is stored as ButtonMode and yesButtonType as DisplayMode, both 1 unless
        // given; actNo sits beside actYes as OnCancel.
        var context = new CommonConfirmContext();
        context.Title = title;
        context.Body = message;
        context.SubText = select1;
        context.ButtonMode = cancelButtonType;
        context.OnConfirm = actYes;
        context.OnCancel = actNo;
        context.DisplayMode = yesButtonType;
        context.Message = null;
        Access(context.QueuePopupVariant34);
        return context.Message;
    }

    /// <summary>
    /// ログインボーナス用
    /// </summary>
    public static PopupRewardItem ShowPopupLoginReward(string title, RewardPresentData item, string message)
    {
        // Always replaced by one of the two branches below, so string.Empty never reaches the
        // popup.
        var itemmsg = string.Empty;
        if (!string.IsNullOrEmpty(message))
        {
            // With a message, the catalog format receives the message as {0}, and the literal
            // placeholders "{0}" and "{1}" as {1} and {2}. Example: a format "{0}: {1} x{2}" with
            // message "M" gives "M: {0} x{1}", so itemmsg still holds two open slots. A format
            // that uses an index above {2} makes string.Format throw FormatException.
            var format = TextCatalog.GetText("loginbonus_reward_from_chara", string.Empty);
            itemmsg = string.Format(format, message, "{0}", "{1}");
        }
        else
        {
            // A null or empty message selects a different catalog entry, which is used as is
            // without formatting.
            itemmsg = TextCatalog.GetText("loginbonus_reward_received", string.Empty);
        }

        // The prepared text and the reward data are handed over together in one call.
        return ShowPopupRewardItem(title, itemmsg, item);
    }
    
	/// <summary>
	/// 重複して作成されているかどうかを確認する
	/// </summary>
	public static PopupCheckList ShowPopupCheckRare(string title ,string checkText, Action<bool> act)
    {
        // Straight forward; act takes the bool answer type that ShowPopupCheckList uses.
        return ShowPopupCheckList(title, checkText, act);
    }

    public static PopupCheckList ShowCheckListSelect(string title, string checkText, Action<bool> act)
    {
        // Context form of the check list: title is stored as ContentKey and checkText as
        // ButtonText, and OpenTargetStatesCheckList runs through Access to fill CheckList.
        var context = new CheckListClosure();
        context.ContentKey = title;
        context.ButtonText = checkText;
        context.OnAnswered = act;
        context.CheckList = null;
        Access(context.OpenTargetStatesCheckList);
        return context.CheckList;
    }

    /// <summary>
    /// クエスト詳細表示
    /// </summary>
    public static PopupAreaDetail ShowAreaDetail2(MissionData data)
    {
        // Forwards the mission data unchanged.
        return ShowPopupAreaDetail(data);
    }

    /// <summary>
    /// スキン艦のストーリー表示
    /// </summary>
    public static PopupSkinShipReleaseStoryList ShowReleaseStoryList(string title, string message, Action actYes, Action actCancel)
    {
        // Both callbacks are forwarded in the same order, yes first and cancel second.
        return ShowPopupSkinShipReleaseStoryList(title, message, actYes, actCancel);
    }
    
    /// <summary>
    /// スキン艦種別選択ポップアップ
    /// </summary> 
	public static PopupHelpSelect ShowPopupHelpSelect(int shipId ,Action<MasterDataEntry> act ,Action cancelAct)
    {
        // shipId is stored in the field named InitialIndex; act receives a MasterDataEntry, while
        // cancelAct takes no argument.
        var context = new HelpSelectContext();
        context.InitialIndex = shipId;
        context.OnSelect = act;
        context.OnCancel = cancelAct;
        context.Popup = null;
        Access(context.ShowBattleHelpSelectPopup);
        return context.Popup;
    }
    
    /// <summary>
    /// スキン艦種別選択ポップアップ
    /// </summary> 
	public static PopupRaidHelpSelect ShowPopupRaidHelpSelect(List<MasterDataEntry> pairs, Dictionary<uint, Sprite> dictionary, Action<int> onDecide)
    {
        // The list, the uint-keyed sprite dictionary and the int callback are assigned as given,
        // without copying, before ShowDefaultHelp runs.
        var context = new RaidHelpContext();
        context.HelpEntries = pairs;
        context.IconSprites = dictionary;
        context.OnHelpSelected = onDecide;
        context.RaidHelpPopup = null;
        Access(context.ShowDefaultHelp);
        return context.RaidHelpPopup;
    }

    /// <summary>
    /// 確認画面ダイアログの表示
    /// </summary>
    /// <returns>The popup data confirm.</returns>
    /// <param name="title">Title.</param>
    /// <param name="message">Message.</param>
    public static PopupDataConfirm ShowDataConfirm(string title, string message, int select0, int select1, Action bodAct, Action gachaInfoAct)
    {
        // Forwards all six arguments in order; select0 and select1 are ints, not labels.
        return ShowPopupData(title, message, select0, select1, bodAct, gachaInfoAct);
    }

    /// <summary>
    /// 2つまでの選択肢を保持できるポップアップ表示
    /// </summary>
    /// <returns>The new select.</returns>
    /// <param name="title">Title.</param>
    /// <param name="message">Message.</param>
    /// <param name="act">Act.</param>
    /// <param name="titles">Titles.</param>
    public static PopupMultiSelect ShowMultiSelect(string title, string message, Action<int, Action> act, params string[] titles)
    {
        // titles is a params array, so callers can list any number of option labels or none at
        // all. The array is stored as Options, and act receives an int and an Action.
        var context = new MultiSelectClosure();
        context.Title = title;
        context.Message = message;
        context.ResultCallback = act;
        context.Options = titles;
        context.Popup = null;
        Access(context.CreateMultiSelectOpenPopup);
        return context.Popup;
    }

    /// <summary>
    /// 通常の2択ポップアップの表示
    /// </summary>
    /// <returns>The two select.</returns>
    /// <param name="title">Title.</param>
    /// <param name="message">Message.</param>
    /// <param name="act">Act.</param>
    public static PopupMultiSelect ShowTwoSelect(string title, string message, Action<bool, Action> act)
    {
        // The caller's bool callback is kept in ChoiceCallback. The popup's int-based
        // ResultCallback is pointed at the context's own RelaySecondChoice1, which can reach
        // ChoiceCallback because it belongs to the same object. Both are set before Access runs
        // CreateMultiSelectPopup.
        var context = new MultiSelectContext();
        context.ChoiceCallback = act;
        context.Title = title;
        context.Message = message;
        context.Popup = null;
        context.ResultCallback = context.RelaySecondChoice1;
        Access(context.CreateMultiSelectPopup);
        return context.Popup;
    }
    /// <summary>
    /// 通常の2択ポップアップの表示
    /// </summary>
    /// <returns>The two select.</returns>
    /// <param name="title">Title.</param>
    /// <param name="message">Message.</param>
    /// <param name="act">Act.</param>
    public static PopupMultiSelect ShowTwoSelect(UnityEngine.Vector2 size, string title, string message, Action<bool, Action> act)
    {
        // Reuses the three-argument overload, then calls SetWindowSize on that same instance. A
        // null result from that overload would throw NullReferenceException here.
        PopupMultiSelect ret = ShowTwoSelect(title, message, act);
        ret.SetWindowSize(size);
        return ret;
    }

    /// <summary>
    /// 通常の2択ポップアップの表示
    /// </summary>
    /// <returns>The two select.</returns>
    /// <param name="title">Title.</param>
    /// <param name="message">Message.</param>
    /// <param name="act">Act.</param>
    public static PopupMultiSelect ShowTwoSelect(string title, string message, Action<bool, Action> act, string selectOKText,string selectNGText)
    {
        var context = new PopupBuilder();
        context.ToggleHandler = act;
        context.Title = title;
        context.Message = message;
        // Option order is the NG text first and the OK text second, the reverse of the parameter
        // order.
        context.FirstOption = selectNGText;
        context.SecondOption = selectOKText;
        context.MultiSelectPopup = null;
        // The popup's selection goes to the context's InvokeAcceptIfOne, which as a method of the
        // same object can reach ToggleHandler.
        context.SelectionHandler = context.InvokeAcceptIfOne;
        Access(context.CreateMultiSelectPopup);
        return context.MultiSelectPopup;
    }

    /// <summary>
    /// 通常の2択ポップアップ表示
    /// 選択肢が無いと表示と同時に指定した関数を実行します
    /// </summary>
    /// <returns>The select.</returns>
    public static PopupMultiSelect PopupDLStart(System.Action actYes)
    {
        var oneSelectAct = actYes;
        // PlaySeThreeAndInvoke is passed as the selection callback, and "OK" as the only option
        // label.
        PopupMultiSelect ret = ShowMessage("ダウンロード開始", "ダウンロードを開始します。\n\n通信環境によっては完了まで時間がかかります。\nWi-Fi環境での実行を推奨します。", PlaySeThreeAndInvoke, "OK");
        // The handler runs on each Closed event, whatever closed the popup. It calls the captured
        // actYes without a null check, so a null actYes throws at close.
        ret.Closed += (obj) =>
        {
            oneSelectAct();
        };
        return ret;
    }

    public static PopupMultiSelect ShowMultiSelectSized(Vector2 size, string title, string message, System.Action<Action> actYes)
    {
        // Null is passed for the option labels, then the returned popup is resized.
        PopupMultiSelect ret = PopupManager.ShowMessage(title, message, actYes, null);
        ret.SetWindowSize(size);
        return ret;
    }

    public static PopupMultiSelect ShowMultiSelectSizedParams(Vector2 size, string title, string message, Action<int, Action> act, string[] titles)
    {
        // Like ShowMultiSelect, but goes through ShowPopupMultiSelectList and takes titles as a
        // plain array, so callers must build the array themselves before the resize is applied.
        PopupMultiSelect ret = PopupManager.ShowPopupMultiSelectList(title, message, act, titles);
        ret.SetWindowSize(size);
        return ret;
    }

    public static PopupMultiSelect ShowUseBpMission(Action actYes)
    {

        var oneSelectAct = actYes;
        // Same shape as PopupDLStart with different strings: PlaySeThreeAndInvoke handles the
        // selection, and actYes runs from the Closed handler below on every close.
        PopupMultiSelect ret = PopupManager.ShowMessage("useBp", "000", PlaySeThreeAndInvoke, "mission_no");
        ret.Closed += (obj) =>
        {
            oneSelectAct();
        };
        return ret;
    }

    /// <summary>
    /// Popups the shop age check.
    /// </summary>
    /// <returns>The shop age check.</returns>
    /// <param name="title">Title.</param>
    /// <param name="onAccept">On accept.</param>
    /// <param name="onCancel">On cancel.</param>
    public static PopupShopAgeCheck ShowPopupShopAgeCheck(string title, Action<int> onAccept, Action onCancel = null)
    {
        // Forwards unchanged; onCancel may be left null.
        return ShowPopupShopAgeCheck2(title, onAccept, onCancel);
    }

    /// <summary>
    /// 今月の残数をポップアップで表示
    /// </summary>
    /// <returns>The shop stone break down.</returns>
    /// <param name="title">Title.</param>
    /// <param name="prevLimit">Prev limit.</param>
    /// <param name="addCount">Add count.</param>
    /// <param name="nextLimit">Next limit.</param>
    /// <param name="confirmCloseAction">Confirm close action.</param>
    public static PopupShopStoneBreakDown ShowPopupShopStoneBreakDown(string title, int prevLimit, int addCount, int nextLimit, Action confirmCloseAction = null)
    {
        // Forwards the three counts in the same order.
        return ShowPopupStoneBreakDown(title, prevLimit, addCount, nextLimit, confirmCloseAction);
    }

    public static PopupShopStoneBreakDown ShowStoneBreakDown(string title, int prevLimit, int addCount, int nextLimit, Action confirmCloseAction = null)
    {
        // title goes into message. prevLimit, addCount and nextLimit fill firstValue, secondValue
        // and thirdValue in that order, and ShowTips runs only after all of them are set.
        var request = new PopupShopStoneBreakDownRequest();
        request.message = title;
        request.firstValue = prevLimit;
        request.secondValue = addCount;
        request.thirdValue = nextLimit;
        request.onClose = confirmCloseAction;
        request.popup = null;
        Access(request.ShowTips);
        return request.popup;
    }

    /// <summary>
    /// 戦力ミッションの進捗
    /// </summary>
    /// <returns>The mission dic.</returns>
    /// <param name="title">Title.</param>
    /// <param name="data">Data.</param>
    public static PopupBattleMissionDic ShowPopupMissionDic(string title, MissionData data)
    {
        // ShowPopupMissionDic, ShowBattleMissionDic and ShowBattleMissionList build identical
        // BattleMissionClosure objects. They differ only in the closure method that Access runs:
        // BattleMissionPopup here, CardSkillEffectPopup and ShowPersonalMapPopup below.
        var context = new BattleMissionClosure();
        context.Text = title;
        context.Filter = data;
        context.Popup = null;
        Access(context.BattleMissionPopup);
        return context.Popup;
    }

    public static PopupBattleMissionDic ShowBattleMissionDic(string title, MissionData data)
    {
        var closure = new BattleMissionClosure();
        closure.Text = title;
        closure.Filter = data;
        closure.Popup = null;
        // Same fields as above; only the method handed to Access changes.
        Access(closure.CardSkillEffectPopup);
        return closure.Popup;
    }

    public static PopupBattleMissionDic ShowBattleMissionList(string title, MissionData data)
    {
        var closure = new BattleMissionClosure();
        closure.Text = title;
        closure.Filter = data;
        closure.Popup = null;
        // Third variant, with the same fields and a different closure method.
        Access(closure.ShowPersonalMapPopup);
        return closure.Popup;
    }

    public static PopupStillFilter ShowStillFilter(List<StillData> selectedList, Action<List<StillData>> onAccept)
    {
        // selectedList is stored as Entries, and onAccept receives a List<StillData>. Filter holds
        // the popup once ShowStillFilter has run.
        var context = new StillFilterContext();
        context.Entries = selectedList;
        context.OnSelected = onAccept;
        context.Filter = null;
        Access(context.ShowStillFilter);
        return context.Filter;
    }

    public static PopupTransferPerfumeSlider ShowSkinShipPerfumeSlider(
        string popupSubject,
        int currentPerfumeTotalCount,
        int remainPerfumeCount,
        int escapeCost, UnityEngine.Sprite[] itemSprites,
        Action<int> decideAct)
    {
        // currentPerfumeTotalCount goes to initialValue, remainPerfumeCount to maxValue,
        // escapeCost to initialValue2, and decideAct to onValueChanged.
        var closure = new PerfumeSliderClosure();
        closure.text = popupSubject;
        closure.initialValue = currentPerfumeTotalCount;
        closure.maxValue = remainPerfumeCount;
        closure.initialValue2 = escapeCost;
        closure.sprites = itemSprites;
        closure.onValueChanged = decideAct;
        closure.slider = null;
        Access(closure.ShowSliderByTypeName);
        return closure.slider;
    }

    public static PopupTransferPerfumeSlider ShowTransferPerfumeSlider(
        string popupSubject,
        int currentPerfumeTotalCount,
        int remainPerfumeCount,
        int escapeCost, UnityEngine.Sprite[] itemSprites,
        Action<int> decideAct)
    {
        // Matches ShowSkinShipPerfumeSlider field for field, including the ShowSliderByTypeName
        // call, so the two methods differ only in name.
        var closure = new PerfumeSliderClosure();
        closure.text = popupSubject;
        closure.initialValue = currentPerfumeTotalCount;
        closure.maxValue = remainPerfumeCount;
        closure.initialValue2 = escapeCost;
        closure.sprites = itemSprites;
        closure.onValueChanged = decideAct;
        closure.slider = null;
        Access(closure.ShowSliderByTypeName);
        return closure.slider;
    }

    public static PopupTransferPerfumeSlider ShowTransferPerfume(
        string popupSubject,
        int currentPerfumeTotalCount,
        int remainPerfumeCount,
        int escapeCost, UnityEngine.Sprite[] itemSprites,
        Action<int> decideAct)
    {
        // A third copy of the same slider setup and call.
        var closure = new PerfumeSliderClosure();
        closure.text = popupSubject;
        closure.initialValue = currentPerfumeTotalCount;
        closure.maxValue = remainPerfumeCount;
        closure.initialValue2 = escapeCost;
        closure.sprites = itemSprites;
        closure.onValueChanged = decideAct;
        closure.slider = null;
        Access(closure.ShowSliderByTypeName);
        return closure.slider;
    }

    public static PopupUnionSelect ShowUnionSelect(string title, string message, Action actYes)
    {
        // message is stored as Body, and actYes as OnSelected.
        var context = new UnionSelectContext();
        context.Title = title;
        context.Body = message;
        context.OnSelected = actYes;
        context.Popup = null;
        Access(context.OpenUnionSelect);
        return context.Popup;
    }

    public static PopupSkinShipParamUpResult ShowSkinShipParamUpResult2(string title, string message, Action actYes = null)
    {
        // actYes defaults to null and is stored as onClose; the popup comes back through
        // paramUpPopup.
        var context = new ParamUpContext();
        context.title = title;
        context.message = message;
        context.onClose = actYes;
        context.paramUpPopup = null;
        Access(context.ShowParamUpByTypeName);
        return context.paramUpPopup;
    }

    public static PopupSkinShipBreakAwayConfirm ShowSkinShipBreakAwayConfirm(string title, string message, Action actYes)
    {
        // Same field layout as the param-up context, but run through ShowBreakAwayByTypeName.
        var context = new BreakAwayConfirmContext();
        context.title = title;
        context.message = message;
        context.onClose = actYes;
        context.breakAwayPopup = null;
        Access(context.ShowBreakAwayByTypeName);
        return context.breakAwayPopup;
    }

    public static PopupSkinShipBreakAwayList ShowSkinShipBreakAwayList2(string title, string message, Action actYes)
    {
        // The result field here is shipList, filled by ShowRewardList.
        var closure = new BreakAwayListClosure();
        closure.title = title;
        closure.message = message;
        closure.onClose = actYes;
        closure.shipList = null;
        Access(closure.ShowRewardList);
        return closure.shipList;
    }

    // 着任選択ポップ用
    public static PopupSelectPeriod ShowSelectPeriod(string title, List<MenuDataRecord> data, Action act, bool[] AvailableOffice)
    {
        // Forwards all four arguments; the AvailableOffice array is passed as is.
        return ShowPopupSelectPeriod(title, data, act, AvailableOffice);
    }

    // 同時着任ポップ
    public static PopupADVReward ShowPopupADVReward(string title, string message, List<RewardPresentData> itemList, Action actYes)
    {
        // itemList is stored as Items together with the texts and the close callback, then
        // ShowAdvRewardPopup runs.
        var context = new AdvRewardContext();
        context.Title = title;
        context.Message = message;
        context.Items = itemList;
        context.OnClose = actYes;
        context.Popup = null;
        Access(context.ShowAdvRewardPopup);
        return context.Popup;
    }
	
    /// <summary>
	/// 書き込みボタンを実装した使い方ダイアログの表示
	/// 選択肢：[なにかアクション決める]
	/// </summary>
	public static PopupEventRule ShowEventRuleList(
        List<string> szInfoList)
    {
        // Only the string list is stored; no callback is taken.
        var context = new EventRuleContext();
        context.Items = szInfoList;
        context.Popup = null;
        Access(context.OpenEventRule);
        return context.Popup;
    }
	/// <summary>
	/// 書き込みボタンを実装した使い方ダイアログの表示
	/// 選択肢：[なにかアクション決める]
	/// </summary>
	public static PopupEventRule ShowPopupEventRule(
        List<string> szInfoList)
    {
        // Alias for ShowEventRuleList with the same argument.
        return ShowEventRuleList(szInfoList);
    }
    
    // ガチャポップアップだよ～
    public static PopupGachaDisChargeDetail ShowPopupGachaDisChargeDetail(string title, uint tableId, string boustTitle, string boustUrl)
    {
        // Forwards all four arguments unchanged.
        return ShowPopupGachaDisChargeDetail3(title, tableId, boustTitle, boustUrl);
    }

    /// <summary>
    /// 書き込みボタンを実装した規約確認ダイアログの表示
    /// 選択肢：[利用規約][同意する]
    /// </summary>
    public static PopupTermsOfService ShowTermsOfService(Action onAgree)
    {
        // onAgree is stored as OnClose; no separate decline callback is kept.
        var context = new TermsContext();
        context.OnClose = onAgree;
        context.TermsPopup = null;
        Access(context.ShowTermsOfServicePopup);
        return context.TermsPopup;
    }

    public static PopupLackCube ShowLackCube(string title, int count)
    {
        // title goes into Message and count into Number before OpenAppExitLack runs.
        var context = new LackCubeContext();
        context.Message = title;
        context.Number = count;
        context.Popup = null;
        Access(context.OpenAppExitLack);
        return context.Popup;
    }

    public static PopupNews ShowNews(Action onClose = null)
    {
        // onClose defaults to null and is stored as CloseCallback before ShowDamageListPopup runs;
        // the popup comes back in NewsPopup.
        var context = new NewsContext();
        context.CloseCallback = onClose;
        context.NewsPopup = null;
        Access(context.ShowDamageListPopup);
        return context.NewsPopup;
    }

	/// <summary>
	/// わたすやつ
	/// </summary>
    public static PopupShopList ShowShopList(string title, List<ShopProductRecord> haveUseItemDatas, Action<uint, int, string> act, List<ConfigRecord2> limitDatas, Action confirmCloseAction = null)
    {
        // Forwards all five arguments; confirmCloseAction may be left null.
        return ShowPopupShopList(title, haveUseItemDatas, act, limitDatas, confirmCloseAction);
    }

    /// <summary>
    /// メニュー
    /// </summary>
    /// <returns>The popup game option.</returns>
    public static PopupGameOption ShowGameOption(Action onAccept)
    {
        // Forwards the single accept callback.
        return ShowPopupGameOption(onAccept);
    }
}
