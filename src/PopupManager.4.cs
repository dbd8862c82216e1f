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
		popup.onEndCloseEvent += RemoveOpenPopup;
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
	/// Same as PlaySeThreeAndInvoke but with sound effect 1; only
	/// ShowPopupCommonConfirmMessageWithCallbacks uses it.
	/// </summary>
	static void PlaySeOneAndInvoke(Action callback)
	{
		SoundManager.PlaySE(1, false);
		callback();
	}
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmSimple(string title, string message, Action onConfirm = null, bool raycastEnabled = true)
	{
		PopupCommonConfirmMessage popup = null;
		// popup is assigned inside the Access callback. The method returns null unless that
		// callback has run before Access returns, so callers should check for null.
		Access(manager =>
		{
			popup = InstantiatePopup<PopupCommonConfirmMessage>(null, manager);
			popup.Init();
			popup.SetInfo(title, message, PlaySeThreeAndInvoke, onConfirm, raycastEnabled);
			popup.Show();
		});
		return popup;
	}
	public static PopupCommonConfirmMessage ShowPopupCommonConfirm(string title, string message, Action onConfirm = null, bool raycastEnabled = true)
	{
		PopupCommonConfirmMessage popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupCommonConfirmMessage>(null, manager);
			popup.Init();
			popup.SetInfo(title, message, PlaySeThreeAndInvoke, onConfirm, raycastEnabled);
			popup.Show();
		});
		return popup;
	}
	public static PopupMultiSelect ShowPopupMultiSelectSimple(string title, string message, Action<bool, Action> choiceCallback)
	{
		PopupMultiSelect popup = null;
		// Turns the dialog's button index into a yes or no answer. Index 1 means true and index 0
		// means false; any other index is ignored and no callback runs.
		Action<int, Action> resultCallback = (index, close) =>
		{
			switch (index)
			{
				// The close action given to choiceCallback calls popup.EndClose itself rather than
				// using the dialog's own close argument. The caller decides when the popup closes,
				// for example after an async step.
				case 1: choiceCallback(true, () => popup.EndClose()); break;
				case 0: choiceCallback(false, () => popup.EndClose()); break;
			}
		};
		Access(manager =>
		{
			popup = InstantiatePopup<PopupMultiSelect>(null, manager);
			popup.Init();
			popup.SetInfo(title, message, 2, PlaySeThreeAndInvoke, resultCallback);
			popup.Show();
		});
		return popup;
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
				case 1: toggleHandler(true, () => popup.EndClose()); break;
			}
		};
		Access(manager =>
		{
			popup = InstantiatePopup<PopupMultiSelect>(null, manager);
			popup.Init();
			// 3 is the button count. firstOption and secondOption give labels to the extra
			// choices.
			popup.SetInfo(title, message, 3, PlaySeThreeAndInvoke, selectionHandler, firstOption, secondOption);
			popup.Show();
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
			popup = InstantiatePopup<PopupMultiSelect>(null, manager);
			popup.Init();
			// A single-button dialog. The index is ignored, and callback receives an action that
			// closes this popup when invoked.
			popup.SetInfo(title, message, 1, PlaySeThreeAndInvoke, (index, close) => { callback(() => popup.EndClose()); }, fallbackText);
			popup.Show();
		});
		return popup;
	}
	/// <summary>
	/// Closes the popup through EndClose, so the onEndCloseEvent hook set in InstantiatePopup still
	/// runs.
	/// </summary>
	public static void ReleasePopup(PopupBase popup)
	{
		Access(manager =>
		{
			popup.EndClose();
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
		PopupNameList popup = null;
		Access(manager =>
		{
			// Goes under the front root so it shows above popups on the normal root.
			popup = InstantiatePopup<PopupNameList>(null, manager, true);
			popup.Init();
			popup.SetInfo(message, onResult);
			popup.Show();
		});
		return popup;
	}
	public static PopupOptionHelp ShowPopupOptionHelp()
	{
		PopupOptionHelp popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupOptionHelp>(null, manager);
			popup.Init();
			popup.Show();
		});
		return popup;
	}
	public static PopupOptionHelp OpenPopupOptionHelp()
	{
		PopupOptionHelp popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupOptionHelp>(null, manager);
			popup.Init();
			popup.Show();
		});
		return popup;
	}
	public static PopupOptionMain ShowPopupOptionMain(Action onConfirm)
	{
		PopupOptionMain popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupOptionMain>(null, manager);
			popup.Init(onConfirm);
			popup.Show();
		});
		return popup;
	}
	public static PopupOptionSns ShowPopupOptionSns(Action callback)
	{
		PopupOptionSns popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupOptionSns>(null, manager);
			popup.Init(callback);
			popup.Show();
		});
		return popup;
	}
	public static PopupOptionSnsRecieved ShowPopupOptionSnsReceived()
	{
		PopupOptionSnsRecieved popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupOptionSnsRecieved>(null, manager);
			popup.Init();
			popup.Show();
		});
		return popup;
	}
	public static PopupOptionSnsRecieved ShowPopupOptionSnsReceivedDetail()
	{
		PopupOptionSnsRecieved popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupOptionSnsRecieved>(null, manager);
			popup.Init();
			popup.Show();
		});
		return popup;
	}
	public static PopupTermsOfService ShowPopupTermsOfService(Action onClose)
	{
		PopupTermsOfService popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupTermsOfService>(null, manager);
			popup.Init(onClose);
			popup.Show();
		});
		return popup;
	}
	public static PopupBattleMenu ShowPopupBattleMenu2(BattleManager.BattleType context, Action onSuccess, Action onFailure)
	{
		PopupBattleMenu popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupBattleMenu>(null, manager);
			popup.Init(context, onSuccess, onFailure);
			popup.Show();
		});
		return popup;
	}
	public static PopupBattleContinue ShowPopupBattleContinue(Action onConfirm, Action onCancel, Action onClose)
	{
		PopupBattleContinue popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupBattleContinue>(null, manager);
			popup.Init(onConfirm, onCancel, onClose);
			popup.Show();
		});
		return popup;
	}
	public static PopupBattleMissionDic ShowPopupBattleMissionDic(string text, MissionData filter)
	{
		PopupBattleMissionDic popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupBattleMissionDic>(null, manager);
			popup.Init(text, filter);
			popup.Show();
		});
		return popup;
	}
	public static PopupFriendListSort ShowFriendListSortPopup(string label, int index, Action<int> onSelect)
	{
		return ShowPopupFriendListSort(label, index, onSelect);
	}
	public static PopupFriendListSort ShowPopupFriendListSort(string label, int index, Action<int> onSelect)
	{
		PopupFriendListSort popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupFriendListSort>(null, manager);
			popup.Init();
			popup.SetInfo(label, index, onSelect);
			popup.Show();
		});
		return popup;
	}
	public static PopupFriendSearchResult ShowPopupFriendSearchResult(string text, UserProfileResponse searchFilter, Sprite icon, Action<uint, string> onSelect, Action onClose = null)
	{
		PopupFriendSearchResult popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupFriendSearchResult>(null, manager);
			popup.Init();
			popup.SetInfo(text, searchFilter, icon, onSelect, onClose);
			popup.Show();
		});
		return popup;
	}
	public static PopupNews ShowPopupNews(Action closeCallback = null)
	{
		PopupNews popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupNews>(null, manager);
			popup.Init(closeCallback);
			popup.Show();
		});
		return popup;
	}
	public static PopupNews ShowPopupNewsLegacy(Action closeCallback = null)
	{
		PopupNews popup = null;
		Access(manager =>
		{
			// Passes an empty path instead of null; which prefab loads depends on how
			// LoadPopupPrefab treats each value.
			popup = InstantiatePopup<PopupNews>("", manager);
			popup.Init(closeCallback);
			popup.Show();
		});
		return popup;
	}
	public static PopupGachaDisChargeDetail ShowPopupGachaDisChargeDetail2(string captionText, uint itemId, string imagePath, string label)
	{
		PopupGachaDisChargeDetail popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupGachaDisChargeDetail>(null, manager);
			popup.Init();
			popup.SetInfo(captionText, itemId, imagePath, label);
			popup.Show();
		});
		return popup;
	}
	public static PopupGachaDisChargeList ShowPopupGachaDisChargeList(string message, ResponseBinder listData)
	{
		PopupGachaDisChargeList popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupGachaDisChargeList>(null, manager);
			popup.Init();
			popup.SetInfo(message, listData);
			popup.Show();
		});
		return popup;
	}
	public static PopupSkinShipParamUpResult ShowPopupSkinShipParamUp(string title, string message, Action onClose = null)
	{
		PopupSkinShipParamUpResult popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupSkinShipParamUpResult>(null, manager);
			popup.Init();
			popup.SetInfo(title, message, onClose);
			popup.Show();
		});
		return popup;
	}
	public static PopupSkinShipParamUpResult ShowPopupSkinShipParamUpConfirm(string title, string message, Action onClose = null)
	{
		PopupSkinShipParamUpResult popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupSkinShipParamUpResult>(null, manager);
			popup.Init();
			popup.SetInfo(title, message, onClose);
			popup.Show();
		});
		return popup;
	}
	public static PopupRecovery ShowPopupRecovery(AppStrings.CurrencyKind context, Action<int> onClosed)
	{
		PopupRecovery popup = null;
		Access(manager =>
		{
			// Recovery and shortage popups use the front root so they stay visible above the
			// dialog that triggered them.
			popup = InstantiatePopup<PopupRecovery>(null, manager, true);
			popup.Init();
			popup.SetInfo(context, onClosed);
			popup.Show();
		});
		return popup;
	}
	/// <summary>
	/// Same front-root setup and arguments as ShowPopupRecovery.
	/// </summary>
	public static PopupRecovery ShowPopupLackStamina(AppStrings.CurrencyKind context, Action<int> onClosed)
	{
		PopupRecovery popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupRecovery>(null, manager, true);
			popup.Init();
			popup.SetInfo(context, onClosed);
			popup.Show();
		});
		return popup;
	}
	public static PopupLackCube ShowPopupLackCube(string message, int number)
	{
		PopupLackCube popup = null;
		Access(manager =>
		{
			// number is passed through to SetInfo unchanged, with no range check here.
			popup = InstantiatePopup<PopupLackCube>(null, manager, true);
			popup.Init();
			popup.SetInfo(message, number);
			popup.Show();
		});
		return popup;
	}
	public static PopupLackCube ShowLackCubePopup(string message, int number)
	{
		return ShowPopupLackCube(message, number);
	}
	public static PopupCorrelationRead ShowPopupCorreiationRead(CorrelationDialog options, Action onComplete)
	{
		PopupCorrelationRead popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupCorrelationRead>(null, manager);
			popup.Init();
			popup.SetInfo(options, onComplete);
			popup.Show();
		});
		return popup;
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
		PopupAreaDetail popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupAreaDetail>(null, manager);
			popup.Init();
			popup.SetInfo(args);
			popup.Show();
		});
		return popup;
	}
	public static PopupAutoUnitEdit ShowPopupAutoUnitEdit(Action<List<UnitCard>> onComplete)
	{
		PopupAutoUnitEdit popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupAutoUnitEdit>(null, manager);
			popup.Init();
			popup.EDOCHLKDLLD(onComplete);
			popup.Show();
		});
		return popup;
	}
	public static PopupShopAgeCheck ShowPopupShopAgeCheck3(string contentKey, Action<int> onSelected, Action onClosed = null)
	{
		PopupShopAgeCheck popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupShopAgeCheck>(null, manager);
			popup.Init();
			popup.SetInfo(contentKey, onSelected, onClosed);
			popup.Show();
		});
		return popup;
	}
	public static PopupShopStoneBreakDown ShowPopupShopStoneBreakDown2(string message, int firstValue, int secondValue, int thirdValue, Action onClose = null)
	{
		PopupShopStoneBreakDown popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupShopStoneBreakDown>(null, manager);
			popup.Init();
			popup.SetInfo(message, firstValue, secondValue, thirdValue, onClose);
			popup.Show();
		});
		return popup;
	}
	public static PopupRewardItem ShowPopupRewardItem(string itemName, string itemDescription, RewardPresentData rewardItemData)
	{
		PopupRewardItem popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupRewardItem>(null, manager);
			popup.Init();
			popup.SetInfo(itemName, itemDescription, rewardItemData);
			popup.Show();
		});
		return popup;
	}
	public static PopupADVReward ShowPopupADVRewardReceive(string title, string message, List<RewardPresentData> items, Action onClose)
	{
		PopupADVReward popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupADVReward>(null, manager);
			popup.Init();
			popup.SetInfo(title, message, items, onClose);
			popup.Show();
		});
		return popup;
	}
	public static PopupADVReward ShowPopupADVRewardList(string title, string message, List<RewardPresentData> items, Action onClose)
	{
		PopupADVReward popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupADVReward>(null, manager);
			popup.Init();
			popup.SetInfo(title, message, items, onClose);
			popup.Show();
		});
		return popup;
	}
	public static PopupUnionSelect ShowPopupUnionSelect2(string title, string body, Action onSelected)
	{
		PopupUnionSelect popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupUnionSelect>(null, manager);
			popup.Init();
			popup.SetInfo(title, body, onSelected);
			popup.Show();
		});
		return popup;
	}
	public static PopupSelectPeriod ShowPopupSelectPeriod2(string title, List<MenuDataRecord> items, Action onComplete, bool[] flags)
	{
		PopupSelectPeriod popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupSelectPeriod>(null, manager);
			popup.Init();
			popup.SetInfo(title, items, onComplete, flags);
			popup.Show();
		});
		return popup;
	}
	public static PopupSkinShipReleaseStoryList ShowPopupSkinShipReleaseStory(string message2, string message, Action onConfirm, Action onCancel)
	{
		PopupSkinShipReleaseStoryList popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupSkinShipReleaseStoryList>(null, manager);
			popup.Init();
			popup.SetInfo(message2, message, onConfirm, onCancel);
			popup.Show();
		});
		return popup;
	}
	public static PopupSkinShipBreakAwayList ShowSkinShipBreakAwayList(string title, string message, Action onClose)
	{
		PopupSkinShipBreakAwayList popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupSkinShipBreakAwayList>(null, manager);
			popup.Init();
			popup.SetInfo(title, message, onClose);
			popup.Show();
		});
		return popup;
	}
	#endregion
	#region 引数","があるもの
	/// <summary>
	/// Confirm dialog using sound 3 and CLFHPFGLDKP.IAFDDKEHDEC. buttonMode and displayMode default
	/// to 1, and onCancel may be null.
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmMessageWithOptions(string title, string body, string detail = null, int buttonMode = 1, Action onConfirm = null, Action onCancel = null, int displayMode = 1)
	{
		PopupCommonConfirmMessage popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupCommonConfirmMessage>(null, manager);
			popup.Init();
			popup.SetInfo(title, body, PlaySeThreeAndInvoke, onConfirm, CLFHPFGLDKP.IAFDDKEHDEC, detail, buttonMode, onCancel, displayMode);
			popup.Show();
		});
		return popup;
	}
	/// <summary>
	/// Same shape as ShowPopupCommonConfirmMessageWithOptions but with sound 1 and
	/// CLFHPFGLDKP.OFOGCAODHNK. Choose between the two by these values, not by their names.
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmMessageWithCallbacks(string title, string body, string detail = null, int buttonMode = 1, Action onConfirm = null, Action onCancel = null, int displayMode = 1)
	{
		PopupCommonConfirmMessage popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupCommonConfirmMessage>(null, manager);
			popup.Init();
			popup.SetInfo(title, body, PlaySeOneAndInvoke, onConfirm, CLFHPFGLDKP.OFOGCAODHNK, detail, buttonMode, onCancel, displayMode);
			popup.Show();
		});
		return popup;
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
		PopupTakeOver popup = null;
		Access(manager =>
		{
			popup = InstantiatePopup<PopupTakeOver>(null, manager);
			popup.Init();
			popup.SetInfo(title, message, onConfirm, onCancel, onClose);
			popup.Show();
		});
		return popup;
	}
	#endregion
	#endregion
}
