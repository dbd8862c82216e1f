/*
 * Turns a JSON array of mission rows into MissionMaster records, each read field by field from its
 * row dictionary, and stores them in the shared table keyed by area mission id. Callers can then
 * pull every mission whose area id matches a given value. LoadRecords must run first; until then
 * FindEntriesInArea logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionMaster : MasterDataTable<MissionMaster>
{
	public MissionMaster()
	{
	}

	public MissionMaster(object IKBIJCEGAAI)
	{
		this.SetRawData(IKBIJCEGAAI);
		this.AreaMissionId = MasterDataTable<MissionMaster>.GetRawValue<uint>("mst_area_mission_id");
		this.AreaId = MasterDataTable<MissionMaster>.GetRawValue<uint>("mst_area_id");
		this.MissionNo = MasterDataTable<MissionMaster>.GetRawValue<int>("mission_no");
		this.RequirementId = MasterDataTable<MissionMaster>.GetRawValue<uint>("mission_requirement_id");
		this.Param1 = MasterDataTable<MissionMaster>.GetRawValue<int>("param1");
		this.Param1Name = MasterDataTable<MissionMaster>.GetRawValue<string>("param1_name");
		this.Param2 = MasterDataTable<MissionMaster>.GetRawValue<int>("param2");
		this.Param2Name = MasterDataTable<MissionMaster>.GetRawValue<string>("param2_name");
		this.RewardPackId = MasterDataTable<MissionMaster>.GetRawValue<uint>("mst_reward_pack_id");
	}

	public uint AreaMissionId { get; private set; }

	public uint AreaId { get; private set; }

	public int MissionNo { get; private set; }

	public uint RequirementId { get; private set; }

	public int Param1 { get; private set; }

	public string Param1Name { get; private set; }

	public int Param2 { get; private set; }

	public string Param2Name { get; private set; }

	public uint RewardPackId { get; private set; }

	protected override bool LoadRecords(string FCJHKPMMEMB)
	{
		List<object> list = MiniJSON.Json.Deserialize(FCJHKPMMEMB) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			Dictionary<string, object> d = list[i] as Dictionary<string, object>;
			MissionMaster mission = new MissionMaster(d);
			// The key is the decimal text of AreaMissionId, so a row with id 1203 is stored under
			// "1203" and lookups must use that string form.
			this.Records.Add(mission.AreaMissionId.ToString(), mission);
		}
		return true;
	}

	protected override string BuildFileKey(string OMBIPHBFINP)
	{
		// For example, the name "missions" gives the key "quest/missions".
		return "quest/" + OMBIPHBFINP;
	}

	public static List<MissionMaster> FindEntriesInArea(uint EFFNOEMJJDN)
	{
		// Null here means the table is not loaded, while a loaded table with no matching area
		// yields an empty list.
		if (MasterDataTable<MissionMaster>.Instance.Records == null || MasterDataTable<MissionMaster>.Instance.Records.Count <= 0)
		{
			Debug.LogError("エリアマスタは読み込まれていない");
			return null;
		}
		List<MissionMaster> list = new List<MissionMaster>(MasterDataTable<MissionMaster>.Instance.Records.Values);
		List<MissionMaster> list2 = new List<MissionMaster>();
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].AreaId == EFFNOEMJJDN)
			{
				list2.Add(list[i]);
			}
		}
		return list2;
	}
}
