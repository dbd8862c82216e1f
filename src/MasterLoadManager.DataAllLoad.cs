/*
 * Starts loading a fixed set of seventeen master data tables and later discards them, each table
 * reached through its own closed MasterDataTable<T> type. DataAllLoad and DataAllRelease name the
 * same types in the same order. A table added to or removed from one method needs the matching
 * change in the other, or it will never load or never be reset.
 */
using UnityEngine;

public partial class MasterLoadManager : MonoBehaviour
{
	/// <summary>
	/// Returns once every LoadAsync call has been issued; nothing here waits for a load to finish,
	/// so callers cannot assume the tables are filled on return.
	/// </summary>
	public static void DataAllLoad()
	{
		// Each call ties a row type to a category value and a resource name; the last two
		// arguments are the same false and null for every table.
		MasterDataTable<CardData>.LoadAsync(MasterLoadManager.MasterCategory.eCard, "mst_card", false, null);
		MasterDataTable<Personal>.LoadAsync(MasterLoadManager.MasterCategory.ePersonal, "mst_personal", false, null);
		MasterDataTable<PersonalStatus>.LoadAsync(MasterLoadManager.MasterCategory.ePersonalStatus, "mst_personal_status", false, null);
		MasterDataTable<PersonalBonus>.LoadAsync(MasterLoadManager.MasterCategory.ePersonalBonus, "mst_personal_bonus", false, null);
		MasterDataTable<SkillMaster>.LoadAsync(MasterLoadManager.MasterCategory.eSkill, "mst_skill", false, null);
		MasterDataTable<Quest2>.LoadAsync(MasterLoadManager.MasterCategory.eQuest, "mst_quest", false, null);
		MasterDataTable<QuestArea>.LoadAsync(MasterLoadManager.MasterCategory.eArea, "mst_area", false, null);
		// Type names and category names do not line up here (MissionMaster goes with eAreaMission,
		// QuestMission with eMissionrequirement), so pair them by these lines rather than by name.
		MasterDataTable<MissionMaster>.LoadAsync(MasterLoadManager.MasterCategory.eAreaMission, "mst_area_mission", false, null);
		MasterDataTable<QuestMission>.LoadAsync(MasterLoadManager.MasterCategory.eMissionrequirement, "mst_mission_requirement", false, null);
		MasterDataTable<ItemMaster>.LoadAsync(MasterLoadManager.MasterCategory.eItem, "mst_item", false, null);
		MasterDataTable<CharaRecord>.LoadAsync(MasterLoadManager.MasterCategory.eChara, "mst_chara", false, null);
		MasterDataTable<CharaMessage>.LoadAsync(MasterLoadManager.MasterCategory.eCharaMessage, "mst_chara_message", false, null);
		MasterDataTable<UnionData>.LoadAsync(MasterLoadManager.MasterCategory.eUnion, "mst_union", false, null);
		MasterDataTable<UnitSkill>.LoadAsync(MasterLoadManager.MasterCategory.eUnitskill, "mst_unit_skill", false, null);
		MasterDataTable<CardData2>.LoadAsync(MasterLoadManager.MasterCategory.eCardLevel, "mst_card_level", false, null);
		MasterDataTable<UserLevel>.LoadAsync(MasterLoadManager.MasterCategory.eUserLevel, "mst_user_level", false, null);
		MasterDataTable<StoryChapterMaster>.LoadAsync(MasterLoadManager.MasterCategory.eMainStory, "mst_main_story", false, null);
	}
	/// <summary>
	/// ResetInstance is called on each closed generic type, so each call targets only that one
	/// table.
	/// </summary>
	public static void DataAllRelease()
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
}
