/*
 * Maps one keyed raw-data record onto a card and its item entries, reading each key through the
 * inherited ObjectReader lookups into a typed read-only property. UnitCard.SetRawDataCopy calls
 * the base setter before any lookup, then reads scalars directly and guards optional keys with
 * HasKey. It parses list-valued keys element by element and builds nested item entries through
 * GetObjectList<ItemEntry>. A stats-only constructor builds a card without raw data. ItemEntry
 * holds an item id and a count, and each of its loaders pairs one base setter variant with one id
 * key and one count key.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Card record whose properties can only be set by its own constructors and SetRawDataCopy.
/// </summary>
public class UnitCard : ObjectReader
{
	// Properties
	public uint UserCardId { get; private set; }
	public uint UserId { get; private set; }
	public uint MstCardId { get; private set; }
	public float PersonalValueTotal { get; private set; }
	public List<uint> PersonalBonusIds { get; private set; }
	public string StoryIds { get; private set; }
	public int Level { get; private set; }
	public int TotalStats { get; private set; }
	public int Hp { get; private set; }
	public int Attack { get; private set; }
	public int Defense { get; private set; }
	public int Speed { get; private set; }
	public int Experience { get; private set; }
	public int EvolutionState { get; private set; }
	public int LimitBreakNum { get; private set; }
	public int MaxLimitBreakNum { get; private set; }
	public int MaxLevel { get; private set; }
	public uint SkillId { get; private set; }
	public string SkillInfo { get; private set; }
	public List<int> PersonalValueList { get; private set; }
	public int BreakawayState { get; private set; }
	public bool IsLocked { get; private set; }
	public List<ItemEntry> GetItemList { get; private set; }
	public int AcquisitionType { get; private set; }
	public int OpenStoryCount { get; private set; }
	public int MaxStoryCount { get; private set; }
	public uint CardNo { get; private set; }
	public string SpecialSkillInfo { get; private set; }
	public int IconType { get; private set; }
	public DateTime GetTime { get; private set; }

	public UnitCard()
	{
	}

	public UnitCard(object rawData) : base(rawData)
	{
	}

	/// <summary>
	/// Builds a card from stats alone. Every other property keeps its default, and TotalStats is
	/// the plain sum: for example 10 + 20 + 30 + 40 gives 100.
	/// </summary>
	public UnitCard(int level, int hp, int attack, int defense, int speed)
	{
		Level = level;
		Hp = hp;
		Attack = attack;
		Defense = defense;
		Speed = speed;
		// Five zeros, so PersonalValueList always holds five entries even when no raw data was
		// ever loaded.
		List<int> valueList = new List<int>();
		valueList.Add(0);
		valueList.Add(0);
		valueList.Add(0);
		valueList.Add(0);
		valueList.Add(0);
		PersonalValueList = valueList;
		GetItemList = new List<ItemEntry>();
		TotalStats = Hp + Attack + Defense + Speed;
	}

	/// <summary>
	/// These accessors return the stored property unchanged.
	/// </summary>
	public uint ReadCardNo()
	{
		return CardNo;
	}

	public int ReadTotalStats()
	{
		return TotalStats;
	}

	public uint ReadUserId()
	{
		return UserId;
	}

	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		UserCardId = this.GetValue<uint>("user_card_id");
		UserId = this.GetValue<uint>("user_id");
		MstCardId = this.GetValue<uint>("mst_card_id");
		PersonalValueTotal = this.GetValue<float>("personal_value_total");
		// If the key is absent the list is not replaced and keeps any earlier value. If the key is
		// present but the value is null, the result is an empty list.
		if (HasKey("personal_bonus_ids"))
		{
			PersonalBonusIds = new List<uint>();
			List<object> bonusIds = this.GetValue<List<object>>("personal_bonus_ids");
			if (bonusIds != null)
			{
				for (int i = 0; i < bonusIds.Count; i++)
				{
					if (bonusIds[i] != null)
					{
						// Null elements are skipped. Each remaining element goes through ToString
						// and uint.Parse, so a boxed 12 becomes 12u, and text that is not a
						// non-negative integer makes the parse throw.
						PersonalBonusIds.Add(uint.Parse(bonusIds[i].ToString()));
					}
				}
			}
		}
		if (HasKey("story_ids"))
		{
			StoryIds = this.GetValue<string>("story_ids");
		}
		Level = this.GetValue<int>("level");
		Hp = this.GetValue<int>("hp");
		Attack = this.GetValue<int>("atk");
		Defense = this.GetValue<int>("def");
		Speed = this.GetValue<int>("spd");
		// Recomputed from the four stats just read, so it matches this record. For example hp 500,
		// atk 120, def 80 and spd 60 give 760.
		TotalStats = Hp + Attack + Defense + Speed;
		Experience = this.GetValue<int>("exp");
		EvolutionState = this.GetValue<int>("evolution_state");
		LimitBreakNum = this.GetValue<int>("limit_break_num");
		MaxLevel = this.GetValue<int>("max_level");
		MaxLimitBreakNum = this.GetValue<int>("max_limit_break_num");
		if (HasKey("skill"))
		{
			SkillId = this.GetValue<uint>("skill");
		}
		SkillInfo = this.GetValue<string>("skill_info");
		// Same pattern as the bonus ids but with int.Parse, so negative values are accepted. When
		// present, this replaces any earlier list, including the five zeros from the stats
		// constructor.
		if (HasKey("personal_value_list"))
		{
			PersonalValueList = new List<int>();
			List<object> values = this.GetValue<List<object>>("personal_value_list");
			if (values != null)
			{
				for (int i = 0; i < values.Count; i++)
				{
					if (values[i] != null)
					{
						PersonalValueList.Add(int.Parse(values[i].ToString()));
					}
				}
			}
		}
		BreakawayState = this.GetValue<int>("breakaway_state");
		// Any nonzero flag counts as locked, so 2 gives true and 0 gives false.
		IsLocked = this.GetValue<int>("lock_flg") != 0;
		if (HasKey("get_item_list"))
		{
			// Nested entries come back as ItemEntry objects, and the list is replaced only when
			// the key exists.
			GetItemList = this.GetObjectList<ItemEntry>("get_item_list", null);
		}
		if (HasKey("get_type"))
		{
			AcquisitionType = this.GetValue<int>("get_type");
		}
		OpenStoryCount = this.GetValue<int>("open_story_count");
		MaxStoryCount = this.GetValue<int>("max_story_count");
		CardNo = this.GetValue<uint>("card_no");
		// These optional keys leave the previous property value in place when the key is missing.
		if (HasKey("specialSkillInfo"))
		{
			SpecialSkillInfo = this.GetValue<string>("specialSkillInfo");
		}
		if (HasKey("iconType"))
		{
			IconType = this.GetValue<int>("iconType");
		}
		GetTime = this.GetValue<DateTime>("getTime");
	}
}

/// <summary>
/// Item reference holding an id and a count, both settable only from within the class.
/// </summary>
public class ItemEntry : ObjectReader
{
	// Properties
	public uint MstItemId { get; private set; }
	public int Count { get; private set; }

	public ItemEntry()
	{
	}

	public ItemEntry(object rawData) : base(rawData)
	{
	}

	/// <summary>
	/// Each private setter assigns either MstItemId or Count; the loaders below call them
	/// interchangeably with direct assignment.
	/// </summary>
	private void SetItemId(uint value)
	{
		MstItemId = value;
	}

	private void SetMstItemId(uint value)
	{
		MstItemId = value;
	}

	private void SetAreaCount(int value)
	{
		Count = value;
	}

	private void SetCountValue(int value)
	{
		Count = value;
	}

	private void SetSingleCount(int value)
	{
		Count = value;
	}

	private void SetQuestCount(int value)
	{
		Count = value;
	}

	private void SetCardCount(int value)
	{
		Count = value;
	}

	private void SetEventCount(int value)
	{
		Count = value;
	}

	/// <summary>
	/// Every loader follows one shape: one base setter variant first, then one key read into
	/// MstItemId and one into Count. The loaders differ only in which base setter and which key
	/// strings they use.
	/// </summary>
	public virtual void LoadTwitterOption(object rawData)
	{
		base.SetRawData(rawData);
		MstItemId = this.GetValue<uint>("option_sns_url_ios_twitter");
		SetAreaCount(this.GetValue<int>("エリアマスタは読み込まれていない"));
	}

	public virtual void LoadVoiceDownload(object rawData)
	{
		base.SetRawDataCopy(rawData);
		SetItemId(this.GetValue<uint>("注意"));
		Count = this.GetValue<int>("voiceDownloadData");
	}

	public override void SetRawDataAlt(object rawData)
	{
		base.SetRawData(rawData);
		SetItemId(this.GetValue<uint>("raid_spr"));
		SetCountValue(this.GetValue<int>("unitEdit"));
	}

	public virtual void LoadServerSingle(object rawData)
	{
		base.SetRawDataCopy(rawData);
		SetItemId(this.GetValue<uint>("Server_"));
		SetSingleCount(this.GetValue<int>("single"));
	}

	public override void SetRawData(object rawData)
	{
		base.SetRawData(rawData);
		SetMstItemId(this.GetValue<uint>("wait"));
		SetQuestCount(this.GetValue<int>("quest/"));
	}

	public virtual void LoadAppVersion(object rawData)
	{
		base.SetRawData(rawData);
		MstItemId = this.GetValue<uint>("appVersion");
		SetCardCount(this.GetValue<int>("userCardDataList"));
	}

	/// <summary>
	/// Reads the item id from "mst_item_id" and the count from "count".
	/// </summary>
	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		MstItemId = this.GetValue<uint>("mst_item_id");
		Count = this.GetValue<int>("count");
	}

	public virtual void LoadRecoverTime(object rawData)
	{
		base.SetRawDataCopy(rawData);
		MstItemId = this.GetValue<uint>("0.000");
		SetCountValue(this.GetValue<int>("BpRecoverTime"));
	}

	public virtual void LoadDetailUrl(object rawData)
	{
		// Unlike the other loaders, this one calls the base SetRawDataAlt.
		base.SetRawDataAlt(rawData);
		SetMstItemId(this.GetValue<uint>("mst_card_level_id"));
		SetCountValue(this.GetValue<int>("detailUrl"));
	}

	public virtual void LoadEventPage(object rawData)
	{
		base.SetRawData(rawData);
		SetItemId(this.GetValue<uint>("up_limit"));
		SetEventCount(this.GetValue<int>("back_eventpage"));
	}

	/// <summary>
	/// All of these id accessors return MstItemId unchanged.
	/// </summary>
	public uint ReadMstItemId()
	{
		return MstItemId;
	}

	public uint ReadItemId()
	{
		return MstItemId;
	}

	public uint ReadItemKey()
	{
		return MstItemId;
	}

	public uint ReadItemCode()
	{
		return MstItemId;
	}

	public uint ReadItemSlot()
	{
		return MstItemId;
	}

	public uint ReadItemReference()
	{
		return MstItemId;
	}

	public uint ReadItemIdentity()
	{
		return MstItemId;
	}

	/// <summary>
	/// All of these count accessors return Count unchanged.
	/// </summary>
	public int ReadCountValue()
	{
		return Count;
	}

	public int ReadItemCount()
	{
		return Count;
	}

	public int ReadQuestValue()
	{
		return Count;
	}

	public int ReadRemaining()
	{
		return Count;
	}

	public int ReadEntryCount()
	{
		return Count;
	}
}
