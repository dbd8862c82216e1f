/*
 * Maps small integer codes, enum values, weekdays and dates to fixed string keys or catalog text,
 * and starts a few popup, request and scene-change sequences. Most methods are independent
 * switches that fall back to an empty string, a warning log or a fixed default. The mission
 * formatters look up a QuestMission record and put the mission's two parameter names into its
 * detail text. Popup methods keep the mode, callback and retry routine in a PopupCallbackFlow;
 * when its handler runs, it closes the popup and then sends a mode-specific API request whose
 * reply ResponseRelay passes back together with the mode code. Fade methods store a payload in a
 * SceneLoader under a mode-specific key and give one of its load methods to ScreenManager.FadeOut.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stateless static helpers. The nested private classes exist only to carry values into delegates
/// that run later.
/// </summary>
public class TextKeyResolver
{
	/// <summary>
	/// Casts the int to ColorIndex and returns one of four keys. Any other value, including ints
	/// outside the enum, logs a warning, leaves the switch and returns string.Empty. Listing the
	/// default label first does not change matching, because C# tests every case label whatever its
	/// position.
	/// </summary>
	public static string GetSettingKey(int colorCode)
	{
		string empty = string.Empty;
		switch ((AppStrings.ColorIndex)colorCode)
		{
		default:
			Debug.LogWarning("0000");
			break;
		case AppStrings.ColorIndex.GRAY:
			return "spd_max";
		case AppStrings.ColorIndex.RED:
			return "return_title";
		case AppStrings.ColorIndex.BLUE:
			return "max_story_count";
		case AppStrings.ColorIndex.GREEN:
			return "chara_form";
		}
		return empty;
	}

	/// <summary>
	/// Returns string.Empty when no QuestMission has this requirement id. Otherwise both Replace
	/// calls act on every occurrence, in order: a detail of "a banner_image b masterVersion" with
	/// Param1Name "X" and Param2Name "Y" becomes "a X b Y". The second Replace runs on the output
	/// of the first, so a Param1Name that contains the second token is also replaced.
	/// </summary>
	public static string FormatBannerMessage(MissionMaster mission)
	{
		string result = string.Empty;
		// The requirement id is looked up through its string form. A missing record gives null and
		// is handled below, but a null mission throws here.
		QuestMission record = MasterDataTable<QuestMission>.GetRecord(mission.RequirementId.ToString());
		if (record != null)
		{
			result = record.Detail.Replace("banner_image", mission.Param1Name);
			result = result.Replace("masterVersion", mission.Param2Name);
		}
		return result;
	}

	/// <summary>
	/// Indexes 1 to 5 have their own keys. Every other int, including 0 and negatives, returns
	/// "yellow" instead of an empty string.
	/// </summary>
	public static string GetFieldKeyByIndex(int index)
	{
		string empty = string.Empty;
		switch (index)
		{
		case 1:
			return "com_symbol_{0}";
		case 2:
			return "purchaseToken";
		case 3:
			return "ageType";
		case 4:
			return "end";
		case 5:
			return "card_frame_name/ca_name_0100101";
		default:
			return "yellow";
		}
	}

	/// <summary>
	/// Follows the same pattern as GetSettingKey. GRAY gives "white", and unknown codes log a
	/// warning and return string.Empty.
	/// </summary>
	public static string GetColorNameByCode(int colorCode)
	{
		string empty = string.Empty;
		switch ((AppStrings.ColorIndex)colorCode)
		{
		default:
			Debug.LogWarning("NO Element");
			break;
		case AppStrings.ColorIndex.GRAY:
			return "white";
		case AppStrings.ColorIndex.RED:
			return "red";
		case AppStrings.ColorIndex.BLUE:
			return "blue";
		case AppStrings.ColorIndex.GREEN:
			return "green";
		}
		return empty;
	}

	/// <summary>
	/// Uses the same 1 to 5 order as GetRarityLabel but in lower case, so 4 gives "sr" here and
	/// "SR" there. Out-of-range indexes give string.Empty here, while GetRarityLabel returns "B".
	/// </summary>
	public static string GetRarityShortCode(int index)
	{
		string empty = string.Empty;
		switch (index)
		{
		case 1:
			return "n";
		case 2:
			return "s";
		case 3:
			return "r";
		case 4:
			return "sr";
		case 5:
			return "ur";
		default:
			return empty;
		}
	}

	/// <summary>
	/// NotFollowAndFollower and any state not listed both produce string.Empty, so callers cannot
	/// tell them apart from the result.
	/// </summary>
	public static string GetRelationIdField(AppStrings.FollowState followState)
	{
		switch (followState)
		{
		case AppStrings.FollowState.NotFollowAndFollower:
			return string.Empty;
		case AppStrings.FollowState.Follow:
			return "userID";
		case AppStrings.FollowState.Follower:
			return "name";
		case AppStrings.FollowState.MutalFollow:
			return "id";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Picks a TutorialText catalog key for each day. The default branch is reached only when an
	/// int outside 0 to 6 has been cast to DayOfWeek.
	/// </summary>
	public static string GetLocalizedDayTutorialText(DayOfWeek dayOfWeek)
	{
		string empty = string.Empty;
		switch (dayOfWeek)
		{
		case DayOfWeek.Monday:
			empty = "card_eye_pos";
			break;
		case DayOfWeek.Tuesday:
			empty = "coop_item_receive_notachieve";
			break;
		case DayOfWeek.Wednesday:
			empty = "mstCardID";
			break;
		case DayOfWeek.Thursday:
			empty = "menu_prebox_btn_tab_list";
			break;
		case DayOfWeek.Friday:
			empty = "chara_message";
			break;
		case DayOfWeek.Saturday:
			empty = "slideD";
			break;
		case DayOfWeek.Sunday:
			empty = "lotsID";
			break;
		default:
			empty = string.Empty;
			break;
		}
		// The caller gets the catalog's text for the key, not the key itself.
		return TextCatalog.GetText(TextCategory.TutorialText, empty, string.Empty);
	}

	/// <summary>
	/// Same state mapping as GetRelationIdField, but it returns option keys.
	/// </summary>
	public static string GetRelationOptionKey(AppStrings.FollowState followState)
	{
		switch (followState)
		{
		case AppStrings.FollowState.NotFollowAndFollower:
			return string.Empty;
		case AppStrings.FollowState.Follow:
			return "option_gameoption_button_fast";
		case AppStrings.FollowState.Follower:
			return "00";
		case AppStrings.FollowState.MutalFollow:
			return "Title";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Uses the same three keys that GetDisplayLabelKey builds from the codes 1, 2 and 3.
	/// </summary>
	public static string GetRelationDisplayKey(AppStrings.FollowState followState)
	{
		switch (followState)
		{
		case AppStrings.FollowState.NotFollowAndFollower:
			return string.Empty;
		case AppStrings.FollowState.Follow:
			return "com_display_follow";
		case AppStrings.FollowState.Follower:
			return "com_display_followers";
		case AppStrings.FollowState.MutalFollow:
			return "com_display_friend";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Only the day of the month is used and it is not zero-padded: day 7 gives
	/// "filterList7-option_gameoption_section_notice_operation". Dates that share a day of the
	/// month in different months produce the same key.
	/// </summary>
	public static string BuildDateFilterKey(DateTime date)
	{
		return "filterList" + date.Day + "-" + "option_gameoption_section_notice_operation";
	}

	/// <summary>
	/// Index 1 to 5 gives N, S, R, SR or UR. Any other index gives "B".
	/// </summary>
	public static string GetRarityLabel(int index)
	{
		string empty = string.Empty;
		switch (index)
		{
		case 1:
			return "N";
		case 2:
			return "S";
		case 3:
			return "R";
		case 4:
			return "SR";
		case 5:
			return "UR";
		default:
			return "B";
		}
	}

	/// <summary>
	/// Same structure as the other ColorIndex switches: four keys, and a warning plus string.Empty
	/// for anything else.
	/// </summary>
	public static string GetColorValueKey(int colorCode)
	{
		string empty = string.Empty;
		switch ((AppStrings.ColorIndex)colorCode)
		{
		default:
			Debug.LogWarning("enemy_image");
			break;
		case AppStrings.ColorIndex.GRAY:
			return "friendUserID";
		case AppStrings.ColorIndex.RED:
			return "cai_icon_key_lock";
		case AppStrings.ColorIndex.BLUE:
			return "https://appreview-cdn.example";
		case AppStrings.ColorIndex.GREEN:
			return "atk";
		}
		return empty;
	}

	/// <summary>
	/// Same day switch as GetLocalizedDayTutorialText, but the keys are read from the Menu
	/// category.
	/// </summary>
	public static string GetLocalizedWeekdayText(DayOfWeek dayOfWeek)
	{
		string empty = string.Empty;
		switch (dayOfWeek)
		{
		case DayOfWeek.Monday:
			empty = "common_week_monday";
			break;
		case DayOfWeek.Tuesday:
			empty = "common_week_tuesday";
			break;
		case DayOfWeek.Wednesday:
			empty = "common_week_wednesday";
			break;
		case DayOfWeek.Thursday:
			empty = "common_week_thursday";
			break;
		case DayOfWeek.Friday:
			empty = "common_week_friday";
			break;
		case DayOfWeek.Saturday:
			empty = "common_week_saturday";
			break;
		case DayOfWeek.Sunday:
			empty = "common_week_sunday";
			break;
		default:
			empty = string.Empty;
			break;
		}
		return TextCatalog.GetText(TextCategory.Menu, empty, string.Empty);
	}

	/// <summary>
	/// string.Format inserts text2 only where the format has a {0}. "in_review_status" has none, so
	/// index 2 still returns "in_review_status", and so does every other index.
	/// </summary>
	public static string FormatStatusMessage(int index)
	{
		string text = "in_review_status";
		string text2 = "cardSelectBase";
		switch (index)
		{
		case 2:
			text2 = "billingNotSupportedEvent: ";
			break;
		case 0:
			text2 = "Total Unused Res-Mem:";
			break;
		case 1:
			text2 = "battlemenu_helpselect_plus";
			break;
		}
		return string.Format(text, text2);
	}

	/// <summary>
	/// A new SceneLoader carries the payload to the scene load. For a mode outside Normal, PvP and
	/// Coop the key stays string.Empty, and the payload is still stored under it.
	/// </summary>
	public static void FadeOutToSceneWithData(uint modeCode, object payload)
	{
		SceneLoader loader = new SceneLoader();
		string empty = string.Empty;
		switch ((AppStrings.BattleMode)modeCode)
		{
		case AppStrings.BattleMode.Normal:
			empty = "ElnotecToitu.acb";
			break;
		case AppStrings.BattleMode.PvP:
			empty = "/";
			break;
		case AppStrings.BattleMode.Coop:
			empty = ".unity3d";
			break;
		}
		// Each call gets a new, empty dictionary, so the single Add cannot hit a duplicate key.
		loader.SceneData = new Dictionary<string, object>();
		loader.SceneData.Add(empty, payload);
		// The delegate is bound to this loader instance, so the Boot scene loads with this
		// SceneData whenever FadeOut invokes the callback, not at this line.
		ScreenManager.FadeOut(new Action(loader.LoadBootScene));
	}

	/// <summary>
	/// Four keys for the known colors. Any other code logs a warning and returns string.Empty.
	/// </summary>
	public static string GetPanelKeyByColor(int colorCode)
	{
		string empty = string.Empty;
		switch ((AppStrings.ColorIndex)colorCode)
		{
		default:
			Debug.LogWarning("lock_flg");
			break;
		case AppStrings.ColorIndex.GRAY:
			return "eventstory_error_event_get";
		case AppStrings.ColorIndex.RED:
			return "end_flag";
		case AppStrings.ColorIndex.BLUE:
			return "raid_boss_name";
		case AppStrings.ColorIndex.GREEN:
			return "ArmySelect";
		}
		return empty;
	}

	/// <summary>
	/// Indexes 1 to 5 map to field keys, and everything else returns string.Empty. The mission and
	/// present lookups start at 0 instead.
	/// </summary>
	public static string GetCharaFieldKey(int index)
	{
		string empty = string.Empty;
		switch (index)
		{
		case 1:
			return "charaID";
		case 2:
			return "new_flg";
		case 3:
			return "Directory not Exists[";
		case 4:
			return "user_nickname";
		case 5:
			return "name";
		default:
			return empty;
		}
	}

	/// <summary>
	/// Delegates to GetLocalizedWeekdayText, so the result is Menu catalog text.
	/// </summary>
	public static string ResolveWeekdayText(DayOfWeek dayOfWeek)
	{
		return GetLocalizedWeekdayText(dayOfWeek);
	}

	/// <summary>
	/// Same lookup and two-step Replace as FormatBannerMessage, but with different placeholder
	/// tokens.
	/// </summary>
	public static string FormatStartTimeMessage(MissionMaster mission)
	{
		string result = string.Empty;
		QuestMission record = MasterDataTable<QuestMission>.GetRecord(mission.RequirementId.ToString());
		if (record != null)
		{
			result = record.Detail.Replace("start_time", mission.Param1Name);
			result = result.Replace("downloadList", mission.Param2Name);
		}
		return result;
	}

	/// <summary>
	/// Casts the int to RankTier. Values that are not one of the four tiers return string.Empty and
	/// log nothing.
	/// </summary>
	public static string GetTierLabelKey(int tier)
	{
		string empty = string.Empty;
		switch ((AppStrings.RankTier)tier)
		{
		case AppStrings.RankTier.BRONZE:
			return "Server_";
		case AppStrings.RankTier.SILVER:
			return "friend_follower_limit";
		case AppStrings.RankTier.GOLD:
			return "def";
		case AppStrings.RankTier.GOLDSP:
			return "購入確認";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// The flow object keeps the mode, callback and retry routine for the popup's handler. When the
	/// handler runs it calls the supplied close action first and only then calls
	/// RequestBattleComeback, so showing the popup alone sends nothing. The title and message come
	/// from the Menu catalog, with a literal as the third argument.
	/// </summary>
	public static void ShowResumeBattlePopup(uint modeCode, Action<uint, object> onResponse, Func<IEnumerator> retryRoutine)
	{
		PopupCallbackFlow flow = new PopupCallbackFlow();
		flow.ModeCode = modeCode;
		flow.OnResponse = onResponse;
		flow.RetryRoutine = retryRoutine;
		PopupManager.ShowMessage(TextCatalog.GetText(TextCategory.Menu, TextKeys.PopupTitle, "- バトル再開"), TextCatalog.GetText(TextCategory.Menu, TextKeys.PopupMessage, "- バトルの中断データがあります。\nバトルを再開します。"), new Action<Action>(flow.ThenRequestBattleComebackAfterDismiss), null);
	}

	/// <summary>
	/// Follow returns a {0} pattern for the caller to fill. MutalFollow returns the four-character
	/// text "null", not a null reference.
	/// </summary>
	public static string GetRelationIconFormat(AppStrings.FollowState followState)
	{
		switch (followState)
		{
		case AppStrings.FollowState.NotFollowAndFollower:
			return string.Empty;
		case AppStrings.FollowState.Follow:
			return "kamon_{0}";
		case AppStrings.FollowState.Follower:
			return "weapon_id";
		case AppStrings.FollowState.MutalFollow:
			return "null";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Indexes 0 to 4 have keys, and any other index returns string.Empty.
	/// </summary>
	public static string GetMissionFieldKey(int index)
	{
		string empty = string.Empty;
		switch (index)
		{
		case 0:
			return "load_scene";
		case 1:
			return "mission_name";
		case 2:
			return "× ";
		case 3:
			return "getFilesDir";
		case 4:
			return "coop_point_24";
		default:
			return empty;
		}
	}

	/// <summary>
	/// Same lookup and two-step Replace as the other mission formatters, with the tokens
	/// "card_rare" and "mst_union_id".
	/// </summary>
	public static string FormatCardRareText(MissionMaster mission)
	{
		string result = string.Empty;
		QuestMission record = MasterDataTable<QuestMission>.GetRecord(mission.RequirementId.ToString());
		if (record != null)
		{
			result = record.Detail.Replace("card_rare", mission.Param1Name);
			result = result.Replace("mst_union_id", mission.Param2Name);
		}
		return result;
	}

	/// <summary>
	/// Gives the lower-case tier name, or string.Empty for values outside the four tiers.
	/// </summary>
	public static string GetTierSlug(int tier)
	{
		string empty = string.Empty;
		switch ((AppStrings.RankTier)tier)
		{
		case AppStrings.RankTier.BRONZE:
			return "bronze";
		case AppStrings.RankTier.SILVER:
			return "silver";
		case AppStrings.RankTier.GOLD:
			return "gold";
		case AppStrings.RankTier.GOLDSP:
			return "goldsp";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Same lookup and two-step Replace as the other mission formatters, with its own pair of
	/// tokens.
	/// </summary>
	public static string FormatSkinshipProcessText(MissionMaster mission)
	{
		string result = string.Empty;
		QuestMission record = MasterDataTable<QuestMission>.GetRecord(mission.RequirementId.ToString());
		if (record != null)
		{
			result = record.Detail.Replace("tutorial/skinshipProcess", mission.Param1Name);
			result = result.Replace("Mono Used:", mission.Param2Name);
		}
		return result;
	}

	/// <summary>
	/// The last three array slots stay null, and string.Concat writes null entries as nothing. The
	/// result is year, literal, month, literal, day, literal, with no zero padding, so month 3 and
	/// day 9 appear as "3" and "9".
	/// </summary>
	public static string BuildCorrelationDateKey(DateTime date)
	{
		object[] array = new object[9] { null, null, null, null, null, null, null, null, null };
		array[0] = date.Year;
		array[1] = "mst_chara_id";
		array[2] = date.Month;
		array[3] = "userCardParamData";
		array[4] = date.Day;
		array[5] = "correlation";
		return string.Concat(array);
	}

	/// <summary>
	/// Indexes 0 to 4 have keys, and every other index returns "user_follow".
	/// </summary>
	public static string GetFallbackKeyByIndex(int index)
	{
		string empty = string.Empty;
		switch (index)
		{
		case 0:
			return "chara_height";
		case 1:
			return "Network error.";
		case 2:
			return "followers";
		case 3:
			return "ukey : ";
		case 4:
			return "注意";
		default:
			return "user_follow";
		}
	}

	/// <summary>
	/// The relay remembers the callback and mode so the reply can be passed back with the mode
	/// code. The endpoint depends on the mode and stays string.Empty for an unknown one. The
	/// request sends the user id under "userID", uses Api.Request and passes true as the last
	/// argument.
	/// </summary>
	private static void RequestBattleComeback(uint modeCode, Action<uint, object> onResponse, Func<IEnumerator> retryRoutine)
	{
		ResponseRelay relay = new ResponseRelay();
		relay.OnResponse = onResponse;
		relay.ModeCode = modeCode;
		string empty = string.Empty;
		switch ((AppStrings.BattleMode)relay.ModeCode)
		{
		case AppStrings.BattleMode.Normal:
			empty = "battle/battleComeback";
			break;
		case AppStrings.BattleMode.PvP:
			empty = "pvp/battleComeback";
			break;
		case AppStrings.BattleMode.Coop:
			empty = "eventRaid/battleComeback";
			break;
		}
		Hashtable val = new Hashtable();
		val["userID"] = GameDataHub.UserId;
		Api.Request(empty, val, new Action<object>(relay.RelayResponse15), retryRoutine, true);
	}

	/// <summary>
	/// Same sequence as FadeOutToSceneWithData, but with other keys and the Title scene.
	/// </summary>
	public static void FadeOutWithBattlePayload(uint modeCode, object payload)
	{
		SceneLoader loader = new SceneLoader();
		string empty = string.Empty;
		switch ((AppStrings.BattleMode)modeCode)
		{
		case AppStrings.BattleMode.Normal:
			empty = "cad_base_type";
			break;
		case AppStrings.BattleMode.PvP:
			empty = "targetsData";
			break;
		case AppStrings.BattleMode.Coop:
			empty = "mst_item_id";
			break;
		}
		loader.SceneData = new Dictionary<string, object>();
		loader.SceneData.Add(empty, payload);
		ScreenManager.FadeOut(new Action(loader.LoadTitleScene));
	}

	/// <summary>
	/// Same lookup and two-step Replace as FormatBannerMessage, with frame-related tokens.
	/// </summary>
	public static string FormatFrameText(MissionMaster mission)
	{
		string result = string.Empty;
		QuestMission record = MasterDataTable<QuestMission>.GetRecord(mission.RequirementId.ToString());
		if (record != null)
		{
			result = record.Detail.Replace("com_chara_frame_dark", mission.Param1Name);
			result = result.Replace("menu_prebox_recieved_empty", mission.Param2Name);
		}
		return result;
	}

	/// <summary>
	/// Delegates to GetLocalizedDayTutorialText. ResolveDayTutorialLabel, ResolveDayMessage,
	/// ResolveDayLabel and ResolveDayTitle do the same.
	/// </summary>
	public static string ResolveDayTutorialText(DayOfWeek dayOfWeek)
	{
		return GetLocalizedDayTutorialText(dayOfWeek);
	}

	public static string ResolveWeekdayMenuText(DayOfWeek dayOfWeek)
	{
		return GetLocalizedWeekdayText(dayOfWeek);
	}

	/// <summary>
	/// The first token is the single letter "N", so Replace swaps every capital N in the detail
	/// text, inside words too, for Param1Name before the second token is replaced.
	/// </summary>
	public static string FormatReceivedButtonText(MissionMaster mission)
	{
		string result = string.Empty;
		QuestMission record = MasterDataTable<QuestMission>.GetRecord(mission.RequirementId.ToString());
		if (record != null)
		{
			result = record.Detail.Replace("N", mission.Param1Name);
			result = result.Replace("menu_prebox_btn_recieved", mission.Param2Name);
		}
		return result;
	}

	/// <summary>
	/// Same lookup and two-step Replace as FormatBannerMessage, with its own tokens.
	/// </summary>
	public static string FormatHeapText(MissionMaster mission)
	{
		string result = string.Empty;
		QuestMission record = MasterDataTable<QuestMission>.GetRecord(mission.RequirementId.ToString());
		if (record != null)
		{
			result = record.Detail.Replace("Mono Heap:", mission.Param1Name);
			result = result.Replace("no_helper_flg", mission.Param2Name);
		}
		return result;
	}

	/// <summary>
	/// Stores the payload under a mode-specific key and loads MainMenu once FadeOut invokes the
	/// callback.
	/// </summary>
	public static void FadeOutToStorySelect(uint modeCode, object payload)
	{
		SceneLoader loader = new SceneLoader();
		string text = string.Empty;
		switch ((AppStrings.BattleMode)modeCode)
		{
		case AppStrings.BattleMode.Normal:
			text = "story_menu_select_title";
			break;
		case AppStrings.BattleMode.PvP:
			text = "skillType";
			break;
		case AppStrings.BattleMode.Coop:
			text = "000";
			break;
		}
		loader.SceneData = new Dictionary<string, object>();
		loader.SceneData.Add(text, payload);
		ScreenManager.FadeOut(new Action(loader.ReturnToMainMenu));
	}

	/// <summary>
	/// Follows the pattern of RequestBattleComeback, but the user id goes under the "reward_type"
	/// key. The call uses Api.SendRequestNoRetry with false as the last argument, and the reply
	/// goes through RelayResponse25.
	/// </summary>
	private static void RequestReward(uint modeCode, Action<uint, object> onResponse, Func<IEnumerator> retryRoutine)
	{
		ResponseRelay relay = new ResponseRelay();
		relay.OnResponse = onResponse;
		relay.ModeCode = modeCode;
		string empty = string.Empty;
		switch ((AppStrings.BattleMode)relay.ModeCode)
		{
		case AppStrings.BattleMode.Normal:
			empty = "rewardMessage";
			break;
		case AppStrings.BattleMode.PvP:
			empty = "mst_enemy_id";
			break;
		case AppStrings.BattleMode.Coop:
			empty = "start_rank";
			break;
		}
		Hashtable val = new Hashtable();
		val["reward_type"] = GameDataHub.UserId;
		Api.SendRequestNoRetry(empty, val, new Action<object>(relay.RelayResponse25), retryRoutine, false);
	}

	/// <summary>
	/// Four tier keys. Any other value gives string.Empty.
	/// </summary>
	public static string GetRewardDataKey(int tier)
	{
		string empty = string.Empty;
		switch ((AppStrings.RankTier)tier)
		{
		case AppStrings.RankTier.BRONZE:
			return "rewardDataList";
		case AppStrings.RankTier.SILVER:
			return "evo_raid_spr";
		case AppStrings.RankTier.GOLD:
			return "eventstory_error_event_get";
		case AppStrings.RankTier.GOLDSP:
			return "back_menu";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Same flow as ShowResumeBattlePopup, but it uses ShowMessagePopup, reads both texts from
	/// TutorialText, and its handler ends in RequestReward.
	/// </summary>
	public static void ShowVersionPopup(uint modeCode, Action<uint, object> onResponse, Func<IEnumerator> retryRoutine)
	{
		PopupCallbackFlow flow = new PopupCallbackFlow();
		flow.ModeCode = modeCode;
		flow.OnResponse = onResponse;
		flow.RetryRoutine = retryRoutine;
		PopupManager.ShowMessagePopup(TextCatalog.GetText(TextCategory.TutorialText, TextKeys.PopupTitle, "appVersion"), TextCatalog.GetText(TextCategory.TutorialText, TextKeys.PopupMessage, "MenuCardStorySelect"), new Action<Action>(flow.ThenRequestRewardAfterClose), null);
	}

	/// <summary>
	/// Unlike the other FollowState switches, this returns data-list keys. NotFollowAndFollower and
	/// unknown states return string.Empty.
	/// </summary>
	public static string GetRelationDataKey(AppStrings.FollowState followState)
	{
		switch (followState)
		{
		case AppStrings.FollowState.NotFollowAndFollower:
			return string.Empty;
		case AppStrings.FollowState.Follow:
			return "dailyMissionDetailList";
		case AppStrings.FollowState.Follower:
			return "resultData";
		case AppStrings.FollowState.MutalFollow:
			return "EventStoryVoiceMenu";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Indexes 1 to 5 have keys, and every other index returns "voice_name".
	/// </summary>
	public static string GetShopFieldKey(int index)
	{
		string empty = string.Empty;
		switch (index)
		{
		case 1:
			return "mst_shop_id";
		case 2:
			return "- コンティニュー";
		case 3:
			return "presentType";
		case 4:
			return "Base Layer.10Ren_Result";
		case 5:
			return "mainChara";
		default:
			return "voice_name";
		}
	}

	/// <summary>
	/// Fills "com_display_{0}". Code 3 gives "com_display_friend", code 2 gives
	/// "com_display_followers", and code 1 or any other code keeps the initial "follow", giving
	/// "com_display_follow".
	/// </summary>
	public static string GetDisplayLabelKey(int code)
	{
		string text = "com_display_{0}";
		string text2 = "follow";
		switch (code)
		{
		case 3:
			text2 = "friend";
			break;
		case 1:
			text2 = "follow";
			break;
		case 2:
			text2 = "followers";
			break;
		}
		return string.Format(text, text2);
	}

	public static string ResolveDayTutorialLabel(DayOfWeek dayOfWeek)
	{
		return GetLocalizedDayTutorialText(dayOfWeek);
	}

	/// <summary>
	/// The title comes from the Menu category and the message from TutorialText. The handler closes
	/// the popup and then calls RequestReward.
	/// </summary>
	public static void ShowMessageWithFilter(uint modeCode, Action<uint, object> onResponse, Func<IEnumerator> retryRoutine)
	{
		PopupCallbackFlow flow = new PopupCallbackFlow();
		flow.ModeCode = modeCode;
		flow.OnResponse = onResponse;
		flow.RetryRoutine = retryRoutine;
		PopupManager.ShowMessage(TextCatalog.GetText(TextCategory.Menu, TextKeys.PopupTitle, "二"), TextCatalog.GetText(TextCategory.TutorialText, TextKeys.PopupMessage, "common_filter"), new Action<Action>(flow.ThenRequestReward), null);
	}

	/// <summary>
	/// The handler closes the popup and then calls RequestBattleComeback, the same path as
	/// ShowResumeBattlePopup.
	/// </summary>
	public static void ShowMaxLevelPopup(uint modeCode, Action<uint, object> onResponse, Func<IEnumerator> retryRoutine)
	{
		PopupCallbackFlow flow = new PopupCallbackFlow();
		flow.ModeCode = modeCode;
		flow.OnResponse = onResponse;
		flow.RetryRoutine = retryRoutine;
		PopupManager.ShowMessage(TextCatalog.GetText(TextCategory.TutorialText, TextKeys.PopupTitle, "evolution_raid_boss_image"), TextCatalog.GetText(TextCategory.Menu, TextKeys.PopupMessage, "maxLevel"), new Action<Action>(flow.ThenRequestBattleComebackOnRetry), null);
	}

	public static string ResolveDayMessage(DayOfWeek dayOfWeek)
	{
		return GetLocalizedDayTutorialText(dayOfWeek);
	}

	/// <summary>
	/// Indexes 1 to 5 have keys, and every other index returns "open_menu".
	/// </summary>
	public static string GetRaidBossFieldKey(int index)
	{
		string empty = string.Empty;
		switch (index)
		{
		case 1:
			return "data";
		case 2:
			return "00";
		case 3:
			return "raid_boss_type";
		case 4:
			return "off";
		case 5:
			return "download/";
		default:
			return "open_menu";
		}
	}

	/// <summary>
	/// The first + joins an int and a string, so the whole expression is string concatenation from
	/// left to right. The numbers are not padded, so month 4 appears as "4".
	/// </summary>
	public static string FormatJapaneseDate(DateTime date)
	{
		return date.Year + "年" + date.Month + "月" + date.Day + "日";
	}

	/// <summary>
	/// Uses ShowMessagePopup. The handler closes the popup and then calls RequestBanner.
	/// </summary>
	public static void ShowCriticalPopup(uint modeCode, Action<uint, object> onResponse, Func<IEnumerator> retryRoutine)
	{
		PopupCallbackFlow flow = new PopupCallbackFlow();
		flow.ModeCode = modeCode;
		flow.OnResponse = onResponse;
		flow.RetryRoutine = retryRoutine;
		PopupManager.ShowMessagePopup(TextCatalog.GetText(TextCategory.TutorialText, TextKeys.PopupTitle, "userCardDataList"), TextCatalog.GetText(TextCategory.Menu, TextKeys.PopupMessage, "criticalType"), new Action<Action>(flow.ThenRequestBannerOnCancel), null);
	}

	public static string ResolveDayLabel(DayOfWeek dayOfWeek)
	{
		return GetLocalizedDayTutorialText(dayOfWeek);
	}

	/// <summary>
	/// Same lookup and two-step Replace as FormatBannerMessage. The first token is "gray", so any
	/// occurrence of that word in the detail text is replaced.
	/// </summary>
	public static string FormatUserGameDataText(MissionMaster mission)
	{
		string result = string.Empty;
		QuestMission record = MasterDataTable<QuestMission>.GetRecord(mission.RequirementId.ToString());
		if (record != null)
		{
			result = record.Detail.Replace("gray", mission.Param1Name);
			result = result.Replace("common/getUserGameData", mission.Param2Name);
		}
		return result;
	}

	/// <summary>
	/// Indexes 0 to 4 have keys, and any other index returns string.Empty.
	/// </summary>
	public static string GetPresentFieldKey(int index)
	{
		string empty = string.Empty;
		switch (index)
		{
		case 0:
			return "name";
		case 1:
			return "dlType";
		case 2:
			return "isPresentFlg";
		case 3:
			return "九";
		case 4:
			return "afterLevel";
		default:
			return empty;
		}
	}

	public static string ResolveWeekdayLabel(DayOfWeek dayOfWeek)
	{
		return GetLocalizedWeekdayText(dayOfWeek);
	}

	public static string ResolveDayTitle(DayOfWeek dayOfWeek)
	{
		return GetLocalizedDayTutorialText(dayOfWeek);
	}

	/// <summary>
	/// Stores the payload under a mode-specific key and loads SceneName.Length through
	/// OpenLengthAndReplace.
	/// </summary>
	public static void FadeOutToCardScene(uint modeCode, object payload)
	{
		SceneLoader loader = new SceneLoader();
		string empty = string.Empty;
		switch ((AppStrings.BattleMode)modeCode)
		{
		case AppStrings.BattleMode.Normal:
			empty = "mst_card_id";
			break;
		case AppStrings.BattleMode.PvP:
			empty = "nonce";
			break;
		case AppStrings.BattleMode.Coop:
			empty = "]";
			break;
		}
		loader.SceneData = new Dictionary<string, object>();
		loader.SceneData.Add(empty, payload);
		ScreenManager.FadeOut(new Action(loader.OpenLengthAndReplace));
	}

	/// <summary>
	/// Four keys for the known colors, one of them a {0} pattern. Unknown codes log a warning and
	/// return string.Empty.
	/// </summary>
	public static string GetWaveFieldKey(int colorCode)
	{
		string empty = string.Empty;
		switch ((AppStrings.ColorIndex)colorCode)
		{
		default:
			Debug.LogWarning("blue");
			break;
		case AppStrings.ColorIndex.GRAY:
			return "waveNo";
		case AppStrings.ColorIndex.RED:
			return "000000000";
		case AppStrings.ColorIndex.BLUE:
			return "skp_icon_bottle_{0}";
		case AppStrings.ColorIndex.GREEN:
			return "atk";
		}
		return empty;
	}

	/// <summary>
	/// The format text has no {0}, so every code returns "item/mini/item_thum_mini_" unchanged. The
	/// braces in "{0}月{1}日" are never parsed, because that string is only an argument.
	/// </summary>
	public static string FormatItemThumbPath(int code)
	{
		string text = "item/mini/item_thum_mini_";
		string text2 = "00000";
		switch (code)
		{
		case 0:
			text2 = "sound";
			break;
		case 1:
			text2 = "{0}月{1}日";
			break;
		case 2:
			text2 = "eventMovieData";
			break;
		}
		return string.Format(text, text2);
	}

	/// <summary>
	/// Each mode stores the payload under its own battle-data key. The Battle scene loads through
	/// ReplaceWithBattleScene once the fade invokes it.
	/// </summary>
	public static void FadeOutToBattleData(uint modeCode, object payload)
	{
		SceneLoader loader = new SceneLoader();
		string empty = string.Empty;
		switch ((AppStrings.BattleMode)modeCode)
		{
		case AppStrings.BattleMode.Normal:
			empty = "battleData";
			break;
		case AppStrings.BattleMode.PvP:
			empty = "pvpBattleData";
			break;
		case AppStrings.BattleMode.Coop:
			empty = "coopBattleData";
			break;
		}
		loader.SceneData = new Dictionary<string, object>();
		loader.SceneData.Add(empty, payload);
		ScreenManager.FadeOut(new Action(loader.ReplaceWithBattleScene));
	}

	/// <summary>
	/// Same lookup and two-step Replace as FormatBannerMessage, with the bracketed param1 and
	/// param2 tokens as placeholders.
	/// </summary>
	public static string FormatParamText(MissionMaster mission)
	{
		string result = string.Empty;
		QuestMission record = MasterDataTable<QuestMission>.GetRecord(mission.RequirementId.ToString());
		if (record != null)
		{
			result = record.Detail.Replace("「param1」", mission.Param1Name);
			result = result.Replace("「param2」", mission.Param2Name);
		}
		return result;
	}

	/// <summary>
	/// Like BuildCorrelationDateKey, the last three entries are null and add nothing, so the result
	/// is year, "[log] ", month, "albumFlag", day, "S".
	/// </summary>
	public static string BuildLogDateKey(DateTime date)
	{
		object[] array = new object[9]
		{
			date.Year, "[log] ", date.Month, "albumFlag", date.Day, "S", null, null,
			null
		};
		return string.Concat(array);
	}

	/// <summary>
	/// Uses ShowMessagePopup. The handler closes the popup and then calls RequestReward.
	/// </summary>
	public static void ShowEffectTimePopup(uint modeCode, Action<uint, object> onResponse, Func<IEnumerator> retryRoutine)
	{
		PopupCallbackFlow flow = new PopupCallbackFlow();
		flow.ModeCode = modeCode;
		flow.OnResponse = onResponse;
		flow.RetryRoutine = retryRoutine;
		PopupManager.ShowMessagePopup(TextCatalog.GetText(TextCategory.TutorialText, TextKeys.PopupTitle, "effect_time"), TextCatalog.GetText(TextCategory.Menu, TextKeys.PopupMessage, "type"), new Action<Action>(flow.ThenRequestRewardAfterEffect), null);
	}

	/// <summary>
	/// Same unpadded year, literal, month, literal, day, literal pattern as
	/// BuildCorrelationDateKey.
	/// </summary>
	public static string BuildFileVersionKey(DateTime date)
	{
		object[] array = new object[9] { null, null, null, null, null, null, null, null, null };
		array[0] = date.Year;
		array[1] = "common_symbol_cross";
		array[2] = date.Month;
		array[3] = "replace_card_id";
		array[4] = date.Day;
		array[5] = "file_version";
		return string.Concat(array);
	}

	/// <summary>
	/// Follows the pattern of RequestBattleComeback, but the endpoint and request key differ. The
	/// call uses Api.SendRequestWithScreenLock with true as the last argument, and the reply goes
	/// through RelayResponse15.
	/// </summary>
	private static void RequestBanner(uint modeCode, Action<uint, object> onResponse, Func<IEnumerator> retryRoutine)
	{
		ResponseRelay relay = new ResponseRelay();
		relay.OnResponse = onResponse;
		relay.ModeCode = modeCode;
		string text = string.Empty;
		switch ((AppStrings.BattleMode)relay.ModeCode)
		{
		case AppStrings.BattleMode.Normal:
			text = "banner/";
			break;
		case AppStrings.BattleMode.PvP:
			text = "this path is unavailable.check CPKFileNeme : \n";
			break;
		case AppStrings.BattleMode.Coop:
			text = "main/alwaysProcess";
			break;
		}
		Hashtable val = new Hashtable();
		val["battle_lose_message1"] = GameDataHub.UserId;
		Api.SendRequestWithScreenLock(text, val, new Action<object>(relay.RelayResponse15), retryRoutine, true);
	}

	/// <summary>
	/// BLUE returns the numeric pattern "{0:#,0}", which formats 1234567 as "1,234,567" under an
	/// invariant-style culture. Unknown codes log a warning and return string.Empty.
	/// </summary>
	public static string GetUserExpFieldKey(int colorCode)
	{
		string empty = string.Empty;
		switch ((AppStrings.ColorIndex)colorCode)
		{
		default:
			Debug.LogWarning("common_user_exp");
			break;
		case AppStrings.ColorIndex.GRAY:
			return "type";
		case AppStrings.ColorIndex.RED:
			return "senkokuKnightBlood";
		case AppStrings.ColorIndex.BLUE:
			return "{0:#,0}";
		case AppStrings.ColorIndex.GREEN:
			return "item_resource_id";
		}
		return empty;
	}

	/// <summary>
	/// Indexes 0 to 4 have keys, and any other index returns string.Empty.
	/// </summary>
	public static string GetMissionFlagKey(int index)
	{
		string empty = string.Empty;
		switch (index)
		{
		case 0:
			return "mission2_complete_flg";
		case 1:
			return "personal_bonus_value";
		case 2:
			return "skill_icon_id";
		case 3:
			return "prefab is null";
		case 4:
			return "mst_card_level_id";
		default:
			return empty;
		}
	}

	/// <summary>
	/// Same sequence as FadeOutToSceneWithData, including the Boot scene, but with different keys.
	/// </summary>
	public static void FadeOutToSnsMenu(uint modeCode, object payload)
	{
		SceneLoader loader = new SceneLoader();
		string empty = string.Empty;
		switch ((AppStrings.BattleMode)modeCode)
		{
		case AppStrings.BattleMode.Normal:
			empty = "option_menu_button_sns";
			break;
		case AppStrings.BattleMode.PvP:
			empty = "MenuStillStory";
			break;
		case AppStrings.BattleMode.Coop:
			empty = "testUser";
			break;
		}
		loader.SceneData = new Dictionary<string, object>();
		loader.SceneData.Add(empty, payload);
		ScreenManager.FadeOut(new Action(loader.LoadBootScene));
	}

	/// <summary>
	/// Holds what a popup handler needs after the popup method has returned. Every handler calls
	/// the close action it receives before it starts a request, and each one reaches one of the
	/// three private request methods: three reward handlers, two battle-comeback handlers and one
	/// banner handler.
	/// </summary>
	private sealed class PopupCallbackFlow
	{
		internal uint ModeCode;

		internal Action<uint, object> OnResponse;

		internal Func<IEnumerator> RetryRoutine;

		internal void ThenRequestReward(Action closePopup)
		{
			closePopup();
			TextKeyResolver.RequestReward(ModeCode, OnResponse, RetryRoutine);
		}

		internal void ThenRequestBattleComebackOnRetry(Action closePopup)
		{
			closePopup();
			TextKeyResolver.RequestBattleComeback(ModeCode, OnResponse, RetryRoutine);
		}

		internal void ThenRequestBannerOnCancel(Action closePopup)
		{
			closePopup();
			TextKeyResolver.RequestBanner(ModeCode, OnResponse, RetryRoutine);
		}

		internal void ThenRequestRewardAfterClose(Action closePopup)
		{
			closePopup();
			TextKeyResolver.RequestReward(ModeCode, OnResponse, RetryRoutine);
		}

		internal void ThenRequestRewardAfterEffect(Action closePopup)
		{
			closePopup();
			TextKeyResolver.RequestReward(ModeCode, OnResponse, RetryRoutine);
		}

		internal void ThenRequestBattleComebackAfterDismiss(Action closePopup)
		{
			closePopup();
			TextKeyResolver.RequestBattleComeback(ModeCode, OnResponse, RetryRoutine);
		}
	}

	/// <summary>
	/// Passes an API reply to the stored callback together with the stored mode. When OnResponse is
	/// null the reply is dropped. The two relay methods have identical bodies.
	/// </summary>
	private sealed class ResponseRelay
	{
		internal Action<uint, object> OnResponse;

		internal uint ModeCode;

		internal void RelayResponse15(object payload)
		{
			if (OnResponse != null)
			{
				OnResponse(ModeCode, payload);
			}
		}

		internal void RelayResponse25(object payload)
		{
			if (OnResponse != null)
			{
				OnResponse(ModeCode, payload);
			}
		}
	}

	/// <summary>
	/// Each method loads one fixed scene with the stored SceneData. The third argument is true for
	/// Battle, MainMenu and Length, and false for Title and Boot.
	/// </summary>
	private sealed class SceneLoader
	{
		/// <summary>
		/// The fade methods assign this before they give a load method to FadeOut.
		/// </summary>
		internal Dictionary<string, object> SceneData;

		internal void LoadTitleScene()
		{
			UnitySceneManager.LoadScene(SceneName.Title, SceneData, false);
		}

		internal void ReplaceWithBattleScene()
		{
			UnitySceneManager.LoadScene(SceneName.Battle, SceneData, true);
		}

		internal void ReturnToMainMenu()
		{
			UnitySceneManager.LoadScene(SceneName.MainMenu, SceneData, true);
		}

		internal void LoadBootScene()
		{
			UnitySceneManager.LoadScene(SceneName.Boot, SceneData, false);
		}

		internal void OpenLengthAndReplace()
		{
			UnitySceneManager.LoadScene(SceneName.Length, SceneData, true);
		}
	}
}
