/*
 * Opens confirm, battle-menu, retire-confirm and continue popups through four nested holder
 * classes whose fields carry the values and callbacks each popup needs. Every Show method takes
 * the same three steps. First, PopupManager.InstantiatePopup<T> builds the popup from a string
 * key, the given manager and a bool flag. Next, Open is called on it with the holder's stored
 * fields, and the popup is appended to the shared static openPopups list. Each Show call
 * overwrites the holder's popup field, so the field refers only to the latest popup while
 * openPopups keeps every one added. A holder's fields must be filled before a Show call, because
 * they are read at that moment.
 */
using System;
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class ConfirmPopupOpener
	{
		/// <summary>
		/// Builds a PopupDataConfirm under the key "atk" with the flag true, opens it with the six
		/// values held in this instance, then registers it; every other Show method in this class
		/// repeats these steps and differs only in key and flag.
		/// </summary>
		internal void ShowAtkConfirm(PopupManager manager)
		{
			// Replaces any earlier ConfirmPopup; a popup from a previous call stays in openPopups,
			// but this field no longer points to it.
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("atk", manager, true);
			// Open gets the fields' current values, so assigning FirstText, Message or a callback
			// after this line does not change what this popup was given.
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			// Reached only after Open returns: if InstantiatePopup or Open throws, the popup is
			// never listed in openPopups.
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		/// <summary>
		/// Same steps as ShowAtkConfirm under the key "story_name", again with the flag true.
		/// </summary>
		internal void ShowStoryNameConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("story_name", manager, true);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowOfficialSiteConfirm(PopupManager manager)
		{
			// Flag false here, unlike the "atk" and "story_name" methods; this class forwards the
			// bool to InstantiatePopup unchanged and gives it no other meaning.
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("option_menu_button_officialsite", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowBattleMenuConfirm(PopupManager manager)
		{
			// Same key that ShowBattleMenu in BattleMenuClosure uses, but here the result is
			// requested and typed as PopupDataConfirm.
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("PopupBattleMenu", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowGrowthTypeConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("growth_type", manager, true);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowPresentTypeConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("presentType", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowCdnConfirm(PopupManager manager)
		{
			// A full address string serves as the key; like the short keys it is passed verbatim,
			// with no parsing or checking here.
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("https://dev-cdn.example", manager, true);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowGachaDisplayConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("mstGachaDisplayID", manager, true);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowGoogleSiteConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("https://www.google.co.jp/", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowPersonalStatusConfirm(PopupManager manager)
		{
			// Flag false; in this class the flag is true only for the atk, story_name, CDN, gacha
			// display, "0", path, .acf and playerID keys.
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("personal_status_name", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowInfoTimeConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("info_time", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowUserIdConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("userID", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowMainBgConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("mainbg_01", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowZeroConfirm(PopupManager manager)
		{
			// The key is the one-character text "0", not a number; it reaches InstantiatePopup as
			// a string like every other key.
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("0", manager, true);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowPathConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("path", manager, true);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowDailyMissionConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("mst_daily_mission_id", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowDataConfirm(PopupManager manager)
		{
			// The key equals the generic type's name, PopupDataConfirm.
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("PopupDataConfirm", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowAcfConfirm(PopupManager manager)
		{
			// The leading dot belongs to the key and is passed unchanged.
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>(".acf", manager, true);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowUrlReceiverConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("MyUrlReceiver", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowPvpDataConfirm(PopupManager manager)
		{
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("pvpBattleData", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowPlayerIdConfirm(PopupManager manager)
		{
			// Flag true, matching the other playerID-style keys in this class that use true.
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("playerID", manager, true);
			// ShowDialogFromOffset is used only here and in ShowElnotecToituConfirm.
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowDotConfirm(PopupManager manager)
		{
			// A single dot is the whole key; it is a different key from ".acf" in ShowAcfConfirm.
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>(".", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}

		internal void ShowElnotecToituConfirm(PopupManager manager)
		{
			// Last confirm variant; it follows the same instantiate, open, register order as the
			// rest.
			this.ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("ElnotecToitu.acb", manager, false);
			this.ConfirmPopup.Open(this.FirstText, this.Message, this.FirstValue, this.Flags, this.OnConfirm, this.OnCancel);
			PopupManager.openPopups.Add(this.ConfirmPopup);
		}
	}

	/// <summary>
	/// Holds a battle type and success and failure callbacks, and opens a PopupBattleMenu under one
	/// of six keys using them.
	/// </summary>
	private sealed class BattleMenuClosure
	{
		/// <summary>
		/// Latest menu opened by this instance; each Show call overwrites it, while earlier menus
		/// remain in openPopups.
		/// </summary>
		internal PopupBattleMenu BattleMenuPopup;
		/// <summary>
		/// Passed to Open as its first argument in every Show method below.
		/// </summary>
		internal BattleManager.BattleType Context;
		/// <summary>
		/// Handed to Open unchanged; this class never invokes it itself.
		/// </summary>
		internal System.Action OnSuccess;
		/// <summary>
		/// Handed to Open after OnSuccess; this class never invokes it itself.
		/// </summary>
		internal System.Action OnFailure;

		internal void ShowStoneCountMenu(PopupManager manager)
		{
			// Flag true; among the six menu keys only this one and "Base Layer." use true.
			this.BattleMenuPopup = PopupManager.InstantiatePopup<PopupBattleMenu>("open_stone_count", manager, true);
			// Argument order is battle type, then success callback, then failure callback, the
			// same in all six methods.
			this.BattleMenuPopup.Open(this.Context, this.OnSuccess, this.OnFailure);
			PopupManager.openPopups.Add(this.BattleMenuPopup);
		}

		internal void ShowYearMenu(PopupManager manager)
		{
			// Non-ASCII key, passed verbatim like the ASCII keys.
			this.BattleMenuPopup = PopupManager.InstantiatePopup<PopupBattleMenu>("年", manager, false);
			this.BattleMenuPopup.Open(this.Context, this.OnSuccess, this.OnFailure);
			PopupManager.openPopups.Add(this.BattleMenuPopup);
		}

		internal void ShowBattleMenu(PopupManager manager)
		{
			// Key equals the type name PopupBattleMenu, the same text ShowBattleMenuConfirm uses
			// to request a PopupDataConfirm.
			this.BattleMenuPopup = PopupManager.InstantiatePopup<PopupBattleMenu>("PopupBattleMenu", manager, false);
			this.BattleMenuPopup.Open(this.Context, this.OnSuccess, this.OnFailure);
			PopupManager.openPopups.Add(this.BattleMenuPopup);
		}

		internal void ShowListImageMenu(PopupManager manager)
		{
			this.BattleMenuPopup = PopupManager.InstantiatePopup<PopupBattleMenu>("list_image", manager, false);
			this.BattleMenuPopup.Open(this.Context, this.OnSuccess, this.OnFailure);
			PopupManager.openPopups.Add(this.BattleMenuPopup);
		}

		internal void ShowBaseLayerMenu(PopupManager manager)
		{
			// The space and trailing dot are part of the key, so "Base Layer" without the dot
			// would be a different key.
			this.BattleMenuPopup = PopupManager.InstantiatePopup<PopupBattleMenu>("Base Layer.", manager, true);
			this.BattleMenuPopup.Open(this.Context, this.OnSuccess, this.OnFailure);
			PopupManager.openPopups.Add(this.BattleMenuPopup);
		}

		internal void ShowOffMenu(PopupManager manager)
		{
			// Flag false; the result is registered in openPopups only after Open returns.
			this.BattleMenuPopup = PopupManager.InstantiatePopup<PopupBattleMenu>("off", manager, false);
			this.BattleMenuPopup.Open(this.Context, this.OnSuccess, this.OnFailure);
			PopupManager.openPopups.Add(this.BattleMenuPopup);
		}
	}

	/// <summary>
	/// Stores three callbacks and opens a PopupBattleRetireConf under one of eleven keys; unlike
	/// the other holders, it passes no data value to Open.
	/// </summary>
	private sealed class BattleRetireConfContext
	{
		/// <summary>
		/// Overwritten by each Show call, so it points only at the most recent retire popup.
		/// </summary>
		internal PopupBattleRetireConf RetireConfPopup;
		/// <summary>
		/// First of the three callbacks given to Open.
		/// </summary>
		internal System.Action OnYes;
		/// <summary>
		/// Second callback given to Open.
		/// </summary>
		internal System.Action OnNo;
		/// <summary>
		/// Third callback given to Open; each of the three is only forwarded here, never called.
		/// </summary>
		internal System.Action OnClose;

		internal void ShowGachaRetire(PopupManager manager)
		{
			this.RetireConfPopup = PopupManager.InstantiatePopup<PopupBattleRetireConf>("gachaDisplayId", manager, false);
			// Open takes the yes, no and close callbacks in that order in all eleven methods.
			this.RetireConfPopup.Open(this.OnYes, this.OnNo, this.OnClose);
			PopupManager.openPopups.Add(this.RetireConfPopup);
		}

		internal void ShowZeroDecimalRetire(PopupManager manager)
		{
			// "0.00" is its own key, separate from "00" in ShowDoubleZeroRetire and from "0" used
			// by ShowZeroConfirm.
			this.RetireConfPopup = PopupManager.InstantiatePopup<PopupBattleRetireConf>("0.00", manager, false);
			this.RetireConfPopup.Open(this.OnYes, this.OnNo, this.OnClose);
			PopupManager.openPopups.Add(this.RetireConfPopup);
		}

		internal void ShowHpRetire(PopupManager manager)
		{
			this.RetireConfPopup = PopupManager.InstantiatePopup<PopupBattleRetireConf>("hp", manager, false);
			this.RetireConfPopup.Open(this.OnYes, this.OnNo, this.OnClose);
			PopupManager.openPopups.Add(this.RetireConfPopup);
		}

		internal void ShowFormattedRetire(PopupManager manager)
		{
			// The braces and the newline escape are literal parts of the key; no string.Format
			// runs before this call, so the text goes to InstantiatePopup as written.
			this.RetireConfPopup = PopupManager.InstantiatePopup<PopupBattleRetireConf>("[{0}]\n{1}", manager, true);
			this.RetireConfPopup.Open(this.OnYes, this.OnNo, this.OnClose);
			PopupManager.openPopups.Add(this.RetireConfPopup);
		}

		internal void ShowDoubleZeroRetire(PopupManager manager)
		{
			// Flag true, unlike ShowZeroDecimalRetire, which uses false.
			this.RetireConfPopup = PopupManager.InstantiatePopup<PopupBattleRetireConf>("00", manager, true);
			this.RetireConfPopup.Open(this.OnYes, this.OnNo, this.OnClose);
			PopupManager.openPopups.Add(this.RetireConfPopup);
		}

		internal void ShowFilterCardRetire(PopupManager manager)
		{
			this.RetireConfPopup = PopupManager.InstantiatePopup<PopupBattleRetireConf>("menu_prebox_btn_filter_card", manager, true);
			this.RetireConfPopup.Open(this.OnYes, this.OnNo, this.OnClose);
			PopupManager.openPopups.Add(this.RetireConfPopup);
		}

		internal void ShowDefRetire(PopupManager manager)
		{
			this.RetireConfPopup = PopupManager.InstantiatePopup<PopupBattleRetireConf>("def", manager, true);
			this.RetireConfPopup.Open(this.OnYes, this.OnNo, this.OnClose);
			PopupManager.openPopups.Add(this.RetireConfPopup);
		}

		internal void ShowRetireConf(PopupManager manager)
		{
			// Key equals the type name PopupBattleRetireConf.
			this.RetireConfPopup = PopupManager.InstantiatePopup<PopupBattleRetireConf>("PopupBattleRetireConf", manager, false);
			this.RetireConfPopup.Open(this.OnYes, this.OnNo, this.OnClose);
			PopupManager.openPopups.Add(this.RetireConfPopup);
		}

		internal void ShowMultiRetire(PopupManager manager)
		{
			this.RetireConfPopup = PopupManager.InstantiatePopup<PopupBattleRetireConf>("multi", manager, true);
			this.RetireConfPopup.Open(this.OnYes, this.OnNo, this.OnClose);
			PopupManager.openPopups.Add(this.RetireConfPopup);
		}

		internal void ShowScenarioRetire(PopupManager manager)
		{
			// Flag true; in this class the flag is true for the formatted, "00", filter-card, def,
			// multi and scenario keys.
			this.RetireConfPopup = PopupManager.InstantiatePopup<PopupBattleRetireConf>("start_scenario_id", manager, true);
			this.RetireConfPopup.Open(this.OnYes, this.OnNo, this.OnClose);
			PopupManager.openPopups.Add(this.RetireConfPopup);
		}

		internal void ShowBonusRetire(PopupManager manager)
		{
			// Last retire variant; the flag is false and the steps are the same as the rest.
			this.RetireConfPopup = PopupManager.InstantiatePopup<PopupBattleRetireConf>("personal_bonus_value", manager, false);
			this.RetireConfPopup.Open(this.OnYes, this.OnNo, this.OnClose);
			PopupManager.openPopups.Add(this.RetireConfPopup);
		}
	}

	private sealed partial class BattleContinueContext
	{
		/// <summary>
		/// Latest continue popup opened by this instance; earlier ones remain only in openPopups.
		/// </summary>
		internal PopupBattleContinue ContinuePopup;
		/// <summary>
		/// First callback given to Open.
		/// </summary>
		internal System.Action OnConfirm;
		/// <summary>
		/// Second callback given to Open.
		/// </summary>
		internal System.Action OnCancel;
		/// <summary>
		/// Third callback given to Open; the three are forwarded in this order by every method
		/// below.
		/// </summary>
		internal System.Action OnClose;

		internal void ShowGachaContinue(PopupManager manager)
		{
			// The trailing slash is part of the key.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("gacha/", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowColorContinue(PopupManager manager)
		{
			// A color-style string serves as the key and is passed as plain text without parsing.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("#ffe5bfff", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowCharaFilterContinue(PopupManager manager)
		{
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("PopupCharaFilter", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowContinue(PopupManager manager)
		{
			// Key equals the type name PopupBattleContinue.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("PopupBattleContinue", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowCharaSprContinue(PopupManager manager)
		{
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("chara_spr", manager, true);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowTermsContinue(PopupManager manager)
		{
			// Non-ASCII key with the flag true, passed verbatim.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("利用規約・プライバシーポリシー", manager, true);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowBackDataContinue(PopupManager manager)
		{
			// "back_data" here and "backData" in ShowBackDataAltContinue are different keys, and
			// they also differ in flag: true here, false there.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("back_data", manager, true);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowOutTimeContinue(PopupManager manager)
		{
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("out_time", manager, true);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowBackDataAltContinue(PopupManager manager)
		{
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("backData", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowMissionContinue(PopupManager manager)
		{
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("battlemenu_ereainfo_mission", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowTripleZeroContinue(PopupManager manager)
		{
			// "000" is a separate key from "00" and "0.00" in the retire holder, since all keys
			// compare as text.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("000", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowKamonContinue(PopupManager manager)
		{
			// The {0} placeholder is sent unfilled, because no formatting is done before the call.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("kamon_blur_{0}", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowStandContinue(PopupManager manager)
		{
			// The key ends in an underscore and carries no suffix here.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("card_stand/ca_stand_mini_", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowChapterListContinue(PopupManager manager)
		{
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("chapter_list_image", manager, true);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowCardNoContinue(PopupManager manager)
		{
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("card_no", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowDashContinue(PopupManager manager)
		{
			// A single dash is the whole key.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("-", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowNumberContinue(PopupManager manager)
		{
			// The numeric format pattern is passed as a literal key; no number is formatted.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("{0:#,0}", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowOnContinue(PopupManager manager)
		{
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("on", manager, true);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowBillingContinue(PopupManager manager)
		{
			// The trailing colon and space belong to the key.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>("billingNotSupportedEvent: ", manager, true);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}

		internal void ShowInstanceContinue(PopupManager manager)
		{
			// The leading space is part of the key, so "instance" without it is a different key.
			this.ContinuePopup = PopupManager.InstantiatePopup<PopupBattleContinue>(" instance", manager, false);
			this.ContinuePopup.Open(this.OnConfirm, this.OnCancel, this.OnClose);
			PopupManager.openPopups.Add(this.ContinuePopup);
		}
	}
}
