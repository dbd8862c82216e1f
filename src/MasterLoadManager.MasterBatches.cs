public partial class MasterLoadManager : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Starts a load for each of the seventeen table types, in the same type order that every other
	/// method here uses. It passes a category, a string key and a flag that are different from
	/// those in the other batches. The method does not check whether the loads finish. Callers find
	/// out about completion through the IsLoaded-based checks below, such as
	/// AreAllMasterTablesLoaded.
	/// </summary>
	public static void LoadSecondMasterBatch()
	{
		MasterDataTable<CardData>.LoadAsync(MasterCategory.eCardLevel, "OptionGameOption", true, null);
		// A cast such as (MasterCategory)83 gives a MasterCategory value even when no named member
		// has that number, because C# does not check enum casts. Changing the number here will not
		// cause a compile error.
		MasterDataTable<Personal>.LoadAsync((MasterCategory)83, "skillEff", true, null);
		MasterDataTable<PersonalStatus>.LoadAsync((MasterCategory)31, "tutorial/dialogProgress", false, null);
		// Negative numbers cast the same way. The parentheses around -110 are required for the
		// cast to parse as a cast.
		MasterDataTable<PersonalBonus>.LoadAsync((MasterCategory)(-110), "APIHeal", true, null);
		MasterDataTable<SkillMaster>.LoadAsync(MasterCategory.eChara, "cad_ribbon_{0}", false, null);
		MasterDataTable<Quest2>.LoadAsync((MasterCategory)(-80), "common_alert", false, null);
		MasterDataTable<QuestArea>.LoadAsync((MasterCategory)(-41), "atk", false, null);
		MasterDataTable<MissionMaster>.LoadAsync((MasterCategory)(-86), "{0}%", true, null);
		MasterDataTable<QuestMission>.LoadAsync((MasterCategory)79, "option_sns_line", true, null);
		MasterDataTable<ItemMaster>.LoadAsync(MasterCategory.eUnion, "end_time", false, null);
		MasterDataTable<CharaRecord>.LoadAsync(MasterCategory.eUnitskill, "一体どうなさったんです？", false, null);
		MasterDataTable<CharaMessage>.LoadAsync(MasterCategory.eItem, "！！！動画再生エラー！！！\nコールバックを実行します", false, null);
		// UnionData gets eChara here, the same category SkillMaster gets in this batch. Categories
		// can repeat across types within one batch.
		MasterDataTable<UnionData>.LoadAsync(MasterCategory.eChara, "注意", true, null);
		MasterDataTable<UnitSkill>.LoadAsync(MasterCategory.eUserLevel, "二", true, null);
		MasterDataTable<CardData2>.LoadAsync(MasterCategory.eCard, "item_new", false, null);
		MasterDataTable<UserLevel>.LoadAsync(MasterCategory.eCardLevel, "productId", false, null);
		// StoryChapterMaster is always last. IsAllButLastMasterLoaded and
		// AreMostMasterTablesLoaded treat it differently from the other sixteen, so keep it in
		// this position when adding types.
		MasterDataTable<StoryChapterMaster>.LoadAsync((MasterCategory)(-46), "mst_area_id", true, null);
	}

	/// <summary>
	/// Calls ResetInstance on all seventeen table types in the batch order. UnloadAllMasterTables,
	/// ReleaseAllMasterTables, ClearAllMasterTables and ResetAllMasterTables make the same
	/// seventeen calls in the same order. A type added to the batches has to be added to each of
	/// these five methods.
	/// </summary>
	public static void DisposeAllMasterTables()
	{
		MasterDataTable<CardData>.ResetInstance();
		MasterDataTable<Personal>.ResetInstance();
		MasterDataTable<PersonalStatus>.ResetInstance();
		MasterDataTable<PersonalBonus>.ResetInstance();
		MasterDataTable<SkillMaster>.ResetInstance();
		MasterDataTable<Quest2>.ResetInstance();
		MasterDataTable<QuestArea>.ResetInstance();
		MasterDataTable<MissionMaster>.ResetInstance();
		MasterDataTable<QuestMission>.ResetInstance();
		MasterDataTable<ItemMaster>.ResetInstance();
		MasterDataTable<CharaRecord>.ResetInstance();
		MasterDataTable<CharaMessage>.ResetInstance();
		MasterDataTable<UnionData>.ResetInstance();
		MasterDataTable<UnitSkill>.ResetInstance();
		MasterDataTable<CardData2>.ResetInstance();
		MasterDataTable<UserLevel>.ResetInstance();
		// If this line is left out, the StoryChapterMaster table stays as it was while the other
		// sixteen are reset.
		MasterDataTable<StoryChapterMaster>.ResetInstance();
	}

	/// <summary>
	/// Starts one load per table type, like the other batch methods, with this batch's own
	/// category, key and flag for each type. It passes null as the last argument in every call and
	/// returns as soon as the seventeenth call returns.
	/// </summary>
	public static void LoadFirstMasterBatch()
	{
		// CardData uses eCard here but eCardLevel in the second and fourth batches. The category
		// for a type is set per batch, not per type.
		MasterDataTable<CardData>.LoadAsync(MasterCategory.eCard, "evolutionDetail", false, null);
		MasterDataTable<Personal>.LoadAsync((MasterCategory)110, "admin/debuglist", false, null);
		MasterDataTable<PersonalStatus>.LoadAsync((MasterCategory)(-112), "gachaDisplayName", true, null);
		MasterDataTable<PersonalBonus>.LoadAsync((MasterCategory)110, "Title", false, null);
		MasterDataTable<SkillMaster>.LoadAsync(MasterCategory.eSkill, "atkSeNo", true, null);
		MasterDataTable<Quest2>.LoadAsync((MasterCategory)(-36), "option_itemlist_date_limit", false, null);
		MasterDataTable<QuestArea>.LoadAsync(MasterCategory.eCard, "player_id", false, null);
		MasterDataTable<MissionMaster>.LoadAsync((MasterCategory)(-81), "Lines/Background", false, null);
		MasterDataTable<QuestMission>.LoadAsync((MasterCategory)89, "story_title", false, null);
		MasterDataTable<ItemMaster>.LoadAsync(MasterCategory.eUnitskill, "skillType", false, null);
		MasterDataTable<CharaRecord>.LoadAsync(MasterCategory.eCard, "usrId", false, null);
		MasterDataTable<CharaMessage>.LoadAsync(MasterCategory.eCardLevel, "senburadebug", true, null);
		MasterDataTable<UnionData>.LoadAsync(MasterCategory.eCharaMessage, "TempBillingData_ProductCode", false, null);
		MasterDataTable<UnitSkill>.LoadAsync(MasterCategory.eSkill, "shop_age_confirm_popup_title", true, null);
		MasterDataTable<CardData2>.LoadAsync(MasterCategory.eCardLevel, "PopupAreaDetail", false, null);
		MasterDataTable<UserLevel>.LoadAsync(MasterCategory.eCharaMessage, "skill_condition_type", false, null);
		// (MasterCategory)(-24) is used only in this call. As with the other numeric casts, its
		// value is whatever the enum's underlying integer of -24 is.
		MasterDataTable<StoryChapterMaster>.LoadAsync((MasterCategory)(-24), "common_ok", false, null);
	}

	/// <summary>
	/// Returns true only when MasterFileExists returns true for all seventeen types, each with its
	/// own key. The || chain short-circuits, so the types after the first missing one are not
	/// checked. For example, if Personal's file is missing, only CardData and Personal are called
	/// and the result is false.
	/// </summary>
	public static bool CheckMasterKeysExist()
	{
		// flag is true, so the final "!= flag" test is true exactly when the StoryChapterMaster
		// file is missing. That puts the last type in line with the sixteen "!" tests before it.
		bool flag = true;
		// Trace with every file present: each "!Exists" is false and the last "Exists != true" is
		// false, so the inner || is false and the outer ! gives true.
		return !(!MasterDataTable<CardData>.MasterFileExists("data_regist_popup_content") || !MasterDataTable<Personal>.MasterFileExists("skp_icon_bottle_{0}") || !MasterDataTable<PersonalStatus>.MasterFileExists("gacha/gachaEmissions") || !MasterDataTable<PersonalBonus>.MasterFileExists("main_color") || !MasterDataTable<SkillMaster>.MasterFileExists("\n") || !MasterDataTable<Quest2>.MasterFileExists("Boot") || !MasterDataTable<QuestArea>.MasterFileExists("form") || !MasterDataTable<MissionMaster>.MasterFileExists("common_filter") || !MasterDataTable<QuestMission>.MasterFileExists("gch_btn_tab_{0}") || !MasterDataTable<ItemMaster>.MasterFileExists("000") || !MasterDataTable<CharaRecord>.MasterFileExists("player_id") || !MasterDataTable<CharaMessage>.MasterFileExists("pvpmenu_title") || !MasterDataTable<UnionData>.MasterFileExists("chapter_desc") || !MasterDataTable<UnitSkill>.MasterFileExists("mission/receiveBeginnerMissionReward") || !MasterDataTable<CardData2>.MasterFileExists("still/") || !MasterDataTable<UserLevel>.MasterFileExists("haveEvolutionFlg") || MasterDataTable<StoryChapterMaster>.MasterFileExists("mission_complete_title") != flag);
	}

	/// <summary>
	/// Returns true only when the first sixteen types report loaded and StoryChapterMaster does
	/// not. With all seventeen loaded, the final "!IsLoaded()" is false, so the method returns
	/// false. With sixteen loaded and the last still pending, it returns true. This gives the same
	/// result as AreMostMasterTablesLoaded.
	/// </summary>
	public static bool IsAllButLastMasterLoaded()
	{
		// The conditional operator has the lowest precedence here, so the whole && chain is
		// evaluated first and then mapped to 1 or 0. Comparing that to 1 gives back the chain's
		// own bool. The chain also short-circuits at the first table that is not loaded.
		return (MasterDataTable<CardData>.IsLoaded() && MasterDataTable<Personal>.IsLoaded() && MasterDataTable<PersonalStatus>.IsLoaded() && MasterDataTable<PersonalBonus>.IsLoaded() && MasterDataTable<SkillMaster>.IsLoaded() && MasterDataTable<Quest2>.IsLoaded() && MasterDataTable<QuestArea>.IsLoaded() && MasterDataTable<MissionMaster>.IsLoaded() && MasterDataTable<QuestMission>.IsLoaded() && MasterDataTable<ItemMaster>.IsLoaded() && MasterDataTable<CharaRecord>.IsLoaded() && MasterDataTable<CharaMessage>.IsLoaded() && MasterDataTable<UnionData>.IsLoaded() && MasterDataTable<UnitSkill>.IsLoaded() && MasterDataTable<CardData2>.IsLoaded() && MasterDataTable<UserLevel>.IsLoaded() && !MasterDataTable<StoryChapterMaster>.IsLoaded() ? 1 : 0) == 1;
	}

	/// <summary>
	/// Resets the same seventeen types, in the same order, as DisposeAllMasterTables.
	/// </summary>
	public static void UnloadAllMasterTables()
	{
		MasterDataTable<CardData>.ResetInstance();
		MasterDataTable<Personal>.ResetInstance();
		MasterDataTable<PersonalStatus>.ResetInstance();
		MasterDataTable<PersonalBonus>.ResetInstance();
		MasterDataTable<SkillMaster>.ResetInstance();
		MasterDataTable<Quest2>.ResetInstance();
		MasterDataTable<QuestArea>.ResetInstance();
		MasterDataTable<MissionMaster>.ResetInstance();
		MasterDataTable<QuestMission>.ResetInstance();
		MasterDataTable<ItemMaster>.ResetInstance();
		MasterDataTable<CharaRecord>.ResetInstance();
		MasterDataTable<CharaMessage>.ResetInstance();
		MasterDataTable<UnionData>.ResetInstance();
		MasterDataTable<UnitSkill>.ResetInstance();
		MasterDataTable<CardData2>.ResetInstance();
		MasterDataTable<UserLevel>.ResetInstance();
		MasterDataTable<StoryChapterMaster>.ResetInstance();
	}

	/// <summary>
	/// Resets the same seventeen types, in the same order, as the other reset methods in this
	/// class. Calling it after any one of them issues the same calls again.
	/// </summary>
	public static void ReleaseAllMasterTables()
	{
		MasterDataTable<CardData>.ResetInstance();
		MasterDataTable<Personal>.ResetInstance();
		MasterDataTable<PersonalStatus>.ResetInstance();
		MasterDataTable<PersonalBonus>.ResetInstance();
		MasterDataTable<SkillMaster>.ResetInstance();
		MasterDataTable<Quest2>.ResetInstance();
		MasterDataTable<QuestArea>.ResetInstance();
		MasterDataTable<MissionMaster>.ResetInstance();
		MasterDataTable<QuestMission>.ResetInstance();
		MasterDataTable<ItemMaster>.ResetInstance();
		MasterDataTable<CharaRecord>.ResetInstance();
		MasterDataTable<CharaMessage>.ResetInstance();
		MasterDataTable<UnionData>.ResetInstance();
		MasterDataTable<UnitSkill>.ResetInstance();
		MasterDataTable<CardData2>.ResetInstance();
		MasterDataTable<UserLevel>.ResetInstance();
		MasterDataTable<StoryChapterMaster>.ResetInstance();
	}

	/// <summary>
	/// Another load batch over all seventeen types in the standard order. The keys here include
	/// names with file extensions and path-like prefixes, passed as plain strings. Nothing in this
	/// class formats or checks them before they reach LoadAsync.
	/// </summary>
	public static void LoadFourthMasterBatch()
	{
		MasterDataTable<CardData>.LoadAsync(MasterCategory.eCardLevel, "card_stand/ca_stand_mini_", false, null);
		MasterDataTable<Personal>.LoadAsync((MasterCategory)(-35), "favorite_chara_id", true, null);
		MasterDataTable<PersonalStatus>.LoadAsync((MasterCategory)(-36), "rewardData", true, null);
		MasterDataTable<PersonalBonus>.LoadAsync((MasterCategory)(-115), "ElnotecMV_00.acb", true, null);
		MasterDataTable<SkillMaster>.LoadAsync(MasterCategory.eSkill, "user_nickname", true, null);
		MasterDataTable<Quest2>.LoadAsync((MasterCategory)(-72), "userDeckDataList", true, null);
		MasterDataTable<QuestArea>.LoadAsync((MasterCategory)(-120), "mst_quest_id", false, null);
		MasterDataTable<MissionMaster>.LoadAsync((MasterCategory)35, "ElnotecToitu.acf", false, null);
		// QuestMission's category here is a negative numeric cast, while in the first and second
		// batches it is a positive one.
		MasterDataTable<QuestMission>.LoadAsync((MasterCategory)(-21), "battlemenu_helpselect_title", false, null);
		MasterDataTable<ItemMaster>.LoadAsync(MasterCategory.eUnitskill, "questID", true, null);
		MasterDataTable<CharaRecord>.LoadAsync(MasterCategory.eCharaMessage, "afterExp", false, null);
		MasterDataTable<CharaMessage>.LoadAsync(MasterCategory.eCharaMessage, "targets", true, null);
		MasterDataTable<UnionData>.LoadAsync(MasterCategory.eCharaMessage, "albumFlag", true, null);
		MasterDataTable<UnitSkill>.LoadAsync(MasterCategory.eUnion, "download_", false, null);
		MasterDataTable<CardData2>.LoadAsync(MasterCategory.eCard, "white", false, null);
		MasterDataTable<UserLevel>.LoadAsync(MasterCategory.eItem, "status_after_evolution", false, null);
		MasterDataTable<StoryChapterMaster>.LoadAsync((MasterCategory)(-82), "card_no", true, null);
	}

	/// <summary>
	/// Fifth load batch. It follows the same pattern as the others: seventeen calls, one per type,
	/// each with its own category, key and flag, and no wait for completion.
	/// </summary>
	public static void LoadFifthMasterBatch()
	{
		MasterDataTable<CardData>.LoadAsync(MasterCategory.eCard, "cardStatus", true, null);
		MasterDataTable<Personal>.LoadAsync((MasterCategory)24, "back_menu", true, null);
		MasterDataTable<PersonalStatus>.LoadAsync((MasterCategory)24, "download_url", true, null);
		MasterDataTable<PersonalBonus>.LoadAsync((MasterCategory)(-109), "ElnotecToitu.acb", true, null);
		// The key "_" is a single character. LoadAsync receives it as is, like every other literal
		// key here.
		MasterDataTable<SkillMaster>.LoadAsync(MasterCategory.eItem, "_", true, null);
		MasterDataTable<Quest2>.LoadAsync((MasterCategory)58, "back_data", false, null);
		MasterDataTable<QuestArea>.LoadAsync((MasterCategory)(-118), "MenuCardStorySelect", false, null);
		MasterDataTable<MissionMaster>.LoadAsync((MasterCategory)(-87), "decisionEmissions", false, null);
		MasterDataTable<QuestMission>.LoadAsync((MasterCategory)(-37), "cancel", false, null);
		MasterDataTable<ItemMaster>.LoadAsync(MasterCategory.eUnion, "eventID", false, null);
		MasterDataTable<CharaRecord>.LoadAsync(MasterCategory.eUnion, "tipsType", true, null);
		MasterDataTable<CharaMessage>.LoadAsync(MasterCategory.eCharaMessage, "reward_type", false, null);
		MasterDataTable<UnionData>.LoadAsync(MasterCategory.eItem, "common_symbol_cross", true, null);
		MasterDataTable<UnitSkill>.LoadAsync(MasterCategory.eSkill, "receipt", false, null);
		MasterDataTable<CardData2>.LoadAsync(MasterCategory.eCardLevel, "menu_text", false, null);
		MasterDataTable<UserLevel>.LoadAsync(MasterCategory.eCharaMessage, "back", false, null);
		MasterDataTable<StoryChapterMaster>.LoadAsync((MasterCategory)(-27), "cardData", false, null);
	}

	/// <summary>
	/// Third load batch over the seventeen types. The keys include one with a trailing space and
	/// one that is a numeric format pattern. Edit them as exact string literals, because the code
	/// does not trim or change them here.
	/// </summary>
	public static void LoadThirdMasterBatch()
	{
		MasterDataTable<CardData>.LoadAsync(MasterCategory.eCard, "skill_condition_type", false, null);
		MasterDataTable<Personal>.LoadAsync((MasterCategory)(-118), "skinship_cardstory_btn", true, null);
		// (MasterCategory)123 appears only in this batch. Its meaning depends on the enum's
		// definition, not on this call.
		MasterDataTable<PersonalStatus>.LoadAsync((MasterCategory)123, "#,0", false, null);
		MasterDataTable<PersonalBonus>.LoadAsync((MasterCategory)64, "pvpBattleData", true, null);
		MasterDataTable<SkillMaster>.LoadAsync(MasterCategory.eCard, "RenderRawImage", true, null);
		MasterDataTable<Quest2>.LoadAsync((MasterCategory)(-89), "missing ", true, null);
		MasterDataTable<QuestArea>.LoadAsync((MasterCategory)88, "menu_prebox_btn_filter_item", false, null);
		MasterDataTable<MissionMaster>.LoadAsync((MasterCategory)(-35), "charaID", false, null);
		MasterDataTable<QuestMission>.LoadAsync((MasterCategory)(-100), "common_symbol_slash", true, null);
		MasterDataTable<ItemMaster>.LoadAsync(MasterCategory.eUserLevel, "rule_image", true, null);
		MasterDataTable<CharaRecord>.LoadAsync(MasterCategory.eUnitskill, "ElnotecBV_{0}", false, null);
		MasterDataTable<CharaMessage>.LoadAsync(MasterCategory.eCharaMessage, "story_name", true, null);
		MasterDataTable<UnionData>.LoadAsync(MasterCategory.eItem, "purchaseTime", false, null);
		MasterDataTable<UnitSkill>.LoadAsync(MasterCategory.eUnitskill, "chara_message_type", true, null);
		MasterDataTable<CardData2>.LoadAsync(MasterCategory.eCard, "back_data", true, null);
		MasterDataTable<UserLevel>.LoadAsync(MasterCategory.eCard, "battle_raidlose_title", false, null);
		MasterDataTable<StoryChapterMaster>.LoadAsync((MasterCategory)105, "4", false, null);
	}

	/// <summary>
	/// Another method that resets all seventeen types with the same call sequence as
	/// DisposeAllMasterTables.
	/// </summary>
	public static void ClearAllMasterTables()
	{
		MasterDataTable<CardData>.ResetInstance();
		MasterDataTable<Personal>.ResetInstance();
		MasterDataTable<PersonalStatus>.ResetInstance();
		MasterDataTable<PersonalBonus>.ResetInstance();
		MasterDataTable<SkillMaster>.ResetInstance();
		MasterDataTable<Quest2>.ResetInstance();
		MasterDataTable<QuestArea>.ResetInstance();
		MasterDataTable<MissionMaster>.ResetInstance();
		MasterDataTable<QuestMission>.ResetInstance();
		MasterDataTable<ItemMaster>.ResetInstance();
		MasterDataTable<CharaRecord>.ResetInstance();
		MasterDataTable<CharaMessage>.ResetInstance();
		MasterDataTable<UnionData>.ResetInstance();
		MasterDataTable<UnitSkill>.ResetInstance();
		MasterDataTable<CardData2>.ResetInstance();
		MasterDataTable<UserLevel>.ResetInstance();
		MasterDataTable<StoryChapterMaster>.ResetInstance();
	}

	/// <summary>
	/// Returns true only when all seventeen types report loaded. With sixteen loaded and
	/// StoryChapterMaster pending, it returns false, whereas AreMostMasterTablesLoaded returns true
	/// in that case.
	/// </summary>
	public static bool AreAllMasterTablesLoaded()
	{
		// flag is true, so "IsLoaded() == flag" for the last type gives the same bool as
		// IsLoaded() alone.
		bool flag = true;
		// == binds tighter than &&, so only the StoryChapterMaster result is compared with flag.
		// The comparison is done before it joins the chain, and the chain still short-circuits at
		// the first table that is not loaded.
		return (MasterDataTable<CardData>.IsLoaded() && MasterDataTable<Personal>.IsLoaded() && MasterDataTable<PersonalStatus>.IsLoaded() && MasterDataTable<PersonalBonus>.IsLoaded() && MasterDataTable<SkillMaster>.IsLoaded() && MasterDataTable<Quest2>.IsLoaded() && MasterDataTable<QuestArea>.IsLoaded() && MasterDataTable<MissionMaster>.IsLoaded() && MasterDataTable<QuestMission>.IsLoaded() && MasterDataTable<ItemMaster>.IsLoaded() && MasterDataTable<CharaRecord>.IsLoaded() && MasterDataTable<CharaMessage>.IsLoaded() && MasterDataTable<UnionData>.IsLoaded() && MasterDataTable<UnitSkill>.IsLoaded() && MasterDataTable<CardData2>.IsLoaded() && MasterDataTable<UserLevel>.IsLoaded() && MasterDataTable<StoryChapterMaster>.IsLoaded() == flag ? 1 : 0) == 1;
	}

	/// <summary>
	/// Resets the same seventeen types, in the same order, as the other four reset methods.
	/// </summary>
	public static void ResetAllMasterTables()
	{
		MasterDataTable<CardData>.ResetInstance();
		MasterDataTable<Personal>.ResetInstance();
		MasterDataTable<PersonalStatus>.ResetInstance();
		MasterDataTable<PersonalBonus>.ResetInstance();
		MasterDataTable<SkillMaster>.ResetInstance();
		MasterDataTable<Quest2>.ResetInstance();
		MasterDataTable<QuestArea>.ResetInstance();
		MasterDataTable<MissionMaster>.ResetInstance();
		MasterDataTable<QuestMission>.ResetInstance();
		MasterDataTable<ItemMaster>.ResetInstance();
		MasterDataTable<CharaRecord>.ResetInstance();
		MasterDataTable<CharaMessage>.ResetInstance();
		MasterDataTable<UnionData>.ResetInstance();
		MasterDataTable<UnitSkill>.ResetInstance();
		MasterDataTable<CardData2>.ResetInstance();
		MasterDataTable<UserLevel>.ResetInstance();
		MasterDataTable<StoryChapterMaster>.ResetInstance();
	}

	/// <summary>
	/// Has the same expression and result as IsAllButLastMasterLoaded: true only when the first
	/// sixteen are loaded and StoryChapterMaster is not.
	/// </summary>
	public static bool AreMostMasterTablesLoaded()
	{
		// Example: if QuestArea is not yet loaded, the chain stops at QuestArea and returns false,
		// whatever StoryChapterMaster's state.
		return (MasterDataTable<CardData>.IsLoaded() && MasterDataTable<Personal>.IsLoaded() && MasterDataTable<PersonalStatus>.IsLoaded() && MasterDataTable<PersonalBonus>.IsLoaded() && MasterDataTable<SkillMaster>.IsLoaded() && MasterDataTable<Quest2>.IsLoaded() && MasterDataTable<QuestArea>.IsLoaded() && MasterDataTable<MissionMaster>.IsLoaded() && MasterDataTable<QuestMission>.IsLoaded() && MasterDataTable<ItemMaster>.IsLoaded() && MasterDataTable<CharaRecord>.IsLoaded() && MasterDataTable<CharaMessage>.IsLoaded() && MasterDataTable<UnionData>.IsLoaded() && MasterDataTable<UnitSkill>.IsLoaded() && MasterDataTable<CardData2>.IsLoaded() && MasterDataTable<UserLevel>.IsLoaded() && !MasterDataTable<StoryChapterMaster>.IsLoaded() ? 1 : 0) == 1;
	}

	/// <summary>
	/// Returns the negation of AreAllMasterTablesLoaded. It is true if at least one of the
	/// seventeen types does not report loaded, and false only when all do.
	/// </summary>
	public static bool IsAnyMasterTableMissing()
	{
		bool flag = true;
		// Because the outer ! applies to the whole && chain, the first type that is not loaded
		// makes the chain false and the result true. The remaining IsLoaded calls are skipped.
		return !(MasterDataTable<CardData>.IsLoaded() && MasterDataTable<Personal>.IsLoaded() && MasterDataTable<PersonalStatus>.IsLoaded() && MasterDataTable<PersonalBonus>.IsLoaded() && MasterDataTable<SkillMaster>.IsLoaded() && MasterDataTable<Quest2>.IsLoaded() && MasterDataTable<QuestArea>.IsLoaded() && MasterDataTable<MissionMaster>.IsLoaded() && MasterDataTable<QuestMission>.IsLoaded() && MasterDataTable<ItemMaster>.IsLoaded() && MasterDataTable<CharaRecord>.IsLoaded() && MasterDataTable<CharaMessage>.IsLoaded() && MasterDataTable<UnionData>.IsLoaded() && MasterDataTable<UnitSkill>.IsLoaded() && MasterDataTable<CardData2>.IsLoaded() && MasterDataTable<UserLevel>.IsLoaded() && MasterDataTable<StoryChapterMaster>.IsLoaded() == flag);
	}
}
