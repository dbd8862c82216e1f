/*
 * Holds one row of card level master data (level id, level, rarity and cumulative experience) and
 * fills a keyed table of such rows from JSON text. Each record is built by handing one
 * deserialized JSON element to the data constructor, which stores it with SetRawData and then
 * reads four named columns from it. The loaders parse a JSON array and add every element, or every
 * element after the first, to the inherited Records, each keyed by the decimal string of its level
 * id. The path helpers only join fixed prefixes to a given name.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class CardData2 : MasterDataTable<CardData2>
{
	/// <summary>
	/// The backing fields are hidden from the debugger, so watch windows show only the matching
	/// properties rather than each value twice.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint cardLevelId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint level;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint rarity;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint totalExp;

	public uint CardLevelId
	{
		get
		{
			return cardLevelId;
		}
		private set
		{
			cardLevelId = value;
		}
	}

	public uint Level
	{
		get
		{
			return level;
		}
		private set
		{
			level = value;
		}
	}

	public uint Rarity
	{
		get
		{
			return rarity;
		}
		private set
		{
			rarity = value;
		}
	}

	public uint TotalExp
	{
		get
		{
			return totalExp;
		}
		private set
		{
			totalExp = value;
		}
	}

	/// <summary>
	/// Each Read method below returns one of the four fields unchanged. The suffix on the name does
	/// not affect the value, so for example ReadLevelForSave and ReadLevelForSort always agree.
	/// </summary>
	public uint ReadLevel()
	{
		return level;
	}

	public uint ReadTotalExp()
	{
		return totalExp;
	}

	public uint ReadLevelForSave()
	{
		return level;
	}

	public uint ReadCardLevelIdForSave()
	{
		return cardLevelId;
	}

	public uint ReadLevelForDisplay()
	{
		return level;
	}

	public uint ReadRarityForDisplay()
	{
		return rarity;
	}

	public uint ReadCardLevelIdForList()
	{
		return cardLevelId;
	}

	public uint ReadTotalExpForList()
	{
		return totalExp;
	}

	public uint ReadRarityForSort()
	{
		return rarity;
	}

	public uint ReadLevelForSort()
	{
		return level;
	}

	public uint ReadLevelForCheck()
	{
		return level;
	}

	public uint ReadRarityForCheck()
	{
		return rarity;
	}

	public uint ReadRarityForFilter()
	{
		return rarity;
	}

	public uint ReadTotalExpForFilter()
	{
		return totalExp;
	}

	public uint ReadRarityForSave()
	{
		return rarity;
	}

	public uint ReadTotalExpForSave()
	{
		return totalExp;
	}

	public uint ReadLevelForFilter()
	{
		return level;
	}

	public uint ReadLevelForList()
	{
		return level;
	}

	public uint ReadTotalExpForCheck()
	{
		return totalExp;
	}

	public uint ReadTotalExpForDisplay()
	{
		return totalExp;
	}

	public uint ReadRarityForList()
	{
		return rarity;
	}

	public uint ReadCardLevelIdForFilter()
	{
		return cardLevelId;
	}

	public uint ReadLevelForEdit()
	{
		return level;
	}

	public uint ReadRarityForEdit()
	{
		return rarity;
	}

	public uint ReadCardLevelIdForEdit()
	{
		return cardLevelId;
	}

	public uint ReadTotalExpForHistory()
	{
		return totalExp;
	}

	public uint ReadTotalExpForCard()
	{
		return totalExp;
	}

	public uint ReadTotalExpForPanel()
	{
		return totalExp;
	}

	public uint ReadTotalExpForBox()
	{
		return totalExp;
	}

	public uint ReadRarityForBox()
	{
		return rarity;
	}

	public uint ReadRarityForSlot()
	{
		return rarity;
	}

	public uint ReadLevelForSlot()
	{
		return level;
	}

	public uint ReadCardLevelIdForSlot()
	{
		return cardLevelId;
	}

	public uint ReadLevelForTile()
	{
		return level;
	}

	public uint ReadRarityForTile()
	{
		return rarity;
	}

	public uint ReadCardLevelIdForKey()
	{
		return cardLevelId;
	}

	public CardData2(object data)
	{
		// The raw object has to be stored first. The four GetRawValue calls are static and take no
		// record argument, so they read from whatever SetRawData has just set.
		SetRawData(data);
		// The JSON columns map to the properties as mst_card_level_id to CardLevelId, card_lv to
		// Level, card_rare to Rarity and total_exp to TotalExp. Each value is read as uint.
		CardLevelId = MasterDataTable<CardData2>.GetRawValue<uint>("mst_card_level_id");
		Level = MasterDataTable<CardData2>.GetRawValue<uint>("card_lv");
		Rarity = MasterDataTable<CardData2>.GetRawValue<uint>("card_rare");
		TotalExp = MasterDataTable<CardData2>.GetRawValue<uint>("total_exp");
	}

	public CardData2()
	{
		// A row built this way has every field set to zero, so its key would be "0".
		CardLevelId = 0u;
		Level = 0u;
		Rarity = 0u;
		TotalExp = 0u;
	}

	protected override bool LoadRecords(string json)
	{
		// The JSON must have an array at the top level. Each element is passed as-is to the data
		// constructor.
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			CardData2 card = new CardData2(list[i]);
			// The key is the level id written in decimal. A row with mst_card_level_id 1203 is
			// stored under "1203", so rows are looked up by id and not by their position in the
			// array.
			base.Records.Add(card.CardLevelId.ToString(), card);
		}
		return true;
	}

	/// <summary>
	/// The Import methods below repeat LoadRecords' parse-and-add loop. They differ only in the
	/// starting index (0 or 1), the accessor used for the key, which always returns cardLevelId,
	/// and the bool they return.
	/// </summary>
	protected virtual bool ImportAllRecords(string json)
	{
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			CardData2 card = new CardData2(list[i]);
			base.Records.Add(card.ReadCardLevelIdForKey().ToString(), card);
		}
		return false;
	}

	protected virtual bool ImportRecordsSkippingFirst(string json)
	{
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		// Starting at index 1 means the first array element never becomes a record. A one-element
		// array adds nothing, and a three-element array adds two rows.
		for (int i = 1; i < list.Count; i++)
		{
			CardData2 card = new CardData2(list[i]);
			base.Records.Add(card.CardLevelId.ToString(), card);
		}
		return false;
	}

	protected virtual bool ImportRecordsSkippingFirstById(string json)
	{
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 1; i < list.Count; i++)
		{
			CardData2 card = new CardData2(list[i]);
			base.Records.Add(card.ReadCardLevelIdForList().ToString(), card);
		}
		return true;
	}

	protected virtual bool ImportLevelRecordsFromZero(string json)
	{
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			CardData2 card = new CardData2(list[i]);
			base.Records.Add(card.CardLevelId.ToString(), card);
		}
		return true;
	}

	protected virtual bool ImportLevelRecordsSkippingFirst(string json)
	{
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 1; i < list.Count; i++)
		{
			CardData2 card = new CardData2(list[i]);
			base.Records.Add(card.CardLevelId.ToString(), card);
		}
		return false;
	}

	protected virtual bool ImportRecordsFromZero(string json)
	{
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			CardData2 card = new CardData2(list[i]);
			base.Records.Add(card.ReadCardLevelIdForKey().ToString(), card);
		}
		return false;
	}

	protected virtual bool ImportRecordsSkippingFirstByLevel(string json)
	{
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 1; i < list.Count; i++)
		{
			CardData2 card = new CardData2(list[i]);
			base.Records.Add(card.CardLevelId.ToString(), card);
		}
		return true;
	}

	protected virtual bool ImportCardIdRecords(string json)
	{
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			CardData2 card = new CardData2(list[i]);
			base.Records.Add(card.ReadCardLevelIdForFilter().ToString(), card);
		}
		return false;
	}

	protected override string BuildFileKey(string name)
	{
		// This forms the key under which this table's data is located, for example "levels"
		// becomes "card/levels".
		return "card/" + name;
	}

	protected virtual string EnemyIdKey(string name)
	{
		// The helpers from here on concatenate with no separator unless the prefix ends in "/", so
		// "hp" with "Max" gives "hpMax".
		return "mst_enemy_id" + name;
	}

	protected virtual string GetPath(string name)
	{
		return "path" + name;
	}

	protected virtual string ListImagePath(string name)
	{
		return "list_image" + name;
	}

	protected virtual string BossRecoveryPath(string name)
	{
		return "eventRaid/bossRecovery" + name;
	}

	protected virtual string MenuPreboxEmptyPath(string name)
	{
		return "menu_prebox_recieved_empty" + name;
	}

	protected virtual string HpKey(string name)
	{
		return "hp" + name;
	}

	protected virtual string DownloadPath(string name)
	{
		return "download/" + name;
	}

	protected virtual string BackDataPath(string name)
	{
		return "back_data" + name;
	}

	protected virtual string ObjectPath(string name)
	{
		// The prefix begins with a space, so the result always starts with " Object".
		return " Object" + name;
	}
}
