/*
 * Static helpers over seventeen MasterDataTable types: three methods call ResetInstance on each
 * type in the same order, and one reports whether a master file exists for every type under a
 * fixed name. The methods share no state with each other, can be called in any order, and touch no
 * fields of MasterLoadManager itself.
 */
using UnityEngine;

public partial class MasterLoadManager : MonoBehaviour
{
    /// <summary>
    /// Calls ResetInstance on each of the seventeen table types, one after another, with nothing in
    /// between; a table type added to the file check below has to be added here too, or it is
    /// skipped by this reset.
    /// </summary>
    public static void ClearMasterTables()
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
    /// Same calls as ClearMasterTables and ResetMasterTables, in the same order, so the three
    /// methods currently have the same effect; a change meant for one of them has to be made in
    /// each.
    /// </summary>
    public static void UnloadMasterTables()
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
    /// Returns true only when MasterFileExists holds for all seventeen names; the negated-or form
    /// is equivalent to a chain of ANDs.
    /// </summary>
    public static bool DataIsFileExist()
    {
        // Evaluation short-circuits: if "mst_skill" is missing, the result is false and the checks
        // from "mst_quest" onward never run. Each type is paired with exactly one file name, e.g.
        // CardData2 with "mst_card_level", and the pairs follow the order of the reset lists.
        return !(!MasterDataTable<CardData>.MasterFileExists("mst_card") || !MasterDataTable<Personal>.MasterFileExists("mst_personal") || !MasterDataTable<PersonalStatus>.MasterFileExists("mst_personal_status") || !MasterDataTable<PersonalBonus>.MasterFileExists("mst_personal_bonus") || !MasterDataTable<SkillMaster>.MasterFileExists("mst_skill") || !MasterDataTable<Quest2>.MasterFileExists("mst_quest") || !MasterDataTable<QuestArea>.MasterFileExists("mst_area") || !MasterDataTable<MissionMaster>.MasterFileExists("mst_area_mission") || !MasterDataTable<QuestMission>.MasterFileExists("mst_mission_requirement") || !MasterDataTable<ItemMaster>.MasterFileExists("mst_item") || !MasterDataTable<CharaRecord>.MasterFileExists("mst_chara") || !MasterDataTable<CharaMessage>.MasterFileExists("mst_chara_message") || !MasterDataTable<UnionData>.MasterFileExists("mst_union") || !MasterDataTable<UnitSkill>.MasterFileExists("mst_unit_skill") || !MasterDataTable<CardData2>.MasterFileExists("mst_card_level") || !MasterDataTable<UserLevel>.MasterFileExists("mst_user_level") || !MasterDataTable<StoryChapterMaster>.MasterFileExists("mst_main_story"));
    }

    /// <summary>
    /// Same seventeen ResetInstance calls, in the same order, as the two methods above.
    /// </summary>
    public static void ResetMasterTables()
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
