/*
 * Static factory members on PopupManager that open game popups. Most Show methods follow one
 * pattern. They copy their arguments into a new context object made for that call, set its popup
 * field to null and pass one of that object's methods to Access. They then return whatever the
 * field holds once Access returns, so the caller gets null unless that method set it during the
 * call. The sized overloads and ShowPopupDataTakeOver instead call other methods and then adjust
 * the popup they get back. OnPopupAllClose and RemoveOpenPopup work on the shared static
 * openPopups list.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// PopupManager
/// 게임 내에 등장하는 팝업을 생성하는 팩토리
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
	#region Helper

	/// <summary>
	/// Uses activeInHierarchy rather than activeSelf, so a popup counts as inactive when any parent
	/// object is disabled, even if its own flag is on. A null popup throws here.
	/// </summary>
	private static bool IsPopupActive(PopupBase popup)
	{
		return popup.gameObject.activeInHierarchy;
	}

	/// <summary>
	/// Builds the resource path by putting path into PopupPrefabPathFormat, then loads a prefab of
	/// type T from Resources. Unity's Resources.Load returns null when nothing at that path matches
	/// T, so callers must check the result before instantiating.
	/// </summary>
	private static T LoadPopupPrefab<T>(string path) where T : PopupBase
	{
		return Resources.Load<T>(string.Format(PopupPrefabPathFormat, path));
	}

	/// <summary>
	/// Plays sound effect 0u with the second argument false, and only then runs afterAction. The
	/// sound starts before the action, so a sound error stops the action from running. A null
	/// afterAction throws after the sound has already played.
	/// </summary>
	private static void PlaySeAndInvoke(System.Action afterAction)
	{
		SoundManager.PlaySE(0u, false);
		afterAction();
	}

	/// <summary>
	/// Removes the popup from the shared openPopups collection. Because the same collection is
	/// cleared in OnPopupAllClose, an entry removed here will not get OnForcedClose on a later
	/// close-all.
	/// </summary>
	private static void RemoveOpenPopup(PopupBase popup)
	{
		openPopups.Remove(popup);
	}
	#endregion

	#region FunctionList
	/// <summary>
	/// Null entries are skipped, so a destroyed popup left in the list does not stop the rest from
	/// closing. OnForcedClose is called on each entry whether or not it is active. It drops the
	/// Closed hook that would remove the entry, so the list is emptied here.
	/// </summary>
	public static void OnPopupAllClose()
	{
		for (int i = 0; i < openPopups.Count; ++i)
		{
			if (null != openPopups[i])
				openPopups[i].OnForcedClose();
		}
		openPopups.Clear();
	}

	#endregion

	/// <summary>
	/// Returns nothing. The popup is stored in a new closure, and the closure's MoveToFrontRoot30
	/// is handed to Access, so the move happens only when Access runs it.
	/// </summary>
	public static void SetFrontHierarchy(PopupBase popup)
	{
		var context = new FrontHierarchyClosure();
		context.Popup = popup;
		Access(context.MoveToFrontRoot30);
	}

	#region FuncList

	#region Common Popup

	/// <summary>
	/// rect 크기를 팝업접근시 조정해야 할 때 사용한다.
	/// </summary>
	/// <param name="size">사용하고자 하는 rect의 size</param>
	/// <param name="title">팝업의 제목</param>
	/// <param name="content">팝업의 내용</param>
	/// <param name="iCallFunc">OnClick 실행되는 델리게이트</param>
	/// <param name="buttonNames">버튼 배열</param>
	/// <returns>팝업 오브젝트</returns>
	public static PopupMultiSelect ShowMultiSelect(Vector2 size, string title, string content, System.Action<int, System.Action> iCallFunc, params string[] buttonNames)
	{
		// Delegates to the overload without a size, then resizes the popup it returns. That
		// overload must return a non-null popup, or the resize call throws.
		var popup = PopupManager.ShowMultiSelect(title, content, iCallFunc, buttonNames);
		popup.SetWindowSize(size);
		return popup;
	}

	/// <summary>
	/// rect 크기를 팝업접근시 조정해야 할 때 사용한다.
	/// </summary>
	/// <param name="size">사용하고자 하는 rect의 size</param>
	/// <param name="title">팝업의 제목</param>
	/// <param name="content">팝업의 내용</param>
	/// <param name="onOkButton">확인 버튼이 눌렸을 때 실행될 델리게이트</param>
	/// <param name="okBtnName">확인 버튼에 표현될 문자열</param>
	/// <param name="cancelBtnName">취소 버튼에 표현될 문자열</param>
	public static PopupMultiSelect ShowTwoSelect(Vector2 size, string title, string content, System.Action<bool, System.Action> onOkButton, string okBtnName, string cancelBtnName)
	{
		// Same approach as the sized ShowMultiSelect. The size is applied after the popup is
		// built, so it overrides any size the unsized overload set.
		var popup = PopupManager.ShowTwoSelect(title, content, onOkButton, okBtnName, cancelBtnName);
		popup.SetWindowSize(size);
		return popup;
	}

	/// <summary>
	/// Takes buttonNames as a plain array rather than params. The array reference is stored on the
	/// context without a copy, so changing it before Access uses it changes the buttons.
	/// </summary>
	public static PopupMultiSelect ShowPopupMultiSelectList(string title, string content, System.Action<int, System.Action> iCallFunc, string[] buttonNames)
	{
		var context = new MultiSelectClosure();
		context.Title = title;
		context.Message = content;
		context.ResultCallback = iCallFunc;
		context.Options = buttonNames;
		context.Popup = null;
		Access(context.CreateNewlinePopup);
		return context.Popup;
	}

	public static PopupMultiSelect ShowPopupMultiSelectPush(string title, string content, System.Action<bool, System.Action> onSelect)
	{
		// The caller's bool callback is stored as ChoiceCallback, and ResultCallback is pointed at
		// this context's own RelayFirstChoice13. The popup's result therefore reaches onSelect
		// through that method, which reads ChoiceCallback from the same instance.
		var context = new MultiSelectContext();
		context.ChoiceCallback = onSelect;
		context.Title = title;
		context.Message = content;
		context.Popup = null;
		context.ResultCallback = context.RelayFirstChoice13;
		Access(context.ShowClosingBracketPopup);
		return context.Popup;
	}

	/// <summary>
	/// Optional arguments default to buttonMode 1, displayMode 1 and null callbacks and subText.
	/// They are copied into the context unchanged; none are checked here.
	/// </summary>
	public static PopupCommonConfirmMessage ShowPopupCommonConfirmMessage2(string title, string body, string subText = null, int buttonMode = 1, System.Action onConfirm = null, System.Action onCancel = null, int displayMode = 1)
	{
		var context = new CommonConfirmContext();
		context.Title = title;
		context.Body = body;
		context.SubText = subText;
		context.ButtonMode = buttonMode;
		context.OnConfirm = onConfirm;
		context.OnCancel = onCancel;
		context.DisplayMode = displayMode;
		context.Message = null;
		Access(context.QueuePopupVariant35);
		return context.Message;
	}

	public static PopupCommonConfirmMessage ShowPopupConfirmMessageFlag(string title, string body, System.Action onConfirm = null, bool raycastEnabled = true)
	{
		// The title is stored in the context's Text field. raycastEnabled defaults to true and is
		// passed through unchanged.
		var context = new ConfirmContext();
		context.Text = title;
		context.Body = body;
		context.OnConfirm = onConfirm;
		context.RaycastEnabled = raycastEnabled;
		context.Message = null;
		Access(context.QueueRaycastPopup07);
		return context.Message;
	}

	public static PopupDataConfirm ShowPopupDataConfirm(string title, string message, int value, int flags, System.Action onConfirm, System.Action onCancel)
	{
		// Stores title, message, one int value and a flags int on the context. The popup comes
		// back in the ConfirmPopup field rather than a field named Popup.
		var context = new ConfirmPopupOpener();
		context.FirstText = title;
		context.Message = message;
		context.FirstValue = value;
		context.Flags = flags;
		context.OnConfirm = onConfirm;
		context.OnCancel = onCancel;
		context.ConfirmPopup = null;
		Access(context.ShowCdnConfirm);
		return context.ConfirmPopup;
	}
	#endregion

	#region Take Over / Option
	public static PopupTakeOver ShowPopupTakeOver(string title, string content, System.Action onGotoCodeTakeOver, System.Action onGotoCertKey, System.Action cancel = null)
	{
		// onGotoCodeTakeOver becomes OnConfirm, onGotoCertKey becomes OnCancel, and the optional
		// cancel becomes OnClose. A null cancel is stored as is.
		var context = new PopupTakeOverBuilder();
		context.Title = title;
		context.Message = content;
		context.OnConfirm = onGotoCodeTakeOver;
		context.OnCancel = onGotoCertKey;
		context.OnClose = cancel;
		context.TakeOver = null;
		Access(context.ShowTakeOverPopup);
		return context.TakeOver;
	}

	public static PopupTakeOver ShowPopupTakeOverWithCallbacks(string title, string content, System.Action onGotoCodeTakeOver, System.Action onGotoCertKey, System.Action cancel = null)
	{
		// Fills the same fields and passes the same ShowTakeOverPopup target as ShowPopupTakeOver,
		// so the two calls behave alike.
		var context = new PopupTakeOverBuilder();
		context.Title = title;
		context.Message = content;
		context.OnConfirm = onGotoCodeTakeOver;
		context.OnCancel = onGotoCertKey;
		context.OnClose = cancel;
		context.TakeOver = null;
		Access(context.ShowTakeOverPopup);
		return context.TakeOver;
	}

	public static PopupOptionMain ShowPopupOption(Action cls)
	{
		var context = new OptionMainClosure();
		context.onConfirm = cls;
		context.popup = null;
		Access(context.ShowMainOption);

		return context.popup;
	}

	public static PopupOptionMain ShowPopupOptionMainDeferred(Action cls)
	{
		// Runs the same steps as ShowPopupOption: same closure type, same ShowMainOption target,
		// same return field.
		var context = new OptionMainClosure();
		context.onConfirm = cls;
		context.popup = null;
		Access(context.ShowMainOption);

		return context.popup;
	}

	public static PopupMultiSelect ShowPopupDataTakeOver(System.Action ok)
	{
		// The invoker keeps ok until the popup closes. It is attached to Closed below rather than
		// called here.
		var invoker = new CallbackInvoker();
		invoker.callback = ok;
		string title = "option_menu_button_datatakeover";
		string content = "OptionCredit";
		// cachedActionCallback is created once from PlaySeThreeAndInvoke and then reused by every
		// later call. Later calls therefore pass the same delegate instance rather than allocating
		// a new one.
		if (cachedActionCallback == null)
		{
			cachedActionCallback = PlaySeThreeAndInvoke;
		}
		// Calls ShowMessage directly instead of going through Access, so the popup exists as soon
		// as this returns. The title, content and last argument are fixed string literals.
		PopupMultiSelect popup = ShowMessage(title, content, cachedActionCallback, "devicePushToken");
		// Subscribing to Closed means ok runs after the popup is closed, through InvokeAfterOpen.
		// If ShowMessage returns null, this subscription throws.
		popup.Closed += invoker.InvokeAfterOpen;
		return popup;
	}
	#endregion

	#region Lobby
	public static PopupCheckList ShowPopupCheckList(string title, string subContent, Action<bool> onValidateClick)
	{
		// title is stored as ContentKey and subContent as ButtonText. onValidateClick receives a
		// bool result through the context's OnAnswered field.
		var context = new CheckListClosure();
		context.ContentKey = title;
		context.ButtonText = subContent;
		context.OnAnswered = onValidateClick;
		context.CheckList = null;
		Access(context.ShowSellCheckMenu);
		return context.CheckList;
	}

	public static PopupNameList ShowPopupNameList(string title, int needGemCount, Action<bool> onChangeNameClick)
	{
		// needGemCount is stored as FormatArg, which suggests it fills a placeholder in the
		// message. The popup is read back from NameListPopup.
		var context = new FormattedNameListLaunch();
		context.FormatArg = needGemCount;
		context.Message = title;
		context.OnResult = onChangeNameClick;
		context.NameListPopup = null;
		Access(context.ShowSellNameList);
		return context.NameListPopup;
	}

	public static PopupNameList ShowPopupNameListAlt(string title, int needGemCount, Action<bool> onChangeNameClick)
	{
		// Same fields and the same ShowSellNameList target as ShowPopupNameList, so both produce
		// the same popup.
		var context = new FormattedNameListLaunch();
		context.FormatArg = needGemCount;
		context.Message = title;
		context.OnResult = onChangeNameClick;
		context.NameListPopup = null;
		Access(context.ShowSellNameList);
		return context.NameListPopup;
	}

	#endregion

	#region Game
	public static PopupShopList ShowPopupShopList(string title, List<ShopProductRecord> shopItemList, Action<uint, int, string> onBuy, List<ConfigRecord2> rewardDataList, System.Action onClose = null)
	{
		// Both lists are stored by reference without copying: shopItemList as Items and
		// rewardDataList as Choices. onBuy takes a uint, an int and a string.
		var context = new PopupShopListRequest();
		context.ContentKey = title;
		context.Items = shopItemList;
		context.OnConfirmed = onBuy;
		context.Choices = rewardDataList;
		context.OnClosed = onClose;
		context.ShopList = null;
		Access(context.ShowPopupShopList2);

		return context.ShopList;
	}

	public static PopupShopStoneBreakDown ShowPopupStoneBreakDown(string title, int reward, int gemCount, int purchasedGemCount, System.Action onClose = null)
	{
		// reward, gemCount and purchasedGemCount go into firstValue, secondValue and thirdValue in
		// that order. Swapping arguments at a call site is not detected here.
		var context = new PopupShopStoneBreakDownRequest();
		context.message = title;
		context.firstValue = reward;
		context.secondValue = gemCount;
		context.thirdValue = purchasedGemCount;
		context.onClose = onClose;
		context.popup = null;
		Access(context.ShowPopupShopStoneBreakDown3);
		return context.popup;
	}

	public static PopupShopStoneBreakDown ShowPopupStoneBreakDownLocked(string title, int reward, int gemCount, int purchasedGemCount, System.Action onClose = null)
	{
		// Fills the same request as ShowPopupStoneBreakDown but passes ShowSkillInfo to Access.
		// Only that target differs between the two.
		var context = new PopupShopStoneBreakDownRequest();
		context.message = title;
		context.firstValue = reward;
		context.secondValue = gemCount;
		context.thirdValue = purchasedGemCount;
		context.onClose = onClose;
		context.popup = null;
		Access(context.ShowSkillInfo);
		return context.popup;
	}

	public static PopupShopAgeCheck ShowPopupShopAgeCheck2(string title, System.Action<int> onSelect, System.Action onClose = null)
	{
		// onSelect receives an int choice. onClose is optional and stored as OnClosed even when
		// null.
		var context = new AgeCheckContext();
		context.ContentKey = title;
		context.OnSelected = onSelect;
		context.OnClosed = onClose;
		context.AgeCheck = null;
		Access(context.OpenAgeCheck);
		return context.AgeCheck;
	}

	public static PopupGameOption ShowPopupGameOption(System.Action cls)
	{
		// cls is kept as OnDone, and ShowGameOption is the target; the popup comes back through
		// CreatedPopup.
		var context = new GameOptionClosure();
		context.OnDone = cls;
		context.CreatedPopup = null;
		Access(context.ShowGameOption);

		return context.CreatedPopup;
	}

	public static PopupGameOption ShowPopupGameOptionDirect(System.Action cls)
	{
		// Uses the same closure and fields as ShowPopupGameOption, but the target is ShowPlayerId
		// instead of ShowGameOption.
		var context = new GameOptionClosure();
		context.OnDone = cls;
		context.CreatedPopup = null;
		Access(context.ShowPlayerId);

		return context.CreatedPopup;
	}


	#region Gacha
	public static PopupGachaUnionChange ShowPopupGachaUnionChange2(string title, int changeID, List<UiSettingsLoader> gachaTabTemplets, Action<int> onClick)
	{
		// changeID is stored as index and the tab list as items, by reference. onClick gets an int
		// back through onResult.
		var context = new GachaUnionChangeClosure();
		context.title = title;
		context.index = changeID;
		context.items = gachaTabTemplets;
		context.onResult = onClick;
		context.popup = null;
		Access(context.OpenNewlinePopup);
		return context.popup;
	}

	public static PopupGachaUnionChange ShowPopupGachaUnionChangeAlt(string title, int changeID, List<UiSettingsLoader> gachaTabTemplets, Action<int> onClick)
	{
		// Same context as ShowPopupGachaUnionChange2; only the Access target differs
		// (OpenCompleteImagePopup).
		var context = new GachaUnionChangeClosure();
		context.title = title;
		context.index = changeID;
		context.items = gachaTabTemplets;
		context.onResult = onClick;
		context.popup = null;
		Access(context.OpenCompleteImagePopup);
		return context.popup;
	}

	public static PopupGachaDisChargeDetail ShowPopupGachaDisChargeDetail3(string title, uint gachaId, string content, string link)
	{
		// content is stored as ImagePath and link as Label. ShowSelfDetail is the target here and
		// in ShowPopupGachaDisChargeDetailAlt, so the two behave alike.
		var context = new GachaDetailContext();
		context.CaptionText = title;
		context.ItemId = gachaId;
		context.ImagePath = content;
		context.Label = link;
		context.GachaDetailPopup = null;
		Access(context.ShowSelfDetail);
		return context.GachaDetailPopup;
	}

	public static PopupGachaDisChargeDetail ShowPopupGachaDisChargeDetailAlt(string title, uint gachaId, string content, string link)
	{
		var context = new GachaDetailContext();
		context.CaptionText = title;
		context.ItemId = gachaId;
		context.ImagePath = content;
		context.Label = link;
		context.GachaDetailPopup = null;
		Access(context.ShowSelfDetail);
		return context.GachaDetailPopup;
	}

	public static PopupGachaConsumeConfirm ShowPopupGachaConsumeConfirm(string text, PopupGachaConsumeConfirm.ConsumeMode style, uint duration, int columns, int rows, int spacing, string title, int priority, System.Action onConfirm, string footer = null, int mode = 0)
	{
		// All eleven arguments are copied one to one onto the closure. footer defaults to null and
		// mode to 0; duration is a uint, so it cannot be negative.
		var context = new GachaConsumeClosure();
		context.Text = text;
		context.Style = style;
		context.Duration = duration;
		context.Columns = columns;
		context.Rows = rows;
		context.Spacing = spacing;
		context.Title = title;
		context.Priority = priority;
		context.OnConfirm = onConfirm;
		context.Footer = footer;
		context.Mode = mode;
		context.Popup = null;
		Access(context.GachaConsumeConfirmPopup);
		return context.Popup;
	}
	#endregion

	#region SkinShip
	public static PopupSkinShipBreakAwayList ShowPopupSkinShipBreakAwayList(string title, string message, System.Action onClose)
	{
		// The created popup is returned through the context's shipList field.
		var context = new BreakAwayListClosure();
		context.title = title;
		context.message = message;
		context.onClose = onClose;
		context.shipList = null;
		Access(context.ShowUserCardIdList);
		return context.shipList;
	}

	public static PopupSkinShipParamUpResult ShowSkinShipParamUpResult(string title, string message, System.Action onClose = null)
	{
		// onClose is optional; null is stored as is.
		var context = new ParamUpContext();
		context.title = title;
		context.message = message;
		context.onClose = onClose;
		context.paramUpPopup = null;
		Access(context.ShowParamUpByTypeName);
		return context.paramUpPopup;
	}

	public static PopupSkinShipReleaseStoryList ShowPopupSkinShipReleaseStoryList(string title, string message, System.Action onConfirm, System.Action onCancel)
	{
		// title goes into Message2 and message into Message, so the field order is reversed
		// compared with the argument order.
		var context = new ReleaseStoryContext();
		context.Message2 = title;
		context.Message = message;
		context.OnConfirm = onConfirm;
		context.OnCancel = onCancel;
		context.Popup = null;
		Access(context.ShowShipReleaseStoryPopup);
		return context.Popup;
	}

	public static PopupTransferPerfumeSlider ShowPopupTransferPerfumeSlider(string title, int initialValue, int maxValue, int initialValue2, Sprite[] sprites, System.Action<int> onValueChanged)
	{
		// Two start values, a max and a sprite array are passed through unchecked. No range check
		// ties initialValue or initialValue2 to maxValue here.
		var context = new PerfumeSliderClosure();
		context.text = title;
		context.initialValue = initialValue;
		context.maxValue = maxValue;
		context.initialValue2 = initialValue2;
		context.sprites = sprites;
		context.onValueChanged = onValueChanged;
		context.slider = null;
		Access(context.ShowSliderByTypeName);
		return context.slider;
	}

	public static PopupEvolutionConfirmation ShowPopupEvolutionConfirmation(string title, string message, System.Action onClose)
	{
		// onClose is required here, unlike the optional close callbacks elsewhere, but it is not
		// checked for null.
		var context = new EvolutionClosure();
		context.title = title;
		context.message = message;
		context.onClose = onClose;
		context.confirmation = null;
		Access(context.ShowRequestHashPopup);
		return context.confirmation;
	}
	#endregion
	#endregion

	#region Deck Organization
	public static PopupCardFilter ShowPopupCardFilter(List<uint> cardFilterOptionList, System.Action<List<uint>> cardFilterOption)
	{
		// The selected-id list is stored by reference, so the filter popup and the caller share
		// one list object.
		var context = new CardFilterClosure();
		context.selectedIds = cardFilterOptionList;
		context.onApply = cardFilterOption;
		context.popup = null;
		Access(context.OpenCardFilter);
		return context.popup;
	}

	public static PopupCharaFilter ShowPopupCharaFilter(System.Action<bool> cardFilterOption)
	{
		// The bool callback is stored as OnClosed; OpenCharaFilterPopup is the target.
		var context = new CharaFilterClosure();
		context.OnClosed = cardFilterOption;
		context.CharaFilterPopup = null;
		Access(context.OpenCharaFilterPopup);
		return context.CharaFilterPopup;
	}

	public static PopupCharaFilter ShowPopupCharaSelect(System.Action<bool> cardFilterOption)
	{
		// Same closure, fields and target as ShowPopupCharaFilter, so both calls open the same
		// kind of popup.
		var context = new CharaFilterClosure();
		context.OnClosed = cardFilterOption;
		context.CharaFilterPopup = null;
		Access(context.OpenCharaFilterPopup);
		return context.CharaFilterPopup;
	}

	public static PopupCharaFilter ShowPopupCharaFilterDeferred(System.Action<bool> cardFilterOption)
	{
		// Shares the closure with ShowPopupCharaFilter but passes OpenZeroFilter to Access.
		var context = new CharaFilterClosure();
		context.OnClosed = cardFilterOption;
		context.CharaFilterPopup = null;
		Access(context.OpenZeroFilter);
		return context.CharaFilterPopup;
	}

	public static PopupStillFilter ShowPopupStillFilter2(List<StillData> entries, System.Action<List<StillData>> onSelected)
	{
		// entries is stored by reference. onSelected later receives a List<StillData>.
		var context = new StillFilterContext();
		context.Entries = entries;
		context.OnSelected = onSelected;
		context.Filter = null;
		Access(context.ShowStillFilter);
		return context.Filter;
	}

	public static PopupCardSort ShowPopupCardSort2(List<UnitCard> cardSortOptionList, System.Action<List<UnitCard>> cardSortOption)
	{
		// The card list is passed by reference into Cards; onSorted receives a List<UnitCard>.
		var context = new CardSortClosure();
		context.Cards = cardSortOptionList;
		context.OnSorted = cardSortOption;
		context.CardSortPopup = null;
		Access(context.OpenCardSortByName);
		return context.CardSortPopup;
	}

	public static PopupAutoUnitEdit ShowPopupAutoUnitEdit2(System.Action<List<UnitCard>> OnSaveCallBack)
	{
		// Only the save callback is stored; the popup comes back through the popup field.
		var context = new AutoUnitEditClosure();
		context.onComplete = OnSaveCallBack;
		context.popup = null;
		Access(context.OpenBushouLayerEditor);
		return context.popup;
	}
	#endregion

	#region ETC

	public static PopupOptionHelp ShowPopupOptionHelp2()
	{
		// Takes no arguments; the builder carries only the result field.
		var context = new HelpPopupBuilder();
		context.CreatedPopup = null;
		Access(context.ShowReceiveTypeHelp);
		return context.CreatedPopup;
	}

	public static PopupOptionSnsRecieved ShowPopupOptionSnsRecieved()
	{
		// Like ShowPopupOptionHelp2, only the popup field is set before Access.
		var context = new OptionSnsReceivedContext();
		context.Popup = null;
		Access(context.ShowSelfNamedRecieved);

		return context.Popup;
	}

	public static PopupRecovery ShowPopupRecovery2(AppStrings.CurrencyKind kind, System.Action<int> cbOnPayment)
	{
		// The currency kind is stored as Context, and cbOnPayment is stored as OnClosed with an
		// int result.
		var context = new PopupBuilderPrimary();
		context.Context = kind;
		context.OnClosed = cbOnPayment;
		context.Popup = null;
		Access(context.ShowPlayerRecovery);

		return context.Popup;
	}

	public static PopupRecovery ShowPopupRecoveryWithNotice(AppStrings.CurrencyKind kind, System.Action<int> cbOnPayment)
	{
		// Same builder as ShowPopupRecovery2, but the target is ShowRecoveryPopup26.
		var context = new PopupBuilderPrimary();
		context.Context = kind;
		context.OnClosed = cbOnPayment;
		context.Popup = null;
		Access(context.ShowRecoveryPopup26);

		return context.Popup;
	}

	public static PopupRecovery ShowPopupRecoveryItem(AppStrings.CurrencyKind kind, System.Action<int> cbOnPayment)
	{
		// Uses PopupBuilderSecondary rather than the primary builder, with the same kind and
		// callback fields.
		var context = new PopupBuilderSecondary();
		context.Context = kind;
		context.OnClosed = cbOnPayment;
		context.Popup = null;
		Access(context.ShowSecondaryPopup13);

		return context.Popup;
	}
	#endregion

	#region Battle Popup

	public static PopupBattleMissionDic ShowPopupBattleMissionDic2(string title, MissionData battleMission)
	{
		// battleMission is stored as Filter and title as Text.
		var context = new BattleMissionClosure();
		context.Text = title;
		context.Filter = battleMission;
		context.Popup = null;
		Access(context.ConnectPopup);
		return context.Popup;
	}

	public static PopupBattleMenu ShowPopupBattleMenu(BattleManager.BattleType eType, System.Action onClick, System.Action onEscapeButton)
	{
		// eType is stored as Context, onClick as OnSuccess and onEscapeButton as OnFailure.
		var context = new BattleMenuClosure();
		context.Context = eType;
		context.OnSuccess = onClick;
		context.OnFailure = onEscapeButton;
		context.BattleMenuPopup = null;
		Access(context.ShowBattleMenu);

		return context.BattleMenuPopup;
	}

	public static PopupBattleMenu ShowPopupBattleMenuDeferred(BattleManager.BattleType eType, System.Action onClick, System.Action onEscapeButton)
	{
		// Same closure and fields as ShowPopupBattleMenu, but the target is ShowListImageMenu.
		var context = new BattleMenuClosure();
		context.Context = eType;
		context.OnSuccess = onClick;
		context.OnFailure = onEscapeButton;
		context.BattleMenuPopup = null;
		Access(context.ShowListImageMenu);
		return context.BattleMenuPopup;
	}


	#endregion

	#endregion
}
