using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	/// <summary>
	/// Creates a popup of type T under the normal root, or under the front root when useFrontRoot
	/// is true, and returns it already initialised and hooked to close tracking. Every Show method
	/// here goes through this, so a popup created any other way misses the close hook.
	/// </summary>
	static T InstantiatePopup<T>(string path, PopupManager manager, bool useFrontRoot = false) where T : PopupBase
	{
		var prefab = LoadPopupPrefab<T>(path);
		var popup = UnityEngine.Object.Instantiate(prefab);
		// worldPositionStays is false so the prefab keeps its own local position, scale and
		// anchors under the canvas root. With true, Unity would keep its world placement and the
		// UI would end up offset or scaled.
		popup.transform.SetParent(useFrontRoot ? manager.m_FrontRoot : manager.m_Root, false);
		popup.Init();
		// Each popup hands itself to RemoveOpenPopup when it finishes closing. Attaching this
		// here, once per instance, means callers never subscribe it themselves, and no popup can
		// be subscribed twice.
		popup.Closed += RemoveOpenPopup;
		// 自分をHierarchyの一番下へ
		popup.transform.SetAsLastSibling();
		return popup;
	}
	/// <summary>
	/// Plays sound effect 3 before running the callback, so the sound starts even if the callback
	/// closes the popup or changes the scene.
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
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmSimple(string title, string message, Action onConfirm = null, bool raycastEnabled = true)
	{
		var context = new ConfirmContext();
		context.Text = title;
		context.Body = message;
		context.OnConfirm = onConfirm;
		context.RaycastEnabled = raycastEnabled;
		context.Message = null;
		Access(context.QueueRaycastPopup07);
		return context.Message;
	}
	public static PopupCommonConfirmMessage ShowPopupCommonConfirm(string title, string message, Action onConfirm = null, bool raycastEnabled = true)
	{
		var context = new ConfirmContext();
		context.Text = title;
		context.Body = message;
		context.OnConfirm = onConfirm;
		context.RaycastEnabled = raycastEnabled;
		context.Message = null;
		Access(context.QueueRaycastPopup07);
		return context.Message;
	}
	public static PopupMultiSelect ShowPopupMultiSelectSimple(string title, string message, Action<bool, Action> choiceCallback)
	{
		var context = new MultiSelectContext();
		context.ChoiceCallback = choiceCallback;
		context.Title = title;
		context.Message = message;
		context.Popup = null;
		context.ResultCallback = context.RelaySecondChoice1;
		Access(context.CreateMultiSelectPopup);
		return context.Popup;
	}
	public static PopupMultiSelect ShowPopupMultiSelectWithChoices(string title, string message, Action<bool, Action> toggleHandler, string firstOption, string secondOption)
	{
		PopupMultiSelect popup = null;
		Action<int, Action> selectionHandler = (index, close) =>
		{
			// Only index 1 reaches toggleHandler, always with true. The other buttons of this
			// three-button dialog never call it.
			switch (index)
			{
				case 1: toggleHandler(true, () => popup.Close()); break;
			}
		};
		Access(manager =>
		{
			popup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager);
			// firstOption and secondOption give labels to the choices.
			popup.Open(title, message, selectionHandler, firstOption, secondOption);
			openPopups.Add(popup);
		});
		return popup;
	}
	/// <summary>
	/// PopupMessageの拡張。サイズ変更を加える
	/// </summary>
	public static PopupMultiSelect ShowMessage(Vector2 windowSize, string title, string message, Action<Action> callback)
	{
		// The size is applied after ShowMessage has already shown the popup, so the window appears
		// first and is then resized.
		var popup = ShowMessage(title, message, callback);
		popup.SetWindowSize(windowSize);
		return popup;
	}
	public static PopupMultiSelect ShowMessage(string title, string message, Action<Action> callback, string fallbackText = null)
	{
		PopupMultiSelect popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager);
			// A single-button dialog. The index is ignored, and callback receives an action that
			// closes this popup when invoked.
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
		Access(manager =>
		{
			popup.Close();
		});
	}
	#region Popup
	#region 引数","なし
	/// <summary>
	/// Forwards to ShowPopupRecovery unchanged.
	/// </summary>
	public static PopupRecovery ShowPopupRecoveryWithCount(AppStrings.CurrencyKind context, Action<int> onClosed)
	{
		return ShowPopupRecovery(context, onClosed);
	}
	public static PopupNameList ShowPopupAddAlbum(string message, Action<bool> onResult)
	{
		var context = new NameListContext();
		context.Message = message;
		context.OnResult = onResult;
		context.NameList = null;
		Access(context.ShowAddAlbumNameList);
		return context.NameList;
	}
	public static PopupOptionHelp ShowPopupOptionHelp()
	{
		var context = new HelpPopupBuilder();
		context.CreatedPopup = null;
		Access(context.ShowOptionHelp);
		return context.CreatedPopup;
	}
	public static PopupOptionHelp OpenPopupOptionHelp()
	{
		var context = new HelpPopupBuilder();
		context.CreatedPopup = null;
		Access(context.ShowOptionHelp);
		return context.CreatedPopup;
	}
	public static PopupOptionMain ShowPopupOptionMain(Action onConfirm)
	{
		var context = new OptionMainClosure();
		context.onConfirm = onConfirm;
		context.popup = null;
		Access(context.ShowMainOption);
		return context.popup;
	}
	public static PopupOptionSns ShowPopupOptionSns(Action callback)
	{
		var context = new OptionSnsContext();
		context.Callback = callback;
		context.Popup = null;
		Access(context.AddSelfNamedOption);
		return context.Popup;
	}
	public static PopupOptionSnsRecieved ShowPopupOptionSnsReceived()
	{
		var context = new OptionSnsReceivedContext();
		context.Popup = null;
		Access(context.ShowSelfNamedRecieved);
		return context.Popup;
	}
	public static PopupOptionSnsRecieved ShowPopupOptionSnsReceivedDetail()
	{
		var context = new OptionSnsReceivedContext();
		context.Popup = null;
		Access(context.ShowSelfNamedRecieved);
		return context.Popup;
	}
	public static PopupTermsOfService ShowPopupTermsOfService(Action onClose)
	{
		var context = new TermsContext();
		context.OnClose = onClose;
		context.TermsPopup = null;
		Access(context.ShowTermsOfServicePopup);
		return context.TermsPopup;
	}
	public static PopupBattleMenu ShowPopupBattleMenu2(BattleManager.BattleType context, Action onSuccess, Action onFailure)
	{
		var closure = new BattleMenuClosure();
		closure.Context = context;
		closure.OnSuccess = onSuccess;
		closure.OnFailure = onFailure;
		closure.BattleMenuPopup = null;
		Access(closure.ShowBattleMenu);
		return closure.BattleMenuPopup;
	}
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
		var context = new BattleMissionClosure();
		context.Text = text;
		context.Filter = filter;
		context.Popup = null;
		Access(context.BattleMissionPopup);
		return context.Popup;
	}
	public static PopupFriendListSort ShowFriendListSortPopup(string label, int index, Action<int> onSelect)
	{
		return ShowPopupFriendListSort(label, index, onSelect);
	}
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
		var context = new FriendSearchContext();
		context.text = text;
		context.searchFilter = searchFilter;
		context.icon = icon;
		context.onSelect = onSelect;
		context.onClose = onClose;
		context.popup = null;
		Access(context.ShowSearchResultPopup);
		return context.popup;
	}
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
		var context = new NewsContext();
		context.CloseCallback = closeCallback;
		context.NewsPopup = null;
		Access(context.ShowNewsPopup);
		return context.NewsPopup;
	}
	public static PopupGachaDisChargeDetail ShowPopupGachaDisChargeDetail2(string captionText, uint itemId, string imagePath, string label)
	{
		var context = new GachaDetailContext();
		context.CaptionText = captionText;
		context.ItemId = itemId;
		context.ImagePath = imagePath;
		context.Label = label;
		context.GachaDetailPopup = null;
		Access(context.ShowSelfDetail);
		return context.GachaDetailPopup;
	}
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
		var context = new ParamUpContext();
		context.title = title;
		context.message = message;
		context.onClose = onClose;
		context.paramUpPopup = null;
		Access(context.ShowParamUpByTypeName);
		return context.paramUpPopup;
	}
	public static PopupSkinShipParamUpResult ShowPopupSkinShipParamUpConfirm(string title, string message, Action onClose = null)
	{
		var context = new ParamUpContext();
		context.title = title;
		context.message = message;
		context.onClose = onClose;
		context.paramUpPopup = null;
		Access(context.ShowParamUpByTypeName);
		return context.paramUpPopup;
	}
	public static PopupRecovery ShowPopupRecovery(AppStrings.CurrencyKind context, Action<int> onClosed)
	{
		var closure = new PopupBuilderPrimary();
		closure.Context = context;
		closure.OnClosed = onClosed;
		closure.Popup = null;
		Access(closure.ShowRecoveryPopup26);
		return closure.Popup;
	}
	/// <summary>
	/// Same front-root setup and arguments as ShowPopupRecovery.
	/// </summary>
	public static PopupRecovery ShowPopupLackStamina(AppStrings.CurrencyKind context, Action<int> onClosed = null)
	{
		var closure = new PopupBuilderSecondary();
		closure.Context = context;
		closure.OnClosed = onClosed;
		closure.Popup = null;
		Access(closure.ShowSecondaryPopup13);
		return closure.Popup;
	}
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
	public static PopupCorrelationRead ShowPopupCorreiationRead(CorrelationDialog options, Action onComplete)
	{
		var context = new CorrelationReadContext();
		context.Options = options;
		context.OnComplete = onComplete;
		context.Read = null;
		Access(context.OpenCorrelationRead);
		return context.Read;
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
		var context = new AreaDetailContext();
		context.Args = args;
		context.CreatedPopup = null;
		context.OnComplete = null;
		Access(context.ShowAreaDetail);
		return context.CreatedPopup;
	}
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
		var context = new AgeCheckContext();
		context.ContentKey = contentKey;
		context.OnSelected = onSelected;
		context.OnClosed = onClosed;
		context.AgeCheck = null;
		Access(context.OpenAgeCheck);
		return context.AgeCheck;
	}
	public static PopupShopStoneBreakDown ShowPopupShopStoneBreakDown2(string message, int firstValue, int secondValue, int thirdValue, Action onClose = null)
	{
		var context = new PopupShopStoneBreakDownRequest();
		context.message = message;
		context.firstValue = firstValue;
		context.secondValue = secondValue;
		context.thirdValue = thirdValue;
		context.onClose = onClose;
		context.popup = null;
		Access(context.ShowPopupShopStoneBreakDown3);
		return context.popup;
	}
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
	public static PopupADVReward ShowPopupADVRewardReceive(string title, string message, List<RewardPresentData> items, Action onClose)
	{
		var context = new AdvRewardContext();
		context.Title = title;
		context.Message = message;
		context.Items = items;
		context.OnClose = onClose;
		context.Popup = null;
		Access(context.ShowAdvRewardPopup);
		return context.Popup;
	}
	public static PopupADVReward ShowPopupADVRewardList(string title, string message, List<RewardPresentData> items, Action onClose)
	{
		var context = new AdvRewardContext();
		context.Title = title;
		context.Message = message;
		context.Items = items;
		context.OnClose = onClose;
		context.Popup = null;
		Access(context.ShowAdvRewardPopup);
		return context.Popup;
	}
	public static PopupUnionSelect ShowPopupUnionSelect2(string title, string body, Action onSelected)
	{
		var context = new UnionSelectContext();
		context.Title = title;
		context.Body = body;
		context.OnSelected = onSelected;
		context.Popup = null;
		Access(context.OpenUnionSelect);
		return context.Popup;
	}
	public static PopupSelectPeriod ShowPopupSelectPeriod2(string title, List<MenuDataRecord> items, Action onComplete, bool[] flags)
	{
		var context = new SelectPeriodContext();
		context.Title = title;
		context.Items = items;
		context.OnComplete = onComplete;
		context.Flags = flags;
		context.SelectPeriodPopup = null;
		Access(context.ShowSelectPeriodSelect);
		return context.SelectPeriodPopup;
	}
	public static PopupSkinShipReleaseStoryList ShowPopupSkinShipReleaseStory(string message2, string message, Action onConfirm, Action onCancel)
	{
		var context = new ReleaseStoryContext();
		context.Message2 = message2;
		context.Message = message;
		context.OnConfirm = onConfirm;
		context.OnCancel = onCancel;
		context.Popup = null;
		Access(context.ShowShipReleaseStoryPopup);
		return context.Popup;
	}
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
		var context = new CommonConfirmContext();
		context.Title = title;
		context.Body = body;
		context.SubText = detail;
		context.ButtonMode = buttonMode;
		context.OnConfirm = onConfirm;
		context.OnCancel = onCancel;
		context.DisplayMode = displayMode;
		context.Message = null;
		Access(context.QueuePopupVariant35);
		return context.Message;
	}
	/// <summary>
	/// Same shape as ShowPopupCommonConfirmMessageWithOptions.
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmMessageWithCallbacks(string title, string body, string detail = null, int buttonMode = 1, Action onConfirm = null, Action onCancel = null, int displayMode = 1)
	{
		var context = new CommonConfirmContext();
		context.Title = title;
		context.Body = body;
		context.SubText = detail;
		context.ButtonMode = buttonMode;
		context.OnConfirm = onConfirm;
		context.OnCancel = onCancel;
		context.DisplayMode = displayMode;
		context.Message = null;
		Access(context.QueuePopupVariant35);
		return context.Message;
	}
	/// <summary>
	/// Forwards to ShowMessage, keeping fallbackText.
	/// </summary>
	public static PopupMultiSelect ShowMessagePopup(string title, string message, Action<Action> callback, string fallbackText = null)
	{
		return ShowMessage(title, message, callback, fallbackText);
	}
	public static PopupTakeOver ShowPopupTakeOver2(string title, string message, Action onConfirm, Action onCancel, Action onClose = null)
	{
		var context = new PopupTakeOverBuilder();
		context.Title = title;
		context.Message = message;
		context.OnConfirm = onConfirm;
		context.OnCancel = onCancel;
		context.OnClose = onClose;
		context.TakeOver = null;
		Access(context.ShowTakeOverPopup);
		return context.TakeOver;
	}
	#endregion
	#endregion
}
