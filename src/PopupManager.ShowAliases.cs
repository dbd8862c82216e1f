/*
 * Static entry points for opening popups, most of which forward unchanged to another show method
 * on PopupManager, plus a shared helper that builds popup instances. The methods that create a
 * popup directly go through InstantiatePopup, call Open on the result, then add it to openPopups;
 * by then the instance's Closed event is already wired to RemoveOpenPopup. Several methods fill a
 * small context object, pass one of its methods to Access, and return the popup field that method
 * assigned. Because that field starts as null, the caller gets null unless Access runs the
 * callback before returning.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
	/// Builds a popup of type T from the prefab at path and places it under the manager's front
	/// root when useFrontRoot is true, otherwise under the regular root. It does not call Open or
	/// touch openPopups; callers do both afterwards.
	/// </summary>
	static T InstantiatePopup<T>(string path, PopupManager manager, bool useFrontRoot = false) where T : PopupBase
	{
		var prefab = LoadPopupPrefab<T>(path);
		var popup = UnityEngine.Object.Instantiate(prefab);
		// Passing false as worldPositionStays keeps the prefab's local position, rotation and
		// scale relative to the new parent instead of preserving its world placement.
		popup.transform.SetParent(useFrontRoot ? manager.m_FrontRoot : manager.m_Root, false);
		// Init runs after reparenting, so any setup in it sees the popup already inside the chosen
		// root.
		popup.Init();
		// Subscribing here means every popup made through this helper reports its close to
		// RemoveOpenPopup, whichever code path closes it.
		popup.Closed += RemoveOpenPopup;
		// 自分をHierarchyの一番下へ
		popup.transform.SetAsLastSibling();
		return popup;
	}
	/// <summary>
	/// Plays sound effect 3 and then invokes callback; a null callback throws
	/// NullReferenceException only after PlaySE has already been called.
	/// </summary>
	static void PlaySeThreeAndInvoke(Action callback)
	{
		SoundManager.PlaySE(3, false);
		callback();
	}
	/// <summary>
	/// Same as PlaySeThreeAndInvoke but with sound effect 1.
	/// </summary>
	static void PlaySeOneAndInvoke(Action callback)
	{
		SoundManager.PlaySE(1, false);
		callback();
	}
	/// <summary>
	/// Identical to ShowPopupCommonConfirm below; both forward every argument to
	/// ShowPopupConfirmMessageFlag, with raycastEnabled defaulting to true.
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmSimple(string title, string message, Action onConfirm = null, bool raycastEnabled = true)
	{
		return ShowPopupConfirmMessageFlag(title, message, onConfirm, raycastEnabled);
	}
	public static PopupCommonConfirmMessage ShowPopupCommonConfirm(string title, string message, Action onConfirm = null, bool raycastEnabled = true)
	{
		return ShowPopupConfirmMessageFlag(title, message, onConfirm, raycastEnabled);
	}
	/// <summary>
	/// Two-choice popup; choiceCallback goes straight to ShowTwoSelect.
	/// </summary>
	public static PopupMultiSelect ShowPopupMultiSelectSimple(string title, string message, Action<bool, Action> choiceCallback)
	{
		return ShowTwoSelect(title, message, choiceCallback);
	}
	/// <summary>
	/// Opens the multi-select prefab with two labelled choices and adapts the popup's index-based
	/// callback to toggleHandler's bool form.
	/// </summary>
	public static PopupMultiSelect ShowPopupMultiSelectWithChoices(string title, string message, Action<bool, Action> toggleHandler, string firstOption, string secondOption)
	{
		PopupMultiSelect popup = null;
		// The handler ignores the close action the popup supplies and closes through the captured
		// popup variable instead; that variable is assigned inside Access, so it is read when a
		// choice is made, not when the lambda is created.
		Action<int, Action> selectionHandler = (index, close) =>
		{
			switch (index)
			{
				// Only index 1 is acted on: it calls toggleHandler with true and a closer. Any
				// other index, for example 0, does nothing, so toggleHandler is never called with
				// false from here and the popup stays open.
				case 1: toggleHandler(true, () => popup.Close()); break;
			}
		};
		Access(manager =>
		{
			popup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager);
			// firstOption and secondOption give labels to the choices.
			popup.Open(title, message, selectionHandler, firstOption, secondOption);
			// Registering in openPopups pairs with the Closed hook that InstantiatePopup set.
			openPopups.Add(popup);
		});
		return popup;
	}
	/// <summary>
	/// PopupMessageの拡張。サイズ変更を加える
	/// </summary>
	public static PopupMultiSelect ShowMessage(Vector2 windowSize, string title, string message, Action<Action> callback)
	{
		// Delegates to the overload below with no fallbackText, then resizes, so the popup must
		// already be non-null when that overload returns for SetWindowSize to be reached.
		var popup = ShowMessage(title, message, callback);
		popup.SetWindowSize(windowSize);
		return popup;
	}
	/// <summary>
	/// Every choice index is routed to the same callback, which receives a closer and decides when
	/// the popup closes; the index itself is discarded. fallbackText is passed to Open as its
	/// fourth argument.
	/// </summary>
	public static PopupMultiSelect ShowMessage(string title, string message, Action<Action> callback, string fallbackText = null)
	{
		PopupMultiSelect popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager);
			popup.Open(title, message, (index, close) => { callback(() => popup.Close()); }, fallbackText);
			openPopups.Add(popup);
		});
		return popup;
	}
	/// <summary>
	/// Closes the popup through Close, so the Closed hook set in InstantiatePopup still runs.
	/// </summary>
	public static void ReleasePopup(PopupBase popup)
	{
		// The close runs inside Access, so it happens only when Access invokes the callback.
		Access(manager =>
		{
			popup.Close();
		});
	}
	#region Popup
	#region 引数","なし
	/// <summary>
	/// Forwards to ShowPopupRecovery, which in turn calls OpenRecoveryPopup; onClosed receives an
	/// int from that popup.
	/// </summary>
	public static PopupRecovery ShowPopupRecoveryWithCount(AppStrings.CurrencyKind context, Action<int> onClosed)
	{
		return ShowPopupRecovery(context, onClosed);
	}
	public static PopupNameList ShowPopupAddAlbum(string message, Action<bool> onResult)
	{
		return OpenNameListPopup(message, onResult);
	}
	/// <summary>
	/// Context-object pattern: CreatedPopup is reset to null, ShowOptionHelp is handed to Access,
	/// and whatever it stored is returned. OpenPopupOptionHelp just calls this.
	/// </summary>
	public static PopupOptionHelp ShowPopupOptionHelp()
	{
		var context = new HelpPopupBuilder();
		context.CreatedPopup = null;
		Access(context.ShowOptionHelp);
		return context.CreatedPopup;
	}
	public static PopupOptionHelp OpenPopupOptionHelp()
	{
		return ShowPopupOptionHelp();
	}
	public static PopupOptionMain ShowPopupOptionMain(Action onConfirm)
	{
		return ShowPopupOption(onConfirm);
	}
	public static PopupOptionSns ShowPopupOptionSns(Action callback)
	{
		return OpenOptionSnsPopup(callback);
	}
	/// <summary>
	/// This and ShowPopupOptionSnsReceivedDetail make the same call to ShowPopupOptionSnsRecieved
	/// and take no arguments.
	/// </summary>
	public static PopupOptionSnsRecieved ShowPopupOptionSnsReceived()
	{
		return ShowPopupOptionSnsRecieved();
	}
	public static PopupOptionSnsRecieved ShowPopupOptionSnsReceivedDetail()
	{
		return ShowPopupOptionSnsRecieved();
	}
	public static PopupTermsOfService ShowPopupTermsOfService(Action onClose)
	{
		return ShowTermsOfService(onClose);
	}
	public static PopupBattleMenu ShowPopupBattleMenu2(BattleManager.BattleType context, Action onSuccess, Action onFailure)
	{
		return ShowPopupBattleMenu(context, onSuccess, onFailure);
	}
	/// <summary>
	/// The three callbacks are stored on BattleContinueContext before Access runs ShowContinue, so
	/// that method reads them from the context rather than from parameters.
	/// </summary>
	public static PopupBattleContinue ShowPopupBattleContinue(Action onConfirm, Action onCancel, Action onClose)
	{
		var context = new BattleContinueContext();
		context.OnConfirm = onConfirm;
		context.OnCancel = onCancel;
		context.OnClose = onClose;
		context.ContinuePopup = null;
		Access(context.ShowContinue);
		return context.ContinuePopup;
	}
	public static PopupBattleMissionDic ShowPopupBattleMissionDic(string text, MissionData filter)
	{
		return ShowPopupMissionDic(text, filter);
	}
	/// <summary>
	/// Forwards to ShowPopupFriendListSort directly below, which does the work.
	/// </summary>
	public static PopupFriendListSort ShowFriendListSortPopup(string label, int index, Action<int> onSelect)
	{
		return ShowPopupFriendListSort(label, index, onSelect);
	}
	/// <summary>
	/// label, index and onSelect are copied into FriendListPopupBuilder fields before Access, since
	/// Access receives only ShowFriendListPopup as a delegate and the arguments reach it through
	/// the context.
	/// </summary>
	public static PopupFriendListSort ShowPopupFriendListSort(string label, int index, Action<int> onSelect)
	{
		var context = new FriendListPopupBuilder();
		context.Label = label;
		context.Index = index;
		context.OnSelect = onSelect;
		context.Popup = null;
		Access(context.ShowFriendListPopup);
		return context.Popup;
	}
	public static PopupFriendSearchResult ShowPopupFriendSearchResult(string text, UserProfileResponse searchFilter, Sprite icon, Action<uint, string> onSelect, Action onClose = null)
	{
		return ShowFriendSearchResult(text, searchFilter, icon, onSelect, onClose);
	}
	/// <summary>
	/// Same context pattern; ShowPopupNewsLegacy forwards here with its closeCallback unchanged.
	/// </summary>
	public static PopupNews ShowPopupNews(Action closeCallback = null)
	{
		var context = new NewsContext();
		context.CloseCallback = closeCallback;
		context.NewsPopup = null;
		Access(context.ShowNewsPopup);
		return context.NewsPopup;
	}
	public static PopupNews ShowPopupNewsLegacy(Action closeCallback = null)
	{
		return ShowPopupNews(closeCallback);
	}
	public static PopupGachaDisChargeDetail ShowPopupGachaDisChargeDetail2(string captionText, uint itemId, string imagePath, string label)
	{
		return ShowPopupGachaDisChargeDetail3(captionText, itemId, imagePath, label);
	}
	/// <summary>
	/// listData is stored unconverted on the context; ShowSelfList is what reads it and sets
	/// gachaListPopup.
	/// </summary>
	public static PopupGachaDisChargeList ShowPopupGachaDisChargeList(string message, ResponseBinder listData)
	{
		var context = new GachaDisChargeListContext();
		context.message = message;
		context.listData = listData;
		context.gachaListPopup = null;
		Access(context.ShowSelfList);
		return context.gachaListPopup;
	}
	public static PopupSkinShipParamUpResult ShowPopupSkinShipParamUp(string title, string message, Action onClose = null)
	{
		return ShowSkinShipParamUpResult(title, message, onClose);
	}
	/// <summary>
	/// Same call as ShowPopupSkinShipParamUp above; both open ShowSkinShipParamUpResult.
	/// </summary>
	public static PopupSkinShipParamUpResult ShowPopupSkinShipParamUpConfirm(string title, string message, Action onClose = null)
	{
		return ShowSkinShipParamUpResult(title, message, onClose);
	}
	public static PopupRecovery ShowPopupRecovery(AppStrings.CurrencyKind context, Action<int> onClosed)
	{
		return OpenRecoveryPopup(context, onClosed);
	}
	/// <summary>
	/// Unlike ShowPopupRecovery, this goes to ShowPopupRecoveryItem, and onClosed may be left null
	/// here.
	/// </summary>
	public static PopupRecovery ShowPopupLackStamina(AppStrings.CurrencyKind context, Action<int> onClosed = null)
	{
		return ShowPopupRecoveryItem(context, onClosed);
	}
	/// <summary>
	/// ShowLackCubePopup forwards here; message and number travel on LackCubeContext to
	/// OpenPopupLackCube.
	/// </summary>
	public static PopupLackCube ShowPopupLackCube(string message, int number)
	{
		var context = new LackCubeContext();
		context.Message = message;
		context.Number = number;
		context.Popup = null;
		Access(context.OpenPopupLackCube);
		return context.Popup;
	}
	public static PopupLackCube ShowLackCubePopup(string message, int number)
	{
		return ShowPopupLackCube(message, number);
	}
	/// <summary>
	/// Forwards to OpenCorrelationReadPopupLate; OpenCorrelationReadWithCallback and
	/// OpenCorrelationRead both route through this method.
	/// </summary>
	public static PopupCorrelationRead ShowPopupCorreiationRead(CorrelationDialog options, Action onComplete)
	{
		return OpenCorrelationReadPopupLate(options, onComplete);
	}
	public static PopupCorrelationRead OpenCorrelationReadWithCallback(CorrelationDialog options, Action onComplete)
	{
		return ShowPopupCorreiationRead(options, onComplete);
	}
	public static PopupCorrelationRead OpenCorrelationRead(CorrelationDialog options, Action onComplete)
	{
		return ShowPopupCorreiationRead(options, onComplete);
	}
	public static PopupAreaDetail ShowPopupAreaDetail2(MissionData args)
	{
		return ShowPopupAreaDetail(args);
	}
	/// <summary>
	/// onComplete, which receives a List of UnitCard, is stored on the closure before Access runs
	/// OpenAutoUnitEditor.
	/// </summary>
	public static PopupAutoUnitEdit ShowPopupAutoUnitEdit(Action<List<UnitCard>> onComplete)
	{
		var context = new AutoUnitEditClosure();
		context.onComplete = onComplete;
		context.popup = null;
		Access(context.OpenAutoUnitEditor);
		return context.popup;
	}
	public static PopupShopAgeCheck ShowPopupShopAgeCheck3(string contentKey, Action<int> onSelected, Action onClosed = null)
	{
		return ShowPopupShopAgeCheck2(contentKey, onSelected, onClosed);
	}
	public static PopupShopStoneBreakDown ShowPopupShopStoneBreakDown2(string message, int firstValue, int secondValue, int thirdValue, Action onClose = null)
	{
		return ShowPopupStoneBreakDown(message, firstValue, secondValue, thirdValue, onClose);
	}
	/// <summary>
	/// The three item arguments are stored on RewardItemLoader, and LoadDefaultRewardItem sets
	/// RewardItemPopup, which is returned.
	/// </summary>
	public static PopupRewardItem ShowPopupRewardItem(string itemName, string itemDescription, RewardPresentData rewardItemData)
	{
		var context = new RewardItemLoader();
		context.ItemName = itemName;
		context.ItemDescription = itemDescription;
		context.RewardItemData = rewardItemData;
		context.RewardItemPopup = null;
		Access(context.LoadDefaultRewardItem);
		return context.RewardItemPopup;
	}
	/// <summary>
	/// This and ShowPopupADVRewardList are the same call to ShowPopupADVReward.
	/// </summary>
	public static PopupADVReward ShowPopupADVRewardReceive(string title, string message, List<RewardPresentData> items, Action onClose)
	{
		return ShowPopupADVReward(title, message, items, onClose);
	}
	public static PopupADVReward ShowPopupADVRewardList(string title, string message, List<RewardPresentData> items, Action onClose)
	{
		return ShowPopupADVReward(title, message, items, onClose);
	}
	public static PopupUnionSelect ShowPopupUnionSelect2(string title, string body, Action onSelected)
	{
		return ShowUnionSelect(title, body, onSelected);
	}
	public static PopupSelectPeriod ShowPopupSelectPeriod2(string title, List<MenuDataRecord> items, Action onComplete, bool[] flags)
	{
		return ShowPopupSelectPeriod(title, items, onComplete, flags);
	}
	public static PopupSkinShipReleaseStoryList ShowPopupSkinShipReleaseStory(string message2, string message, Action onConfirm, Action onCancel)
	{
		return ShowPopupSkinShipReleaseStoryList(message2, message, onConfirm, onCancel);
	}
	/// <summary>
	/// The shipList field holds the popup that ShowShipBreakAwayPopup creates; it is returned as
	/// null if Access has not run that method.
	/// </summary>
	public static PopupSkinShipBreakAwayList ShowSkinShipBreakAwayList(string title, string message, Action onClose)
	{
		var context = new BreakAwayListClosure();
		context.title = title;
		context.message = message;
		context.onClose = onClose;
		context.shipList = null;
		Access(context.ShowShipBreakAwayPopup);
		return context.shipList;
	}
	#endregion
	#region 引数","があるもの
	/// <summary>
	/// Confirm dialog. buttonMode and displayMode default to 1, and onCancel may be null.
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmMessageWithOptions(string title, string body, string detail = null, int buttonMode = 1, Action onConfirm = null, Action onCancel = null, int displayMode = 1)
	{
		// Every argument, defaults included, passes unchanged to ShowPopupCommonConfirmMessage2.
		return ShowPopupCommonConfirmMessage2(title, body, detail, buttonMode, onConfirm, onCancel, displayMode);
	}
	/// <summary>
	/// Same shape as ShowPopupCommonConfirmMessageWithOptions.
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmMessageWithCallbacks(string title, string body, string detail = null, int buttonMode = 1, Action onConfirm = null, Action onCancel = null, int displayMode = 1)
	{
		return ShowPopupCommonConfirmMessage2(title, body, detail, buttonMode, onConfirm, onCancel, displayMode);
	}
	/// <summary>
	/// Forwards to ShowMessage, so every choice in the resulting popup reaches callback with a
	/// closer, and fallbackText stays null unless given.
	/// </summary>
	public static PopupMultiSelect ShowMessagePopup(string title, string message, Action<Action> callback, string fallbackText = null)
	{
		return ShowMessage(title, message, callback, fallbackText);
	}
	/// <summary>
	/// onClose is optional here and is passed as null to ShowPopupTakeOver when omitted.
	/// </summary>
	public static PopupTakeOver ShowPopupTakeOver2(string title, string message, Action onConfirm, Action onCancel, Action onClose = null)
	{
		return ShowPopupTakeOver(title, message, onConfirm, onCancel, onClose);
	}
	#endregion
	#endregion
}
