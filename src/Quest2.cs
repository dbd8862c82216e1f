/*
 * Turns a JSON array of quest master-data records into Quest2 objects and stores them in the base
 * table's Records, keyed by the quest id as a string. Each object is built by handing its record
 * to SetRawData and then reading named fields through GetRawValue, which takes no record argument
 * and so reads what SetRawData just stored. The many Get* methods return the stored properties
 * unchanged. Reward lookups pass this quest's id to QuestArea.FindByQuestId.
 */
using System;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public class Quest2 : MasterDataTable<Quest2>
{
	/// <summary>
	/// GetRewards, GetRewardsForQuest and FetchRewards all pass the same QuestId value, so they
	/// return the same lookup result.
	/// </summary>
	public List<QuestArea> GetRewards()
	{
		return QuestArea.FindByQuestId(this.GetQuestIdSource());
	}

	public List<QuestArea> GetRewardsForQuest()
	{
		return QuestArea.FindByQuestId(this.QuestId);
	}

	public List<QuestArea> FetchRewards()
	{
		return QuestArea.FindByQuestId(this.GetQuestIdSource());
	}

	/// <summary>
	/// Prefixes the key with a folder-style segment, so key "101" becomes "quest/101".
	/// </summary>
	protected override string BuildFileKey(string key)
	{
		return "quest/" + key;
	}

	/// <summary>
	/// These key helpers concatenate with no separator: "still_new" plus "5" gives "still_new5",
	/// and FormatIdKey("5") gives "id5".
	/// </summary>
	protected virtual string FormatStillNewKey(string key)
	{
		return "still_new" + key;
	}

	protected virtual string FormatGachaConsumeItemKey(string key)
	{
		return "gacha_consume_item_mai" + key;
	}

	protected virtual string FormatIdKey(string key)
	{
		return "id" + key;
	}

	/// <summary>
	/// Walks every element from index 0 and stores each as a Quest2 under its QuestId. It returns
	/// true once the loop finishes.
	/// </summary>
	protected override bool LoadRecords(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			Dictionary<string, object> dictionary = list[i] as Dictionary<string, object>;
			Quest2 quest = new Quest2(dictionary);
			// The key is the decimal text of QuestId, so a quest id of 1203 is stored under
			// "1203".
			base.Records.Add(quest.QuestId.ToString(), quest);
		}
		return true;
	}

	/// <summary>
	/// Unlike LoadRecords, the loop starts at index 1, so element 0 is never stored. The method
	/// returns false once the loop ends.
	/// </summary>
	protected virtual bool ParseQuestListByQuestId(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 1; i < list.Count; i++)
		{
			Dictionary<string, object> dictionary = list[i] as Dictionary<string, object>;
			Quest2 quest = new Quest2(dictionary);
			// GetQuestIdSource returns QuestId, so the keys match those LoadRecords would produce.
			base.Records.Add(quest.GetQuestIdSource().ToString(), quest);
		}
		return false;
	}

	/// <summary>
	/// Same steps as ParseQuestListByQuestId. GetQuestIdValue also returns QuestId, so both methods
	/// produce identical keys for the same input.
	/// </summary>
	protected virtual bool ParseQuestListById(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 1; i < list.Count; i++)
		{
			Dictionary<string, object> dictionary = list[i] as Dictionary<string, object>;
			Quest2 quest = new Quest2(dictionary);
			base.Records.Add(quest.GetQuestIdValue().ToString(), quest);
		}
		return false;
	}

	public Quest2(object data)
	{
		// The raw record must be set before the reads below, because each GetRawValue call names
		// only a field key.
		base.SetRawData(data);
		this.QuestId = MasterDataTable<Quest2>.GetRawValue<uint>("mst_quest_id");
		this.SortNo = MasterDataTable<Quest2>.GetRawValue<int>("sort_no");
		this.QuestName = MasterDataTable<Quest2>.GetRawValue<string>("quest_name");
		this.Description = MasterDataTable<Quest2>.GetRawValue<string>("description");
		this.QuestType = MasterDataTable<Quest2>.GetRawValue<uint>("quest_type");
		this.QuestTitle = MasterDataTable<Quest2>.GetRawValue<string>("quest_title");
		// StartTime and EndTime are read directly as DateTime values. Nothing here checks that the
		// start comes before the end.
		this.StartTime = MasterDataTable<Quest2>.GetRawValue<DateTime>("start_time");
		this.EndTime = MasterDataTable<Quest2>.GetRawValue<DateTime>("end_time");
		// WeekCds and Hours are kept as the raw strings from the record. Nothing here parses them.
		this.WeekCds = MasterDataTable<Quest2>.GetRawValue<string>("week_cds");
		this.Hours = MasterDataTable<Quest2>.GetRawValue<string>("hours");
	}

	/// <summary>
	/// Leaves every property at its default: QuestId and SortNo are 0, the strings are null, and
	/// the times are DateTime.MinValue.
	/// </summary>
	public Quest2()
	{
	}

	/// <summary>
	/// Only the data constructor assigns this, and its value becomes the Records key in
	/// LoadRecords.
	/// </summary>
	public uint QuestId { get; private set; }

	public uint GetQuestIdSource() {
		return this.QuestId;
	}

	public uint GetQuestIdValue() {
		return this.QuestId;
	}

	public uint GetQuestIdFinal() {
		return this.QuestId;
	}

	public uint GetQuestId() {
		return this.QuestId;
	}

	public int SortNo { get; private set; }

	public int GetSortNoSource() {
		return this.SortNo;
	}

	public int GetSortNo() {
		return this.SortNo;
	}

	public int GetSortNoValue() {
		return this.SortNo;
	}

	public string QuestName { get; private set; }

	public string GetQuestNameDisplay() {
		return this.QuestName;
	}

	public string GetQuestNameOriginal() {
		return this.QuestName;
	}

	public string GetQuestNameRaw() {
		return this.QuestName;
	}

	public string GetQuestNameSource() {
		return this.QuestName;
	}

	public string GetQuestNameCopy() {
		return this.QuestName;
	}

	public string GetQuestNameFinal() {
		return this.QuestName;
	}

	public string GetQuestNameAlt() {
		return this.QuestName;
	}

	public string GetQuestNameForLookup() {
		return this.QuestName;
	}

	public string GetQuestName() {
		return this.QuestName;
	}

	public string Description { get; private set; }

	public string GetDescriptionText() {
		return this.Description;
	}

	public string GetDescriptionSource() {
		return this.Description;
	}

	public string GetDescriptionFinal() {
		return this.Description;
	}

	public uint QuestType { get; private set; }

	public uint GetQuestTypeValue() {
		return this.QuestType;
	}

	public uint GetQuestTypeRaw() {
		return this.QuestType;
	}

	public uint GetQuestTypeAlt() {
		return this.QuestType;
	}

	public uint GetQuestTypeDisplay() {
		return this.QuestType;
	}

	public uint GetQuestTypeCopy() {
		return this.QuestType;
	}

	public string QuestTitle { get; private set; }

	public string GetQuestTitle() {
		return this.QuestTitle;
	}

	public string GetQuestTitleForLookup() {
		return this.QuestTitle;
	}

	public string GetQuestTitleText() {
		return this.QuestTitle;
	}

	public string GetQuestTitleDisplay() {
		return this.QuestTitle;
	}

	public string GetQuestTitleSource() {
		return this.QuestTitle;
	}

	public string GetQuestTitleFinal() {
		return this.QuestTitle;
	}

	public string Hours { get; private set; }

	public string GetHoursText() {
		return this.Hours;
	}

	public string GetHours() {
		return this.Hours;
	}

	public DateTime StartTime { get; private set; }

	public DateTime GetStartTimeSource() {
		return this.StartTime;
	}

	public DateTime GetStartTimeValue() {
		return this.StartTime;
	}

	public DateTime GetStartTime() {
		return this.StartTime;
	}

	public DateTime EndTime { get; private set; }

	public DateTime GetEndTimeSource() {
		return this.EndTime;
	}

	public DateTime GetEndTimeValue() {
		return this.EndTime;
	}

	public DateTime GetEndTime() {
		return this.EndTime;
	}

	public string WeekCds { get; private set; }

	public string GetWeekCdsSource() {
		return this.WeekCds;
	}

	public string GetWeekCdsRaw() {
		return this.WeekCds;
	}

	public string GetWeekCdsText() {
		return this.WeekCds;
	}

	public string GetWeekCds() {
		return this.WeekCds;
	}
}
