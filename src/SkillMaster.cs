/*
 * Defines skill records built from a JSON array. Each array element becomes one SkillMaster whose
 * fields are read by column name from that element, and the record is stored in Records keyed by
 * its Id as a string.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SkillMaster : MasterDataTable<SkillMaster>
{
    protected override bool LoadRecords(string json)
    {
            // The JSON text must deserialize to a list, and each element of that list is one raw
            // record.
            List<object> list = MiniJSON.Json.Deserialize(json) as List<object>; for (int i = 0; i < list.Count; i++)
            {
                System.Object rawRecord = list[i];
                SkillMaster record = new SkillMaster(rawRecord);
                // The key is Id's decimal string, so Id 12 is stored under "12".
                Records.Add(record.Id.ToString(), record);
        }

        return true;
    }
    
    protected override string BuildFileKey(string key)
    {
        // A key of "x" gives the file key "card/x".
        return "card/" + key;
    }

    public uint Id { get; set; }

    public string Info { get; set; }

    public int ConditionType { get; set; }

    public int EffectType { get; set; }

    public int Rate { get; set; }

    public int Condition1 { get; set; }

    public int Condition2 { get; set; }

    public int Effect1 { get; set; }

    public int Effect2 { get; set; }

    public uint IconId { get; set; }

    
    
    /// <summary>
    /// Leaves every field zero or empty, with Info set to an empty string rather than null.
    /// </summary>
    public SkillMaster()
    {
        this.Id = 0u;
        Info = string.Empty;
        ConditionType = 0;
        EffectType = 0;
        Rate = 0;
        Condition1 = 0;
        Condition2 = 0;
        Effect1 = 0;
        Effect2 = 0;
        IconId = 0u;
    }
    
    public SkillMaster(System.Object rawData)
    {
        // The raw data is set before the lookups below, each of which reads one named column.
        SetRawData(rawData);

        this.Id=GetRawValue<uint>("mst_skill_id");
        this.Info=GetRawValue<string>("skill_info");
        this.ConditionType=GetRawValue<int>("skill_condition_type");
        this.EffectType=GetRawValue<int>("skill_effect_type");
        this.Rate=GetRawValue<int>("skill_rate");
        this.Condition1=GetRawValue<int>("skill_condition1");
        this.Condition2=GetRawValue<int>("skill_condition2");
        this.Effect1=GetRawValue<int>("skill_effect1");
        this.Effect2=GetRawValue<int>("skill_effect2");
        this.IconId=GetRawValue<uint>("skill_icon_id");
    }
    
}
