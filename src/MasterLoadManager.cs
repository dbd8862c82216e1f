/*
 * Reports whether seventeen master data tables, each a generic MasterDataTable instantiation, have
 * finished loading, as a static check callers can poll without an instance.
 */
using UnityEngine;


//==================================================================================
public partial class MasterLoadManager : MonoBehaviour
{
    //----------------------------------------------------------------------------------
    public static bool IsDataLoadComplete() {
        // Negating an OR of negations is the same as ANDing every IsLoaded result, so this returns
        // true only when all tables are loaded. Evaluation stops at the first unloaded table; for
        // example, if Quest2 is unloaded, QuestArea onward is never queried.
        return !(!MasterDataTable<CardData>.IsLoaded() ||
            !MasterDataTable<Personal>.IsLoaded() ||
            !MasterDataTable<PersonalStatus>.IsLoaded() ||
            !MasterDataTable<PersonalBonus>.IsLoaded() ||
            !MasterDataTable<SkillMaster>.IsLoaded() ||
            !MasterDataTable<Quest2>.IsLoaded() ||
            !MasterDataTable<QuestArea>.IsLoaded() ||
            !MasterDataTable<MissionMaster>.IsLoaded() ||
            !MasterDataTable<QuestMission>.IsLoaded() ||
            !MasterDataTable<ItemMaster>.IsLoaded() ||
            !MasterDataTable<CharaRecord>.IsLoaded() ||
            !MasterDataTable<CharaMessage>.IsLoaded() ||
            !MasterDataTable<UnionData>.IsLoaded() ||
            !MasterDataTable<UnitSkill>.IsLoaded() ||
            !MasterDataTable<CardData2>.IsLoaded() ||
            !MasterDataTable<UserLevel>.IsLoaded() ||
            !MasterDataTable<StoryChapterMaster>.IsLoaded());
    }
}
