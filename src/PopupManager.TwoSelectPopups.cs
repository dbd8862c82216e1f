/*
 * Builds two-choice selection popups and turns their index results into yes/no callbacks. Each
 * Create or Show method instantiates a PopupMultiSelect through InstantiatePopup with a string
 * argument, the manager and a bool flag. It then opens the popup with the stored Title, Message
 * and index callback, and adds it to openPopups. PopupBuilder also passes an option array built
 * from FirstOption and SecondOption; MultiSelectContext opens without labels. The Invoke methods
 * have the (int, Action) shape of those index callbacks and forward to the bool callback, so the
 * fields must be set before any Create, Show or Invoke call.
 */
using System;
using UnityEngine;

/// <summary>
/// ポップアップ管理クラス.
/// - アクティブポップアップリストに追加
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager> {
	private sealed partial class PopupBuilder
	{
		/// <summary>
		/// Holds only the most recently created popup; every Create method overwrites it, while
		/// each created popup also stays in openPopups.
		/// </summary>
		internal PopupMultiSelect MultiSelectPopup;
		internal string Title;
		internal string Message;
		/// <summary>
		/// Where this label lands in the option array differs per Create method: usually slot 1,
		/// but slot 0 in the gold, event name, PopupMultiSelect and "0000" variants.
		/// </summary>
		internal string FirstOption;
		/// <summary>
		/// Usually placed in slot 0, ahead of FirstOption; the gold, event name, PopupMultiSelect
		/// and "0000" variants put it in slot 1.
		/// </summary>
		internal string SecondOption;
		/// <summary>
		/// Handed to Open as the popup's index callback; every Invoke method below has this same
		/// (int, Action) shape, so any of them fits here.
		/// </summary>
		internal System.Action<int, System.Action> SelectionHandler;
		/// <summary>
		/// May be null; each Invoke method then returns without calling it, so the continuation
		/// passed to that method is not run either.
		/// </summary>
		internal System.Action<bool, System.Action> ToggleHandler;

		/// <summary>
		/// Opens with a five-slot option array whose last three slots stay null.
		/// </summary>
		internal void CreateAmountSelectPopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("億", manager, false);
			// Gives { SecondOption, FirstOption, null, null, null } once slot 0 is filled on the
			// next line; with FirstOption "A" and SecondOption "B" that is { "B", "A", null, null,
			// null }.
			string[] options = new string[] { null, FirstOption, null, null, null };
			options[0] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			// Added only after Open returns, so if Open throws, the popup is assigned to
			// MultiSelectPopup but never reaches openPopups.
			openPopups.Add(MultiSelectPopup);
		}
		/// <summary>
		/// Maps index 1 to true and every other value, including 0, negative or out-of-range
		/// indexes, to false, then hands the continuation on unchanged.
		/// </summary>
		internal void InvokeAcceptIfOne(int index, System.Action next)
		{
			// With no handler, nothing runs, including next.
			if (ToggleHandler != null)
				ToggleHandler(index == 1, next);
		}
		internal void CreateGoldSelectPopup(PopupManager manager)
		{
			// Unlike the amount variant, the bool argument here is true and FirstOption leads.
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("gold", manager, true);
			// Gives { FirstOption, SecondOption, null, null } after the next line, four slots in
			// first-second order.
			string[] options = new string[] { FirstOption, null, null, null };
			options[1] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		internal void CreateMstUnitSkillPopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("mst_unit_skill", manager, true);
			// Exactly two slots, filled in reverse: slot 0 is SecondOption, slot 1 is FirstOption,
			// so nothing is left null.
			string[] options = new string[2];
			options[1] = FirstOption;
			options[0] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		internal void CreateRaidBossNamePopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("raid_boss_name", manager, false);
			// Eight slots with only the first two filled, SecondOption then FirstOption; slots 2
			// to 7 stay null.
			string[] options = new string[8];
			options[1] = FirstOption;
			options[0] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		/// <summary>
		/// Maps index 0 to true and anything else to false, the reverse of the index-1 variants;
		/// index 1 gives ToggleHandler(false, next).
		/// </summary>
		internal void InvokeConfirmIfZero(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 0, next);
		}
		internal void InvokeAcceptForSelectedOne(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 1, next);
		}
		internal void CreateArmySelectPopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("select_army_id", manager, false);
			// Six slots: after the next line, SecondOption, FirstOption and four nulls.
			string[] options = new string[] { null, FirstOption, null, null, null, null };
			options[0] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		internal void InvokeDeclineIfZero(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 0, next);
		}
		internal void CreateNewFlagPopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("new_flg", manager, false);
			// Same eight-slot, second-then-first layout as the raid boss name variant.
			string[] options = new string[8];
			options[1] = FirstOption;
			options[0] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		internal void InvokeDeclineForSelectedZero(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 0, next);
		}
		internal void InvokeDeclineForEventZero(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 0, next);
		}
		internal void InvokeAcceptForEventOne(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 1, next);
		}
		internal void CreateEventNamePopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("event_name", manager, true);
			// Built inline with FirstOption first, SecondOption second, and six trailing nulls for
			// eight slots.
			MultiSelectPopup.Open(Title, Message, SelectionHandler, new string[] { FirstOption, SecondOption, null, null, null, null, null, null });
			openPopups.Add(MultiSelectPopup);
		}
		internal void CreateMultiSelectPopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("PopupMultiSelect", manager, true);
			// The only PopupBuilder array with no null slots: two entries in first-second order.
			MultiSelectPopup.Open(Title, Message, SelectionHandler, new string[] { FirstOption, SecondOption });
			openPopups.Add(MultiSelectPopup);
		}
		internal void InvokeAcceptForMultiOne(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 1, next);
		}
		internal void InvokeAcceptForCorrelationOne(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 1, next);
		}
		internal void CreateBattleContinuePopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("battle_continue_message", manager, false);
			// Same two-slot reversed layout as the mst_unit_skill variant, but with the bool
			// argument false.
			string[] options = new string[2];
			options[1] = FirstOption;
			options[0] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		internal void InvokeDeclineForBattleZero(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 0, next);
		}
		internal void InvokeDeclineForBattleAltZero(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 0, next);
		}
		internal void CreateCountFractionPopup(PopupManager manager)
		{
			// The braces in this string are passed as written; nothing here formats them.
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("({0}/{1})", manager, false);
			string[] options = new string[2];
			options[1] = FirstOption;
			options[0] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		internal void InvokeDeclineForFractionZero(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 0, next);
		}
		internal void CreateAnnihilationTypePopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("annihilationType", manager, true);
			// Four slots: after the next line, SecondOption, FirstOption and two nulls.
			string[] options = new string[] { null, FirstOption, null, null };
			options[0] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		internal void InvokeAcceptForAnnihilationOne(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 1, next);
		}
		internal void InvokeAcceptForAnnihilationAlt(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 1, next);
		}
		internal void InvokeDeclineForAnnihilationZero(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 0, next);
		}
		internal void InvokeAcceptForAnnihilationThird(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 1, next);
		}
		internal void CreateEventRaidBossPopup(PopupManager manager)
		{
			// Same two-slot reversed layout as the battle continue variant, with the bool argument
			// true.
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("eventRaid/bossGenerator", manager, true);
			string[] options = new string[2];
			options[1] = FirstOption;
			options[0] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		internal void CreateRaidSprPopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("raid_spr", manager, true);
			// Seven slots, of which only 0 and 1 are filled, SecondOption then FirstOption.
			string[] options = new string[7];
			options[1] = FirstOption;
			options[0] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		internal void InvokeAcceptForRaidSpr(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 1, next);
		}
		internal void InvokeDeclineForRaidSpr(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 0, next);
		}
		internal void InvokeAcceptForRaidSprAlt(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 1, next);
		}
		internal void InvokeDeclineForRaidSprAlt(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 0, next);
		}
		internal void CreateUserInfoPopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("userInfo", manager, true);
			// Six slots like the army variant, but opened with the bool argument true.
			string[] options = new string[] { null, FirstOption, null, null, null, null };
			options[0] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		internal void CreateZeroCodePopup(PopupManager manager)
		{
			MultiSelectPopup = InstantiatePopup<PopupMultiSelect>("0000", manager, false);
			string[] options = new string[2];
			// Order is first-second here, unlike most two-slot variants; with "A" and "B" the
			// array is { "A", "B" }.
			options[0] = FirstOption;
			options[1] = SecondOption;
			MultiSelectPopup.Open(Title, Message, SelectionHandler, options);
			openPopups.Add(MultiSelectPopup);
		}
		/// <summary>
		/// Index 1 maps to true; here that is the slot holding SecondOption, given the array built
		/// above.
		/// </summary>
		internal void InvokeAcceptForZeroCode(int index, System.Action next)
		{
			if (ToggleHandler != null)
				ToggleHandler(index == 1, next);
		}
	}

	private sealed partial class MultiSelectContext
	{
		/// <summary>
		/// Receives the bool from the Invoke methods; may be null, in which case those methods do
		/// nothing and do not run their continuation.
		/// </summary>
		internal System.Action<bool, System.Action> ChoiceCallback;
		/// <summary>
		/// Overwritten by every Show method; earlier popups are reachable only through openPopups.
		/// </summary>
		internal PopupMultiSelect Popup;
		internal string Title;
		internal string Message;
		/// <summary>
		/// Handed to Open or OpenYesNo as the index callback; the Invoke methods of this class
		/// share its (int, Action) shape.
		/// </summary>
		internal System.Action<int, System.Action> ResultCallback;

		internal void ShowUserIdEntryPopup(PopupManager manager)
		{
			// Opens without an option array, so this class supplies no labels, only title, message
			// and callback.
			Popup = InstantiatePopup<PopupMultiSelect>("userID", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void ShowUserIdConfirmPopup(PopupManager manager)
		{
			// Same string argument as the entry variant; only the bool flag differs, false here
			// instead of true.
			Popup = InstantiatePopup<PopupMultiSelect>("userID", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		/// <summary>
		/// Index 1 gives ChoiceCallback(true, next); any other index gives false.
		/// </summary>
		internal void InvokeAcceptForUserId(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 1, next);
		}
		internal void ShowMstEventIdPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("mst_event_id", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		/// <summary>
		/// Index 0 gives true; index 1 or any other value gives false.
		/// </summary>
		internal void InvokeDeclineForEventIdPopup(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 0, next);
		}
		internal void InvokeDeclineForEventIdAlt(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 0, next);
		}
		internal void InvokeDeclineForCorrelation(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 0, next);
		}
		internal void ShowClosingBracketPopup(PopupManager manager)
		{
			// The string argument is a lone bracket character, passed to InstantiatePopup as
			// written.
			Popup = InstantiatePopup<PopupMultiSelect>("]", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		/// <summary>
		/// Index 1 maps to true, while the two Decline variants below map index 0 to true.
		/// </summary>
		internal void InvokeAcceptForBracket(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 1, next);
		}
		internal void InvokeDeclineForBracket(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 0, next);
		}
		internal void InvokeDeclineForBracketAlt(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 0, next);
		}
		internal void ShowCorrelationTitlePopup(PopupManager manager)
		{
			// Opened with the bool flag false; the accept mapping below treats index 1 as true.
			Popup = InstantiatePopup<PopupMultiSelect>("correlation_title", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void InvokeAcceptForCorrelationTitle(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 1, next);
		}
		internal void ShowInfoTypePopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("info_type", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void ShowMstAreaPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("mst_area", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void ShowUnionGachaListPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("unionGachaList", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void ShowResultMissionPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("result_mission_info", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void ShowZeroYesNoPopup(PopupManager manager)
		{
			// Uses OpenYesNo rather than Open, with the same title, message and callback
			// arguments.
			Popup = InstantiatePopup<PopupMultiSelect>("0000", manager, true);
			Popup.OpenYesNo(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		/// <summary>
		/// Index 1 maps to true.
		/// </summary>
		internal void InvokeAcceptForZeroYesNo(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 1, next);
		}
		internal void ShowSuccessPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("Success", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void ShowStoneBreakdownPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("shop_stone_breakdown_popup_title", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void ShowBattleLoseMessagePopup(PopupManager manager)
		{
			// Opened with the bool flag false and the plain Open overload.
			Popup = InstantiatePopup<PopupMultiSelect>("battle_lose_message1", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void InvokeAcceptForBattleLose(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 1, next);
		}
		internal void ShowEnemyDataPopup(PopupManager manager)
		{
			// Like the "0000" variant, opens through OpenYesNo, but with the bool flag false.
			Popup = InstantiatePopup<PopupMultiSelect>("enemyDataList", manager, false);
			Popup.OpenYesNo(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		/// <summary>
		/// Index 1 maps to true; other indexes give false.
		/// </summary>
		internal void InvokeAcceptForEnemyData(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 1, next);
		}
		internal void ShowPassHashPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("passHash", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void ShowFilesDirPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("getFilesDir", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		/// <summary>
		/// Despite the Accept name, index 0 maps to true here, matching the Decline variants; index
		/// 1 gives false.
		/// </summary>
		internal void InvokeAcceptForFilesDir(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 0, next);
		}
		/// <summary>
		/// Index 1 maps to true; the other three FilesDir mappings treat index 0 as true.
		/// </summary>
		internal void InvokeAcceptForFilesDirAlt(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 1, next);
		}
		internal void InvokeDeclineForFilesDir(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 0, next);
		}
		internal void InvokeDeclineForFilesDirAlt(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 0, next);
		}
		internal void ShowDeviceCodePopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("deviceCode", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void ShowAllPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("All", manager, false);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void ShowMbPopup(PopupManager manager)
		{
			// The string argument starts with a space and is passed as written.
			Popup = InstantiatePopup<PopupMultiSelect>(" MB", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		/// <summary>
		/// Index 1 maps to true; the two Decline variants below map index 0 to true.
		/// </summary>
		internal void InvokeAcceptForMb(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 1, next);
		}
		internal void InvokeDeclineForMb(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 0, next);
		}
		internal void InvokeDeclineForMbAlt(int index, System.Action next)
		{
			if (ChoiceCallback != null)
				ChoiceCallback(index == 0, next);
		}
		internal void ShowAfLevelPopup(PopupManager manager)
		{
			Popup = InstantiatePopup<PopupMultiSelect>("af_level", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
		internal void ShowDownloadFileListPopup(PopupManager manager)
		{
			// The string argument contains a slash and is passed whole to InstantiatePopup; the
			// popup is added to openPopups like the rest.
			Popup = InstantiatePopup<PopupMultiSelect>("download/fileList", manager, true);
			Popup.Open(Title, Message, ResultCallback);
			openPopups.Add(Popup);
		}
	}
}
