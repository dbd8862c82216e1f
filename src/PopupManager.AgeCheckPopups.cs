/*
 * Opens check-list, correlation-read, age-check and shop-list popups through small context
 * objects, one class per popup kind. Each context object keeps its popup's arguments in fields,
 * and a caller fills those fields before calling one of its opener methods. Every opener takes the
 * same three steps: InstantiatePopup creates the popup by name for the given manager and the
 * result is stored in the context's popup field, the popup is shown or opened with the stored
 * arguments, and it is added to the static openPopups list. Within one class, the openers differ
 * only in popup name, the useFrontRoot argument and, for check lists, the show method and the two
 * text keys.
 */
using System;
using System.Collections.Generic;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class CheckListClosure
	{
		/// <summary>
		/// The new popup is stored in CheckList before it is shown, so the closure keeps a
		/// reference to it. ContentKey, ButtonText and OnAnswered must already be set, because
		/// their current values are passed into the show call and later changes to the fields do
		/// not reach it.
		/// </summary>
		internal void OpenStoryNameCheckList(PopupManager manager)
		{
			// The manager argument only goes to InstantiatePopup. Registration below goes through
			// the static openPopups list, so popups opened for any manager instance end up in one
			// shared list.
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("story_name", manager);
			// The two TextCatalog lookups fill the arguments between ContentKey and ButtonText.
			// Which ShowWith method receives them varies from opener to opener, and that choice
			// decides how the popup uses them.
			CheckList.ShowWithCegB(ContentKey, TextCatalog.GetText("[", string.Empty), TextCatalog.GetText("presentList", string.Empty), ButtonText, OnAnswered);
			// Registration runs last, so a popup whose show call throws has been created but is
			// never added to openPopups.
			PopupManager.openPopups.Add(CheckList);
		}

		/// <summary>
		/// Takes the same steps as the story-name opener but shows the popup through ShowWithNgmpo
		/// instead of ShowWithCegB.
		/// </summary>
		internal void OpenFlameStripCheckList(PopupManager manager)
		{
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>(":ss", manager);
			// The first text key contains a {0} placeholder. It is passed to GetText as written,
			// and nothing here formats it.
			CheckList.ShowWithNgmpo(ContentKey, TextCatalog.GetText("cad_flame_strip_{0}", string.Empty), TextCatalog.GetText("mst_item_id", string.Empty), ButtonText, OnAnswered);
			PopupManager.openPopups.Add(CheckList);
		}

		internal void OpenMonoHeapCheckList(PopupManager manager)
		{
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("Mono Heap:", manager);
			CheckList.ShowWithCbillao(ContentKey, TextCatalog.GetText("up", string.Empty), TextCatalog.GetText("unionDisplayIndex", string.Empty), ButtonText, OnAnswered);
			PopupManager.openPopups.Add(CheckList);
		}

		internal void OpenOffWhiteCheckList(PopupManager manager)
		{
			// useFrontRoot: false is passed only for some names. The other openers rely on
			// the default value of this parameter, so the two groups can behave differently when
			// the popup name cannot be found.
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("com_btn_m_off_white", manager, useFrontRoot: false);
			// Uses ShowWithCegB like the story-name opener, so the two differ only in popup name,
			// root argument and text keys.
			CheckList.ShowWithCegB(ContentKey, TextCatalog.GetText("enemyUnitSkillDataList", string.Empty), TextCatalog.GetText("story_id", string.Empty), ButtonText, OnAnswered);
			PopupManager.openPopups.Add(CheckList);
		}

		internal void OpenTipsTypeCheckList(PopupManager manager)
		{
			// Passes useFrontRoot false like the off-white opener, but shows through
			// ShowWithBkago, the method the bgName opener also uses.
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("tipsType", manager, useFrontRoot: false);
			CheckList.ShowWithBkago(ContentKey, TextCatalog.GetText("voice_manage_menu_title", string.Empty), TextCatalog.GetText("確認", string.Empty), ButtonText, OnAnswered);
			PopupManager.openPopups.Add(CheckList);
		}

		internal void OpenVoiceEventCheckList(PopupManager manager)
		{
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("voice_all_event", manager);
			CheckList.ShowWithNgmpo(ContentKey, TextCatalog.GetText("helpCardID", string.Empty), TextCatalog.GetText("/webview/tos/legal.html", string.Empty), ButtonText, OnAnswered);
			PopupManager.openPopups.Add(CheckList);
		}

		internal void OpenNotApplicableCheckList(PopupManager manager)
		{
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("not applicable", manager);
			// Shown through ShowWithCgdiaB, the same method the bite-mark opener uses further
			// down.
			CheckList.ShowWithCgdiaB(ContentKey, TextCatalog.GetText("common_symbol_slash", string.Empty), TextCatalog.GetText("open_menu", string.Empty), ButtonText, OnAnswered);
			PopupManager.openPopups.Add(CheckList);
		}

		internal void OpenBackMenuCheckList(PopupManager manager)
		{
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("back_menu", manager);
			// ShowWithCeg is a separate method from ShowWithCegB, so this popup takes a different
			// show path from the story-name and off-white openers.
			CheckList.ShowWithCeg(ContentKey, TextCatalog.GetText("mst_quest_id", string.Empty), TextCatalog.GetText("注意", string.Empty), ButtonText, OnAnswered);
			PopupManager.openPopups.Add(CheckList);
		}

		internal void OpenBiteMarkFinishCheckList(PopupManager manager)
		{
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("biteMarkFinish", manager, useFrontRoot: false);
			CheckList.ShowWithCgdiaB(ContentKey, TextCatalog.GetText("OK", string.Empty), TextCatalog.GetText("unitedit_sell_rair_check_text_1", string.Empty), ButtonText, OnAnswered);
			PopupManager.openPopups.Add(CheckList);
		}

		internal void OpenTargetStatesCheckList(PopupManager manager)
		{
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("target_states", manager);
			// This first text key also carries a format placeholder ({0:D2}) and is looked up
			// unformatted. ShowWithCgdia here differs from ShowWithCgdiaB.
			CheckList.ShowWithCgdia(ContentKey, TextCatalog.GetText("img_font_{0:D2}", string.Empty), TextCatalog.GetText("name", string.Empty), ButtonText, OnAnswered);
			PopupManager.openPopups.Add(CheckList);
		}

		internal void OpenBgNameCheckList(PopupManager manager)
		{
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("bgName", manager);
			CheckList.ShowWithBkago(ContentKey, TextCatalog.GetText("device_name", string.Empty), TextCatalog.GetText("vsChara", string.Empty), ButtonText, OnAnswered);
			PopupManager.openPopups.Add(CheckList);
		}

		internal void OpenBattleResultCheckList(PopupManager manager)
		{
			// The popup name includes a slash-separated path and is passed unchanged.
			// InstantiatePopup alone decides how such a name is resolved.
			CheckList = PopupManager.InstantiatePopup<PopupCheckList>("tutorial/battleResult", manager, useFrontRoot: false);
			CheckList.ShowWithNgmpo(ContentKey, TextCatalog.GetText("bonusDataList", string.Empty), TextCatalog.GetText("userID", string.Empty), ButtonText, OnAnswered);
			PopupManager.openPopups.Add(CheckList);
		}
	}

	/// <summary>
	/// Holds the arguments for a PopupCorrelationRead popup and the popup most recently opened
	/// through it. Each opener overwrites Read, so only the latest popup stays referenced here.
	/// This code does not remove earlier ones from openPopups.
	/// </summary>
	private sealed class CorrelationReadContext
	{
		/// <summary>
		/// Holds the popup created by the last opener call. Being a reference field, it stays null
		/// until something assigns it.
		/// </summary>
		internal PopupCorrelationRead Read;

		/// <summary>
		/// Passed unchanged as the first Open argument, so it must be set before any opener runs.
		/// </summary>
		internal CorrelationDialog Options;

		/// <summary>
		/// Handed to Open together with Options. Nothing in this class invokes it.
		/// </summary>
		internal Action OnComplete;

		/// <summary>
		/// Options and OnComplete are read when the opener runs, so assigning them afterwards has
		/// no effect on the popup already opened.
		/// </summary>
		internal void OpenUserGameDataRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("common/getUserGameData", manager);
			// Open takes both arguments in one call. Unlike the check-list openers, no TextCatalog
			// lookup happens at this point.
			Read.Open(Options, OnComplete);
			// Registration follows Open, so a popup whose Open throws is not added to openPopups.
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenAmpersandRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("&", manager);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenBackDataRead(PopupManager manager)
		{
			// One of the openers that pass useFrontRoot false. The others in this class use the
			// parameter's default.
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("back_data", manager, useFrontRoot: false);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenBottleIconRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("skp_icon_bottle_{0}", manager);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenCorrelationRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("PopupCorrelationRead", manager, useFrontRoot: false);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenRegistSuccessRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("data_takeover_regist_success_content", manager, useFrontRoot: false);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenBillingProductRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("TempBillingData_ProductCode", manager, useFrontRoot: false);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenBootRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("Boot", manager);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenStoryNameRead(PopupManager manager)
		{
			// "story_name" is also used by OpenStoryNameCheckList, but that opener creates a
			// PopupCheckList with the default root, while this one creates a PopupCorrelationRead
			// with useFrontRoot false.
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("story_name", manager, useFrontRoot: false);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenCharaFaceRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("chara_face", manager, useFrontRoot: false);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenDetailUrlRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("detailUrl", manager);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenNewFlagRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("newflag", manager, useFrontRoot: false);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenSellCheckRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("unitedit_sell_rair_check_text_1", manager);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenRewardExpRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("result_reward_getexp", manager);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenUserIdRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("userID", manager);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}

		internal void OpenLoginBonusRead(PopupManager manager)
		{
			Read = PopupManager.InstantiatePopup<PopupCorrelationRead>("LoginBonus", manager);
			Read.Open(Options, OnComplete);
			PopupManager.openPopups.Add(Read);
		}
	}

	/// <summary>
	/// Holds the arguments for a PopupShopAgeCheck popup. The class is not partial, so all of its
	/// fields and openers appear here.
	/// </summary>
	private sealed class AgeCheckContext
	{
		/// <summary>
		/// Overwritten by every opener. Reopening through the same context drops the reference to
		/// the previous age check, while this code leaves that popup in openPopups.
		/// </summary>
		internal PopupShopAgeCheck AgeCheck;

		/// <summary>
		/// First Open argument. Any value, including null or an empty string, is forwarded without
		/// checks.
		/// </summary>
		internal string ContentKey;

		/// <summary>
		/// Receives an int from the popup. This code only forwards the delegate and gives the value
		/// no meaning.
		/// </summary>
		internal Action<int> OnSelected;

		/// <summary>
		/// Forwarded as the third Open argument, and a null value is passed on as is.
		/// </summary>
		internal Action OnClosed;

		internal void OpenUnitEditAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("UnitEdit", manager);
			// ContentKey, OnSelected and OnClosed are read at call time, so they must all be
			// assigned before any opener in this class is called.
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			// Added after Open returns, which keeps a failed Open from leaving a registered popup.
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenDebugAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("senburadebug", manager);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenOnAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("on", manager, useFrontRoot: false);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenRewardListAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("rewardDataList", manager);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenRightButtonUrlAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("rightBtnUrl", manager, useFrontRoot: false);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenOptionMenuAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("option_menu_button_opening", manager);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenGroupRootAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("GroupRoot", manager);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenNewlineAgeCheck(PopupManager manager)
		{
			// The popup name is a newline string, and it reaches InstantiatePopup unchanged like
			// every other name.
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("\n", manager);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenHashFormatAgeCheck(PopupManager manager)
		{
			// The name "#,0" is passed as is. Nothing here applies it as a number format.
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("#,0", manager, useFrontRoot: false);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenSlashAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("/", manager);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenCardIdAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("mst_card_id", manager);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenBackMenuAgeCheck(PopupManager manager)
		{
			// "back_menu" is also a check-list name in OpenBackMenuCheckList, which keeps the
			// default root, whereas this age check passes useFrontRoot false.
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("back_menu", manager, useFrontRoot: false);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenNicknameAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("userNickname", manager);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenMmAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("mm", manager);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenAgeCheck(PopupManager manager)
		{
			// The popup name equals the popup class name, and this opener passes useFrontRoot
			// false.
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("PopupShopAgeCheck", manager, useFrontRoot: false);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenAchieveAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("achieveID", manager, useFrontRoot: false);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}

		internal void OpenStorageAgeCheck(PopupManager manager)
		{
			AgeCheck = PopupManager.InstantiatePopup<PopupShopAgeCheck>("storage", manager, useFrontRoot: false);
			AgeCheck.Open(ContentKey, OnSelected, OnClosed);
			PopupManager.openPopups.Add(AgeCheck);
		}
	}

	private sealed partial class PopupShopListRequest
	{
		/// <summary>
		/// Holds the popup from the last opener call. Each call replaces the reference.
		/// </summary>
		internal PopupShopList ShopList;

		/// <summary>
		/// First Open argument, forwarded without checks.
		/// </summary>
		internal string ContentKey;

		/// <summary>
		/// Passed as the second Open argument. Null or an empty list is forwarded unchanged.
		/// </summary>
		internal List<ShopProductRecord> Items;

		/// <summary>
		/// Takes a uint, an int and a string from the popup. The delegate is forwarded and never
		/// called here.
		/// </summary>
		internal Action<uint, int, string> OnConfirmed;

		/// <summary>
		/// Passed after OnConfirmed and before OnClosed, matching the parameter order of
		/// PopupShopList.Open.
		/// </summary>
		internal List<ConfigRecord2> Choices;

		/// <summary>
		/// Last Open argument. It may be null, since nothing here checks it.
		/// </summary>
		internal Action OnClosed;

		internal void OpenTypeShopList(PopupManager manager)
		{
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("type", manager);
			// All five arguments are read from the fields at call time, so every field must be set
			// before this or any other shop-list opener runs.
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			// Registration happens after Open, so only popups whose Open returned normally are
			// added to openPopups.
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenMasterVersionShopList(PopupManager manager)
		{
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("masterVersion", manager, useFrontRoot: false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenLastLoginShopList(PopupManager manager)
		{
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("last_login_time", manager, useFrontRoot: false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenAppVersionShopList(PopupManager manager)
		{
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("appVersion", manager, useFrontRoot: false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenMessageShopList(PopupManager manager)
		{
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("message", manager, useFrontRoot: false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenNewFlagShopList(PopupManager manager)
		{
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("newflag", manager);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenTargetsShopList(PopupManager manager)
		{
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("targetsData", manager);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenSkinShipShopList(PopupManager manager)
		{
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("SkinShipCardStatus", manager);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenDateErrorShopList(PopupManager manager)
		{
			// The popup name is a format-style text with two placeholders, and it is passed to
			// InstantiatePopup unformatted.
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("{0}月{1}日は存在しない日付です。", manager, useFrontRoot: false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		/// <summary>
		/// Opens the same "type" popup with the same arguments and default root as
		/// OpenTypeShopList, so both calls produce the same result.
		/// </summary>
		internal void OpenTypeShopListFromIcon(PopupManager manager)
		{
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("type", manager);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenCharaShopList(PopupManager manager)
		{
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("mst_chara_id", manager);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenNumShopList(PopupManager manager)
		{
			// One of the shop-list openers that pass useFrontRoot false. The others here rely on
			// the default.
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("num", manager, useFrontRoot: false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenElnotecShopList(PopupManager manager)
		{
			ShopList = PopupManager.InstantiatePopup<PopupShopList>("ElnotecToitu.acf", manager, useFrontRoot: false);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}

		internal void OpenMbShopList(PopupManager manager)
		{
			// The popup name begins with a space and is passed exactly as written, space included.
			ShopList = PopupManager.InstantiatePopup<PopupShopList>(" MB", manager);
			ShopList.Open(ContentKey, Items, OnConfirmed, Choices, OnClosed);
			PopupManager.openPopups.Add(ShopList);
		}
	}
}
