/*
 * Holds one row of the quest area master table together with the table-level code that loads and
 * queries it. LoadRecords turns a JSON array into rows through the dictionary constructor and adds
 * each row to the shared Records collection under its area id. FindByQuestId then scans that
 * collection for the areas of one quest. The private setters mean a row's values are fixed once
 * the constructor has copied them from the raw data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using System.Linq;
using System.Diagnostics;


public class QuestArea : MasterDataTable<QuestArea>
{
    #region field
    /// <summary>
    /// Each field below holds the column named in its trailing comment and is written only through
    /// the private setters in the dictionary constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint areaId;   // mst_area_id
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int sortNo;   // sort_no
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string areaName;   // area_name
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint questId;   // mst_quest_id
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int areaNumber;   // area_no
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int apCost;   // use_ap
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int waveCount;   // wave_count
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int enemyAppearCount;   // appear_enemy_count
    /// <summary>
    /// This flag and the one after it are kept as the raw integers from the data, not converted to
    /// bool.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int enableContinueFlag;   // enable_continue_flg
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int noHelperFlag;   // no_helper_flg
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint cardLimitId;   // card_limit_id
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint startScenarioId;   // start_scenario_id
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint endScenarioId;   // end_scenario_id
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint rewardPackId;   // reward_pack_id
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint firstRewardPackId; // first_reward_pack_id
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string description;   // description
    #endregion


    #region property
    public uint AreaId
    {
        get { return areaId; }
        private set { areaId = value; }
    }


    public int SortNo
    {
        get { return sortNo; }
        private set { sortNo = value; }
    }


    public string AreaName
    {
        get { return areaName; }
        private set { areaName = value; }
    }


    public uint QuestId
    {
        get { return questId; }
        private set { questId = value; }
    }


    public int AreaNumber
    {
        get { return areaNumber; }
        private set { areaNumber = value; }
    }


    public int ApCost
    {
        get { return apCost; }
        private set { apCost = value; }
    }


    public int WaveCount
    {
        get { return waveCount; }
        private set { waveCount = value; }
    }


    public int EnemyAppearCount
    {
        get { return enemyAppearCount; }
        private set { enemyAppearCount = value; }
    }


    public int EnableContinueFlag
    {
        get { return enableContinueFlag; }
        private set { enableContinueFlag = value; }
    }


    public int NoHelperFlag
    {
        get { return noHelperFlag; }
        private set { noHelperFlag = value; }
    }


    public uint CardLimitId
    {
        get { return cardLimitId; }
        private set { cardLimitId = value; }
    }


    public uint StartScenarioId
    {
        get { return startScenarioId; }
        private set { startScenarioId = value; }
    }


    public uint EndScenarioId
    {
        get { return endScenarioId; }
        private set { endScenarioId = value; }
    }


    public uint RewardPackId
    {
        get { return rewardPackId; }
        private set { rewardPackId = value; }
    }


    public uint FirstRewardPackId
    {
        get { return firstRewardPackId; }
        private set { firstRewardPackId = value; }
    }


    public string Description
    {
        get { return description; }
        private set { description = value; }
    }
    #endregion


    #region method
    public static List<QuestArea> FindByQuestId(uint questId)
    {
        // A table that is missing or has no rows logs an error and returns null, so callers must
        // tell null (not loaded) apart from an empty list (loaded, but no area has this quest id).
        if (MasterDataTable<QuestArea>.Instance.Records == null || MasterDataTable<QuestArea>.Instance.Records.Count <= 0)
        {
            UnityEngine.Debug.LogError("エリアマスタは読み込まれていない");
            return null;
        }

        // The values are copied into a list so they can be walked by index; the result keeps the
        // order in which Records enumerates them.
        List<QuestArea> source = new List<QuestArea>(MasterDataTable<QuestArea>.Instance.Records.Values);
        List<QuestArea> ret = new List<QuestArea>();
        // This is a linear scan over every loaded area, e.g. quest 50 with areas 501, 502 and 503
        // returns those three rows.
        for (int i = 0; i < source.Count; i++)
        {
            if (source[i].QuestId == questId)
                ret.Add(source[i]);
        }
        return ret;
    }

    /// <summary>
    /// Leaves every field at its default: zero for ids, counts and flags, and null for the name and
    /// description.
    /// </summary>
    public QuestArea()
    {

    }

    public QuestArea(Dictionary<string, object> data)
    {
        // The row dictionary is stored before the lookups below, which take only a column name and
        // so rely on the data set here.
        SetRawData(data);
        // Each lookup converts a column to the property's type; the id columns are read as uint
        // and the counts and flags as int.
        AreaId = MasterDataTable<QuestArea>.GetRawValue<uint>("mst_area_id");
        SortNo = MasterDataTable<QuestArea>.GetRawValue<int>("sort_no");
        AreaName = MasterDataTable<QuestArea>.GetRawValue<string>("area_name");
        QuestId = MasterDataTable<QuestArea>.GetRawValue<uint>("mst_quest_id");
        AreaNumber = MasterDataTable<QuestArea>.GetRawValue<int>("area_no");
        ApCost = MasterDataTable<QuestArea>.GetRawValue<int>("use_ap");
        WaveCount = MasterDataTable<QuestArea>.GetRawValue<int>("wave_count");
        EnemyAppearCount = MasterDataTable<QuestArea>.GetRawValue<int>("appear_enemy_count");
        EnableContinueFlag = MasterDataTable<QuestArea>.GetRawValue<int>("enable_continue_flg");
        NoHelperFlag = MasterDataTable<QuestArea>.GetRawValue<int>("no_helper_flg");
        CardLimitId = MasterDataTable<QuestArea>.GetRawValue<uint>("card_limit_id");
        StartScenarioId = MasterDataTable<QuestArea>.GetRawValue<uint>("start_scenario_id");
        EndScenarioId = MasterDataTable<QuestArea>.GetRawValue<uint>("end_scenario_id");
        RewardPackId = MasterDataTable<QuestArea>.GetRawValue<uint>("reward_pack_id");
        FirstRewardPackId = MasterDataTable<QuestArea>.GetRawValue<uint>("first_reward_pack_id");
        Description = MasterDataTable<QuestArea>.GetRawValue<string>("description");
    }

    protected virtual bool ParseRecords(string json)
    {
        // Expects a JSON array whose items are objects; each item becomes one row through the
        // dictionary constructor.
        List<object> array_data = Json.Deserialize(json) as List<object>;
        for (int i = 0; i < array_data.Count; ++i)
        {
            Dictionary<string, object> table_data = array_data[i] as Dictionary<string, object>;
            QuestArea newRow = new QuestArea(table_data);
            // Rows are keyed by the area id as text, e.g. area 1203 goes in under "1203", so two
            // rows with the same id share one key.
            this.Records.Add(newRow.AreaId.ToString(), newRow);
        }
        // The parsing steps match LoadRecords, but this method returns false where LoadRecords
        // returns true.
        return false;
    }

    protected override bool LoadRecords(string json)
    {
        // The JSON must be an array at the top level; the cast gives null for any other shape, and
        // the Count check on the next line needs the list.
        List<object> array_data = Json.Deserialize(json) as List<object>;
        for (int i = 0; i < array_data.Count; ++i)
        {
            Dictionary<string, object> table_data = array_data[i] as Dictionary<string, object>;
            QuestArea newRow = new QuestArea(table_data);
            // Uses the same string key as ParseRecords, so a lookup by area id must pass the id as
            // decimal text.
            this.Records.Add(newRow.AreaId.ToString(), newRow);
        }
        // Returns true once every array item has been added to Records.
        return true;
    }


    protected override string BuildFileKey(string fileName)
    {
        // Puts the file name under a quest folder, e.g. "area" becomes "quest/area".
        return "quest/" + fileName;
    }
    #endregion

}
