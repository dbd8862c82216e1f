/*
 * Extends PopupManager with static helpers that open particular popups, plus two nested helper
 * classes. Each Show method copies its arguments into a small context object and hands one of that
 * object's methods to Access. It then returns the popup field the context holds once Access has
 * returned. FrontHierarchyClosure moves a popup under the manager's front root and puts it on top
 * of that root's children. MultiSelectPopupBuilder creates a PopupMultiSelect from a key and opens
 * it with a title, a message, one button label and a selection handler. It then adds the popup to
 * the shared openPopups collection, which RemovePopup later shrinks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//===========================
public partial class PopupManager
//===========================
{
	/// <summary>
	/// Counterpart of the openPopups.Add calls in the MultiSelectPopupBuilder methods; a popup they
	/// open stays tracked until this runs.
	/// </summary>
	static void RemovePopup(PopupBase inBase)
	{
		openPopups.Remove(inBase);
	}
	//=========================================================
	//=========================================================
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmMessage(string messageIdStr, string buttonIdStr, Action cancelCallback = null, bool isDisplayCancelButton = true)
	{
		// Arguments are stored on the context before Access is called, because the delegate handed
		// to Access reads them from the context. messageIdStr goes to Text, buttonIdStr to Body,
		// cancelCallback to OnConfirm and isDisplayCancelButton to RaycastEnabled.
		ConfirmContext context = new ConfirmContext();
		context.Text = messageIdStr;
		context.Body = buttonIdStr;
		context.OnConfirm = cancelCallback;
		context.RaycastEnabled = isDisplayCancelButton;
		Access(context.QueueRaycastPopup07);
		// Message is read only after Access returns, so the caller gets whatever
		// QueueRaycastPopup07 has stored by then. If the delegate has not run yet, it is whatever
		// the field held before.
		return context.Message;
	}
	//=========================================================
	//=========================================================
	public static PopupCharaFilter ShowCharaFilter(Action<bool> yesCallback)
	{
		// The bool callback is the only value stored on the context. CharaFilterPopup is read back
		// after Access returns, as in the other Show methods.
		CharaFilterClosure context = new CharaFilterClosure();
		context.OnClosed = yesCallback;
		Access(context.OpenZeroFilter);
		return context.CharaFilterPopup;
	}
	//=========================================================
	//=========================================================
	public static PopupDataConfirm ShowPopupData(string messageIdStr, string buttonIdStr, int showDataId, int dataNum, Action yesCallback, Action noCallback)
	{
		// Field mapping: messageIdStr to FirstText, buttonIdStr to Message, showDataId to
		// FirstValue, dataNum to Flags, yesCallback to OnConfirm and noCallback to OnCancel. All
		// of them are set before ShowDataConfirm is handed to Access.
		ConfirmPopupOpener context = new ConfirmPopupOpener();
		context.FirstText = messageIdStr;
		context.Message = buttonIdStr;
		context.FirstValue = showDataId;
		context.Flags = dataNum;
		context.OnConfirm = yesCallback;
		context.OnCancel = noCallback;
		Access(context.ShowDataConfirm);
		return context.ConfirmPopup;
	}
	//=========================================================
	//=========================================================
	public static PopupOptionMain ShowOptionMain(Action yesCallback)
	{
		// Only the confirm callback is stored; the returned popup is the context's popup field
		// after Access returns.
		OptionMainClosure context = new OptionMainClosure();
		context.onConfirm = yesCallback;
		Access(context.ShowMainOption);
		return context.popup;
	}
	//=========================================================
	//=========================================================
	public static PopupNameList ShowNameList(string inAddress, int inParam, Action<bool> yesCallback)
	{
		// inParam is stored as FormatArg and inAddress as Message, then ShowSellNameList is passed
		// to Access.
		FormattedNameListLaunch context = new FormattedNameListLaunch();
		context.FormatArg = inParam;
		context.Message = inAddress;
		context.OnResult = yesCallback;
		Access(context.ShowSellNameList);
		return context.NameListPopup;
	}
	//=========================================================
	//=========================================================
	public static PopupEvolutionConfirmation ShowEvolutionConfirmation(string messageIdStr, string buttonIdStr, Action yesCallback)
	{
		// messageIdStr becomes title, buttonIdStr becomes message and yesCallback becomes onClose
		// before ShowEvolutionConfirmationPopup is handed to Access.
		EvolutionClosure context = new EvolutionClosure();
		context.title = messageIdStr;
		context.message = buttonIdStr;
		context.onClose = yesCallback;
		Access(context.ShowEvolutionConfirmationPopup);
		return context.confirmation;
	}
	//=========================================================
	//=========================================================
	public static PopupRankingSort ShowPopupRankingSort(RankingData type, int selectedRewardIdx, Action<int> yesCallback)
	{
		// type is stored as RankingSortKey and selectedRewardIdx as SortIndex. The int-taking
		// callback is kept as OnSelectedSort and ShowFallbackSort is the delegate passed on.
		RankingSortContext context = new RankingSortContext();
		context.RankingSortKey = type;
		context.SortIndex = selectedRewardIdx;
		context.OnSortSelected = yesCallback;
		Access(context.ShowFallbackSort);
		return context.RankingSortPopup;
	}
	//=========================================================
	//=========================================================
	public static PopupUnlockStory ShowUnlockStory(int idstr, int dataId, Action unlockCallback, Action cancelCallback)
	{
		// The int idstr is stored as episodeId and dataId as sceneIndex. The unlock and cancel
		// callbacks go to onConfirm and onCancel.
		UnlockStoryContext context = new UnlockStoryContext();
		context.episodeId = idstr;
		context.sceneIndex = dataId;
		context.onConfirm = unlockCallback;
		context.onCancel = cancelCallback;
		Access(context.CreateStoryPopup);
		return context.story;
	}

	//=========================================================
	//=========================================================
	public static PopupMultiSelect ShowMultiSelect2(Vector2 windowSize, string mainMessage, string infoMessage, Action<Action> yesCallback)
	{
		// Unlike the other Show methods, this one uses no context object. It calls
		// ShowMessagePopup with null as the fourth argument, then resizes the window it got back,
		// so the size is applied after creation.
		PopupMultiSelect ret = ShowMessagePopup(mainMessage, infoMessage, yesCallback, null);
		ret.SetWindowSize(windowSize);
		return ret;
	}
	//=========================================================
	//=========================================================
	public static PopupNameList ShowNameListWithCallback(string inAddress, int inParam, Action<bool> yesCallback)
	{
		// Runs the same steps as ShowNameList: the same three fields are set and the same
		// ShowSellNameList delegate goes to Access.
		FormattedNameListLaunch context = new FormattedNameListLaunch();
		context.FormatArg = inParam;
		context.Message = inAddress;
		context.OnResult = yesCallback;
		Access(context.ShowSellNameList);
		return context.NameListPopup;
	}
	//=========================================================
	//=========================================================
	public static PopupMultiSelect ShowMultiSelectWithCallback(string mainMessage, string infoMessage, Action<bool, Action> yesCallback)
	{
		MultiSelectContext context = new MultiSelectContext();
		context.ChoiceCallback = yesCallback;
		context.Title = mainMessage;
		context.Message = infoMessage;
		// ResultCallback is pointed at the context's own RelayFirstChoice3 before Access runs, so
		// the wiring exists by the time ShowSuccessPopup is handed over. ChoiceCallback holds the
		// caller's bool-and-Action callback.
		context.ResultCallback = context.RelayFirstChoice3;
		Access(context.ShowSuccessPopup);
		return context.Popup;
	}
	//=========================================================
	//=========================================================
	public static PopupAreaDetail ShowAreaDetail(MissionData inParam)
	{
		AreaDetailContext context = new AreaDetailContext();
		context.Args = inParam;
		// OnComplete is set to null explicitly, so no completion callback is attached; ShowEmotion
		// is the delegate given to Access.
		context.OnComplete = null;
		Access(context.ShowEmotion);
		return context.CreatedPopup;
	}
	//=========================================================
	//=========================================================
	public static PopupFriendSearchResult ShowFriendSearchResult(string text, UserProfileResponse searchFilter, Sprite icon, Action<uint, string> onSelect, Action onClose = null)
	{
		// onClose defaults to null when the caller omits it; every argument is copied onto the
		// context before ShowSearchResultPopup is handed to Access.
		FriendSearchContext context = new FriendSearchContext();
		context.text = text;
		context.searchFilter = searchFilter;
		context.icon = icon;
		context.onSelect = onSelect;
		context.onClose = onClose;
		Access(context.ShowSearchResultPopup);
		return context.popup;
	}

	//=========================================================
	//=========================================================
	private sealed class FrontHierarchyClosure
	{
		/// <summary>
		/// Must be assigned before any MoveToFrontRoot method runs, since each one dereferences it.
		/// </summary>
		internal PopupBase Popup;

		/// <summary>
		/// All 38 MoveToFrontRoot methods share this body: reparent the popup's transform under
		/// manager.m_FrontRoot, then make it the last sibling. In Unity UI later siblings draw over
		/// earlier ones. SetAsLastSibling has to follow SetParent so the popup ranks among the
		/// front root's children rather than its old parent's. The one-argument SetParent keeps the
		/// world position.
		/// </summary>
		internal void MoveToFrontRoot01(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot02(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot03(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot04(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot05(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot06(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot07(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot08(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot09(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot10(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot11(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot12(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot13(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot14(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot15(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot16(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot17(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot18(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot19(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot20(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot21(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot22(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot23(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot24(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot25(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot26(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot27(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot28(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot29(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot30(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot31(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot32(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot33(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot34(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot35(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot36(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		internal void MoveToFrontRoot37(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
		/// <summary>
		/// Last of the identical variants; a change to how popups are brought forward has to be
		/// repeated in all 38.
		/// </summary>
		internal void MoveToFrontRoot38(PopupManager manager)
		{
			Popup.transform.SetParent(manager.m_FrontRoot);
			Popup.transform.SetAsLastSibling();
		}
	}

	//=========================================================
	//=========================================================
	private sealed partial class MultiSelectPopupBuilder
	{
		/// <summary>
		/// Set by each Build method to the popup it creates, opens and adds to openPopups.
		/// </summary>
		internal PopupMultiSelect MultiSelectPopup;
		internal string Title;
		internal string Message;
		/// <summary>
		/// When non-null, used as the single button label in place of the text each Build method
		/// would otherwise fetch from TextCatalog; only null triggers that lookup.
		/// </summary>
		internal string FallbackText;
		/// <summary>
		/// Caller's handler; each OnSelect method passes it the popup's close action. When it is
		/// null a static no-op is used instead, so the close action is dropped.
		/// </summary>
		internal Action<Action> Callback;
		/// <summary>
		/// Static, so it is shared by every OnSelect method and every builder instance. Whichever
		/// OnSelect first runs with a null Callback stores its own no-op here, and later calls
		/// reuse that one. Every NoOpCallback body is empty, so which one gets cached does not
		/// change behavior.
		/// </summary>
		private static Action<Action> CachedNoOpCallback;

		/// <summary>
		/// The selected index is ignored; only closeCallback is forwarded, so closing the popup is
		/// left to Callback.
		/// </summary>
		internal void OnSelect1(int index, Action closeCallback)
		{
			Action<Action> callback = Callback ?? (CachedNoOpCallback ?? (CachedNoOpCallback = NoOpCallback1));
			callback(closeCallback);
		}
		/// <summary>
		/// Steps run in this order: instantiate from the key, open with the handler and a
		/// one-element label array, then register in openPopups. For example, with FallbackText
		/// null the label comes from TextCatalog.GetText, and with FallbackText set that string is
		/// the only label.
		/// </summary>
		internal void BuildUserHpPopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("userHP", manager, false);
			MultiSelectPopup.Open(Title, Message, OnSelect1, new string[] { FallbackText ?? TextCatalog.GetText("eventReward", "fade") });
			openPopups.Add(MultiSelectPopup);
		}
		internal void BuildBluePopup(PopupManager manager)
		{
			// Same steps as BuildUserHpPopup, with its own key and catalog lookup, and false as
			// the third InstantiatePopup argument.
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("blue", manager, false);
			MultiSelectPopup.Open(Title, Message, OnSelect1, new string[] { FallbackText ?? TextCatalog.GetText("enemyUnitSkillDataList", "/") });
			openPopups.Add(MultiSelectPopup);
		}
		private static void NoOpCallback1(Action closeCallback)
		{
		}
		/// <summary>
		/// Used as the handler by BuildSkinshipPopup; it forwards closeCallback the same way
		/// OnSelect1 does.
		/// </summary>
		internal void OnSelect2(int index, Action closeCallback)
		{
			Action<Action> callback = Callback ?? (CachedNoOpCallback ?? (CachedNoOpCallback = NoOpCallback2));
			callback(closeCallback);
		}
		private static void NoOpCallback2(Action closeCallback)
		{
		}
		/// <summary>
		/// Same instantiate, open and register sequence, with OnSelect1 as the handler.
		/// </summary>
		internal void BuildMainStoryMenuPopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("mainstory_menu_title", manager, false);
			MultiSelectPopup.Open(Title, Message, OnSelect1, new string[] { FallbackText ?? TextCatalog.GetText("userCardDataList", "skinship_magic_quartz_green") });
			openPopups.Add(MultiSelectPopup);
		}
		internal void BuildErrorPopup9002(PopupManager manager)
		{
			// Follows the common pattern with OnSelect5 as the handler; that method forwards
			// closeCallback the same way the others do.
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("エラーが発生しました(9002)。", manager, false);
			MultiSelectPopup.Open(Title, Message, OnSelect5, new string[] { FallbackText ?? TextCatalog.GetText("get_type", "dl_alart_storage") });
			openPopups.Add(MultiSelectPopup);
		}
		internal void BuildMstCharaPopup(PopupManager manager)
		{
			// Passes true as InstantiatePopup's third argument, where several other Build methods
			// pass false; OnSelect3 is the handler.
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("mstCharaIdList", manager, true);
			MultiSelectPopup.Open(Title, Message, OnSelect3, new string[] { FallbackText ?? TextCatalog.GetText("chara", "spFullMessage") });
			openPopups.Add(MultiSelectPopup);
		}
		/// <summary>
		/// Handler for BuildMstCharaPopup and BuildShopSpecifiedPopup; NoOpCallback4 is its
		/// fallback when Callback is null.
		/// </summary>
		internal void OnSelect3(int index, Action closeCallback)
		{
			Action<Action> callback = Callback ?? (CachedNoOpCallback ?? (CachedNoOpCallback = NoOpCallback4));
			callback(closeCallback);
		}
		/// <summary>
		/// Handler for BuildErrorPopup9001, with NoOpCallback5 as its fallback.
		/// </summary>
		internal void OnSelect4(int index, Action closeCallback)
		{
			Action<Action> callback = Callback ?? (CachedNoOpCallback ?? (CachedNoOpCallback = NoOpCallback5));
			callback(closeCallback);
		}
		internal void BuildErrorPopup9001(PopupManager manager)
		{
			// Also passes true to InstantiatePopup and wires OnSelect4 as the handler before
			// registering the popup.
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("エラーが発生しました(9001)。", manager, true);
			MultiSelectPopup.Open(Title, Message, OnSelect4, new string[] { FallbackText ?? TextCatalog.GetText("btl_icon_s_mission_star_off", "0000000") });
			openPopups.Add(MultiSelectPopup);
		}
		internal void OnSelect5(int index, Action closeCallback)
		{
			Action<Action> callback = Callback ?? (CachedNoOpCallback ?? (CachedNoOpCallback = NoOpCallback4));
			callback(closeCallback);
		}
		internal void BuildShopSpecifiedPopup(PopupManager manager)
		{
			// Passes true to InstantiatePopup and shares OnSelect3 with BuildMstCharaPopup.
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("shop_specified_popup_title", manager, true);
			MultiSelectPopup.Open(Title, Message, OnSelect3, new string[] { FallbackText ?? TextCatalog.GetText("back_eventpage", "com_btn_m_off_yellow") });
			openPopups.Add(MultiSelectPopup);
		}
		/// <summary>
		/// Same forwarding as the other OnSelect methods, with NoOpCallback3 as its fallback.
		/// </summary>
		internal void OnSelect6(int index, Action closeCallback)
		{
			Action<Action> callback = Callback ?? (CachedNoOpCallback ?? (CachedNoOpCallback = NoOpCallback3));
			callback(closeCallback);
		}
		/// <summary>
		/// Handler for BuildEvoRaidPopup, with NoOpCallback6 as its fallback.
		/// </summary>
		internal void OnSelect7(int index, Action closeCallback)
		{
			Action<Action> callback = Callback ?? (CachedNoOpCallback ?? (CachedNoOpCallback = NoOpCallback6));
			callback(closeCallback);
		}
		internal void BuildEvoRaidPopup(PopupManager manager)
		{
			// Instantiates with false as the third argument and opens with OnSelect7 before adding
			// the popup to openPopups.
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("evo_raid_spr", manager, false);
			MultiSelectPopup.Open(Title, Message, OnSelect7, new string[] { FallbackText ?? TextCatalog.GetText("tutorial/tul_bg_", "common_symbol_slash") });
			openPopups.Add(MultiSelectPopup);
		}
		private static void NoOpCallback3(Action closeCallback)
		{
		}
		private static void NoOpCallback4(Action closeCallback)
		{
		}
		private static void NoOpCallback5(Action closeCallback)
		{
		}
		private static void NoOpCallback6(Action closeCallback)
		{
		}
		internal void BuildSkinshipPopup(PopupManager manager)
		{
			// Last builder; it wires OnSelect2 as the handler and, like the rest, registers the
			// popup only after Open has been called.
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("skinship/", manager, false);
			MultiSelectPopup.Open(Title, Message, OnSelect2, new string[] { FallbackText ?? TextCatalog.GetText("type", "PopupOptionMain") });
			openPopups.Add(MultiSelectPopup);
		}
	}
}
