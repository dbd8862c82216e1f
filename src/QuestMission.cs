/*
 * Quest mission master table: each object in a JSON array becomes a QuestMission row, built
 * through the base class's shared raw row and keyed by its mission_requirement_id as a string.
 * Files are looked up under "quest/".
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
using System;

public class QuestMission : MasterDataTable<QuestMission>
{
	public UInt32 MissionRequirementId { get; private set; }
	public string Title { get; private set; }
	public string Detail { get; private set; }

	public UInt32 GetMissionRequirementId()
	{
		return MissionRequirementId;
	}

	public string GetTitle()
	{
		return Title;
	}

	/// <summary>
	/// Expects a top-level JSON array of objects. Records.Add throws on a duplicate id; under
	/// OnAssetLoaded that marks the load invalid. A row without an id gets key "0".
	/// </summary>
	protected override bool LoadRecords(string json)
	{
		var records = Json.Deserialize(json) as List<object>;

		for( var i=0; i<records.Count; i++){
			var record = records[i] as Dictionary<string, object>;

			// The constructor reads back through the shared Instance row, so rows must be built
			// one at a time.
			QuestMission data = new QuestMission(record);
			Records.Add(data.MissionRequirementId.ToString(), data);			
		}		
		
		return true;
	}

	protected virtual bool LoadRecordsSkippingHeader(string json)
	{
		var records = Json.Deserialize(json) as List<object>;

		// Starts at index 1, so the first array element is skipped.
		for( var i=1; i<records.Count; i++){
			var record = records[i] as Dictionary<string, object>;
			
			QuestMission data = new QuestMission(record);
			Records.Add(data.MissionRequirementId.ToString(), data);			
		}		
		
		return true;
	}
	
	public QuestMission(){}
	public QuestMission(Dictionary<string, object> record)
	{
		// Stores the row on Instance; the GetRawValue calls below read it back from there.
		SetRawData(record);
		{
			MissionRequirementId = MasterDataTable<QuestMission>.GetRawValue< UInt32 >( "mission_requirement_id" );
			Title = MasterDataTable<QuestMission>.GetRawValue< string >( "quest_mission_title" );
			Detail = MasterDataTable<QuestMission>.GetRawValue< string >( "quest_mission_detail" );
		}
	}
	/// <summary>
	/// For key "10" this gives "quest/10", so the file is master/quest/10.json.
	/// </summary>
	protected override string BuildFileKey(string key)
	{
		return "quest/" + key;
	}
	protected virtual string BuildPaddedIdKey(string key)
	{
		// Adds nine zeros with no fixed width: "12" becomes "00000000012".
		return "000000000" + key;
	}
	protected virtual string BuildRaidBossNameKey(string key)
	{
		return "raid_boss_name" + key;
	}
	protected virtual string BuildTypeKey(string key)
	{
		return "type" + key;
	}
	protected virtual string BuildLogRegisterKey(string key)
	{
		return "Log Register" + key;
	}
	protected virtual string BuildLoginBonusFlagKey(string key)
	{
		return "isLoginBonusFlg" + key;
	}

}
