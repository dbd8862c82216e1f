/*
 * Opens popups from bundles of stored arguments. Each nested request class keeps what one popup
 * type's Open call needs, and each of its Show methods does three things: it creates that popup
 * through the static InstantiatePopup with a fixed key string, the manager and a bool, it opens
 * the popup with the stored values, and it adds the popup to the static openPopups list.
 * PopupShopListRequest passes ContentKey, Items, OnConfirmed, Choices and OnClosed.
 * PopupShopStoneBreakDownRequest passes a message, three ints and a close action, and
 * CommonConfirmContext passes three strings, two mode ints and two actions. Callers must fill
 * those fields before calling a Show method.
 */
using UnityEngine;
using System;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class PopupShopListRequest
	{
		/// <summary>
		/// Every Show method in this class creates, opens and registers a popup in that order. The
		/// new instance is stored in ShopList, which each call overwrites. After two calls ShopList
		/// refers only to the second popup, while openPopups holds both.
		/// </summary>
		internal void ShowReceiveFlag(PopupManager manager){
			// InstantiatePopup and openPopups are reached through the type name, so both are
			// static and shared across PopupManager instances. The manager argument is the only
			// instance handed to the creation step.
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("receive_flg", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			// Registration comes after Open. If Open throws, the new instance is left out of
			// openPopups and the exception reaches the caller, with ShopList already pointing at
			// the unregistered popup.
			PopupManager.openPopups.Add(ShopList);
		}

		/// <summary>
		/// The shop list methods differ only in the key string and the bool given to
		/// InstantiatePopup. This one passes true where ShowReceiveFlag passes false, and the same
		/// five fields feed Open either way.
		/// </summary>
		internal void ShowEventRaidBossGenerator(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("eventRaid/bossGenerator", manager, true);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowLogDelete(PopupManager manager){
			// The key is passed exactly as written, space included; nothing here trims, lowercases
			// or otherwise changes it.
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("Log Delete", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		/// <summary>
		/// ShowZeroCodeOpen passes the same key and the same false flag, so the two methods make an
		/// identical call sequence and produce the same effect.
		/// </summary>
		internal void ShowZeroCodeSwitch(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("00", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowMenuPreboxList(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("menu_prebox_list_title", manager, true);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowEventName(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("event_name", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowStartTime(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("start_time", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		/// <summary>
		/// Same key and flag as ShowCountLabel, so both run identical steps.
		/// </summary>
		internal void ShowCount(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("count", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		/// <summary>
		/// The key userCardDataList is also used by ShowUserCardDataListRequired in the stone
		/// breakdown request. That method builds a different popup type and passes true, so the two
		/// are not interchangeable.
		/// </summary>
		internal void ShowUserCardDataList(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("userCardDataList", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowTutorialMainStoryList(PopupManager manager){
			// Keys may contain a slash, as here, and are not split or validated before
			// InstantiatePopup receives them.
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("tutorial/mainStoryList", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowPopupShopList2(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("PopupShopList", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowSlideD(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("slideD", manager, true);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		/// <summary>
		/// ShowUserIdOptional uses the same key with false. The bool is the only difference between
		/// the two methods, so choosing one over the other changes only that argument.
		/// </summary>
		internal void ShowUserIdRequired(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("userID", manager, true);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowMstPersonal(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("mst_personal", manager, true);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowBytesAsset(PopupManager manager){
			// A key that begins with a dot is passed through unchanged like any other.
			ShopList = PopupManager.InstantiatePopup<PopupShopList>(".bytes", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowUserIdOptional(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("userID", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowAtkMax(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("atk_max", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowZeroCodeOpen(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("00", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowGachaConsumeItem(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("gacha_consume_item_ko", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowMstCardId(PopupManager manager){
			// The key mstCardID also appears in ShowMstCardIdPlain, which builds a
			// PopupShopStoneBreakDown with false instead of a PopupShopList with true.
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("mstCardID", manager, true);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowPersonalBonusIds(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("personal_bonus_ids", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowSnsUrlIosLine(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("option_sns_url_ios_line", manager, true);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowCoopBattleData(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("coopBattleData", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowShopMinorPopupContent(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("shop_minor_popup_content1", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowTotalExp(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("total_exp", manager, true);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowName(PopupManager manager){
			// ShowName and ShowUserName differ in both key and flag: name goes with true, userName
			// with false.
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("name", manager, true);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowUserName(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("userName", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowCountLabel(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("count", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowMstRaidBossId(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("mst_raid_boss_id", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowCharaLetter(PopupManager manager){
			// This key and the one in ShowUnionDescription end in an underscore but are not joined
			// to any suffix here, so InstantiatePopup receives the literal text.
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("chara_letter/chara_letter_", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void ShowUnionDescription(PopupManager manager){
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("union_description_", manager, false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}
	}

	/// <summary>
	/// Holds the arguments for a PopupShopStoneBreakDown and opens it through one of the Show
	/// methods below. These follow the same create, open, register order as the shop list methods.
	/// </summary>
	private sealed class PopupShopStoneBreakDownRequest
	{
		/// <summary>
		/// Written by every Show method in this class. It stays null until the first one runs and
		/// afterwards refers to the latest popup this request created.
		/// </summary>
		internal PopupShopStoneBreakDown popup;
		internal string message;
		/// <summary>
		/// The three ints go to Open positionally as first, second and third. Swapping two of them
		/// still compiles but hands Open the values in a different order.
		/// </summary>
		internal int firstValue;
		internal int secondValue;
		internal int thirdValue;
		/// <summary>
		/// Passed to Open as it stands; this class neither invokes it nor checks it for null.
		/// </summary>
		internal Action onClose;

		internal void ShowRewardCount(PopupManager manager){
			// Uses true as the flag, as do ShowFormattedPath, ShowUserCardId, ShowStorage and
			// others; the rest of the method matches the false-flag variants.
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("reward_count", manager, true);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowTips(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("tips", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowFormattedPath(PopupManager manager){
			// The braces in this key are not filled by string.Format or any other step here, so
			// InstantiatePopup receives the literal text containing {0}.
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("{0}/", manager, true);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowScript(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("script", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowUserCardDataListRequired(PopupManager manager){
			// As in every stone breakdown Show method, the popup is added to openPopups only once
			// Open has returned.
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("userCardDataList", manager, true);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowBackCardStatus(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("back_cardStatusFlg", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowUserCardId(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("userCardID", manager, true);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowRaidBossName(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("raid_boss_name", manager, true);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowPopupShopStoneBreakDown3(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("PopupShopStoneBreakDown", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowRootPath(PopupManager manager){
			// A key made of a single slash is likewise passed as is, with true as the flag.
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("/", manager, true);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowStorage(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("storage", manager, true);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowId(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("id", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowItemListDateLimit(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("option_itemlist_date_limit", manager, true);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowSkillInfo(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("skill_info", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowBackgroundImage(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("backgroundImage", manager, true);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowMstItemId(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("mst_item_id", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowLinkUrl(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("link_url", manager, true);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowSettlementId(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("settlementID", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowRuleImage(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("rule_image", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowUserCardList(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("userCardList", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowUnionGachaList(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("unionGachaList", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowAtkSeNo(PopupManager manager){
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("atkSeNo", manager, true);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowMstCardIdPlain(PopupManager manager){
			// Same key as ShowMstCardId in the shop list request, but with the opposite flag and a
			// different popup type.
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("mstCardID", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}

		internal void ShowAppIdToken(PopupManager manager){
			// Open receives the field values as they are at this moment. Assigning new values to
			// the fields afterwards does not change what this call already passed.
			popup = PopupManager.InstantiatePopup<PopupShopStoneBreakDown>("appIdToken", manager, false);
			popup.Open(message, firstValue, secondValue, thirdValue, onClose);
			PopupManager.openPopups.Add(popup);
		}
	}

	private sealed partial class CommonConfirmContext
	{
		/// <summary>
		/// Set by every Show method to the popup it creates, replacing any earlier reference.
		/// </summary>
		internal PopupCommonConfirmMessage Message;
		internal string Title;
		internal string Body;
		internal string SubText;
		/// <summary>
		/// ButtonMode and DisplayMode are both ints and go to Open in the fourth and seventh
		/// positions, with the two actions between them, so the compiler cannot catch a swap of the
		/// two modes.
		/// </summary>
		internal int ButtonMode;
		/// <summary>
		/// Passed to Open before OnCancel. Both actions are handed over without being called or
		/// checked for null here.
		/// </summary>
		internal Action OnConfirm;
		internal Action OnCancel;
		internal int DisplayMode;

		internal void ShowAreaDisplayRelation(PopupManager manager){
			// Opened with false, as in ShowStoryIds; in this class only ShowEnemyUserName passes
			// true.
			Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("com_icon_areadisplay_relation", manager, false);
			Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
			// Registering after Open keeps openPopups limited to confirm popups whose Open call
			// returned normally.
			PopupManager.openPopups.Add(Message);
		}

		internal void ShowEnemyUserName(PopupManager manager){
			Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("enemyUserName", manager, true);
			Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
			PopupManager.openPopups.Add(Message);
		}

		internal void ShowStoryIds(PopupManager manager){
			// Apart from the key, this method matches ShowAreaDisplayRelation exactly, including
			// the false flag and the seven arguments given to Open.
			Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("story_ids", manager, false);
			Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
			PopupManager.openPopups.Add(Message);
		}
	}
}
