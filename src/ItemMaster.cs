/*
 * Loads item rows from a JSON array into records keyed by item id, as a MasterDataTable subclass.
 * LoadRecords and its two variants deserialize the text with MiniJSON, build one ItemMaster per
 * array element through the object constructor, and add it to the inherited Records under its id
 * string. The constructor fills the privately set properties from named fields, after which the
 * many Get methods only read them back. The Build methods make string keys and labels by putting a
 * fixed prefix before a name.
 */
using MiniJSON;
using System;
using System.Collections.Generic;

public class ItemMaster : MasterDataTable<ItemMaster>
{
	public enum ItemCategory
	{
		PURCHASE,
		PURCHASE_FREE,
		ITEM,
		STORY_KEY,
		GACHA_POINT,
		MAGIC_CRYSTAL,
		GACHA_UNION_TICKET,
		BP,
		SP,
		EVENT_POINT
	}

	public uint ItemId
	{
		get;
		private set;
	}

	public string ItemName
	{
		get;
		private set;
	}

	public string ItemDescription
	{
		get;
		private set;
	}

	public int ItemType
	{
		get;
		private set;
	}

	public int ItemValue
	{
		get;
		private set;
	}

	public int LimitTime
	{
		get;
		private set;
	}

	public int LimitCount
	{
		get;
		private set;
	}

	public int OnedayUsed
	{
		get;
		private set;
	}

	public uint ResourceId
	{
		get;
		private set;
	}

	public DateTime ViewStart
	{
		get;
		private set;
	}

	public DateTime ViewEnd
	{
		get;
		private set;
	}

	/// <summary>
	/// Every Get method below returns one property as it is; numbered variants such as
	/// GetLimitCountThird give the same value as their unnumbered form, so callers may use any of
	/// them.
	/// </summary>
	public int GetLimitCountThird()
	{
		return LimitCount;
	}

	public uint GetItemId()
	{
		return ItemId;
	}

	public int GetItemType()
	{
		return ItemType;
	}

	public int GetLimitTimeThird()
	{
		return LimitTime;
	}

	public uint GetItemIdSecond()
	{
		return ItemId;
	}

	public int GetOnedayUsedSecond()
	{
		return OnedayUsed;
	}

	public string GetItemDescription()
	{
		return ItemDescription;
	}

	public string GetItemName()
	{
		return ItemName;
	}

	public int GetItemValue()
	{
		return ItemValue;
	}

	public int GetItemValueSecond()
	{
		return ItemValue;
	}

	public int GetLimitTimeSecond()
	{
		return LimitTime;
	}

	public string GetItemDescriptionThird()
	{
		return ItemDescription;
	}

	public int GetLimitCount()
	{
		return LimitCount;
	}

	public int GetLimitCountFourth()
	{
		return LimitCount;
	}

	public int GetLimitCountSecond()
	{
		return LimitCount;
	}

	public string GetItemNameSecond()
	{
		return ItemName;
	}

	public string GetItemNameThird()
	{
		return ItemName;
	}

	public string GetItemDescriptionSecond()
	{
		return ItemDescription;
	}

	public DateTime GetViewEndThird()
	{
		return ViewEnd;
	}

	public DateTime GetViewEndSixth()
	{
		return ViewEnd;
	}

	public DateTime GetViewEnd()
	{
		return ViewEnd;
	}

	public DateTime GetViewEndSecond()
	{
		return ViewEnd;
	}

	public DateTime GetViewEndFifth()
	{
		return ViewEnd;
	}

	public int GetLimitTime()
	{
		return LimitTime;
	}

	public DateTime GetViewEndFourth()
	{
		return ViewEnd;
	}

	public uint GetResourceId()
	{
		return ResourceId;
	}

	public uint GetResourceIdSecond()
	{
		return ResourceId;
	}

	public uint GetResourceIdThird()
	{
		return ResourceId;
	}

	public uint GetResourceIdFourth()
	{
		return ResourceId;
	}

	public DateTime GetViewStartFourth()
	{
		return ViewStart;
	}

	public DateTime GetViewStartSecond()
	{
		return ViewStart;
	}

	public DateTime GetViewStartThird()
	{
		return ViewStart;
	}

	public DateTime GetViewStartFifth()
	{
		return ViewStart;
	}

	public int GetLimitCountFifth()
	{
		return LimitCount;
	}

	public int GetOnedayUsed()
	{
		return OnedayUsed;
	}

	public int GetOnedayUsedThird()
	{
		return OnedayUsed;
	}

	public int GetOnedayUsedFourth()
	{
		return OnedayUsed;
	}

	public uint GetItemIdThird()
	{
		return ItemId;
	}

	public uint GetItemIdFourth()
	{
		return ItemId;
	}

	public uint GetItemIdFifth()
	{
		return ItemId;
	}

	public uint GetItemIdSixth()
	{
		return ItemId;
	}

	protected override bool LoadRecords(string json)
	{
		// The JSON text must have an array at its top level; any other shape makes the as-cast
		// yield null, and list.Count then throws.
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object keyValuePair = list[i];
			ItemMaster item = new ItemMaster(keyValuePair);
			// The key is the decimal text of the id, so an item with mst_item_id 1001 is stored
			// under "1001".
			Records.Add(item.ItemId.ToString(), item);
		}
		return true;
	}

	protected virtual bool ParseItems(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object keyValuePair = list[i];
			ItemMaster item = new ItemMaster(keyValuePair);
			// Keys the same way as LoadRecords, because GetItemIdSixth returns ItemId.
			Records.Add(item.GetItemIdSixth().ToString(), item);
		}
		return true;
	}

	protected virtual bool ParseItemsFromRowOne(string json)
	{
		List<object> list = Json.Deserialize(json) as List<object>;
		// Starting at index 1 skips the first array element: a three-element array adds only
		// elements 1 and 2.
		for (int i = 1; i < list.Count; i++)
		{
			object keyValuePair = list[i];
			ItemMaster item = new ItemMaster(keyValuePair);
			Records.Add(item.GetItemIdFifth().ToString(), item);
		}
		return true;
	}

	protected override string BuildFileKey(string name)
	{
		// Example: name "potion" gives "item/potion".
		return "item/" + name;
	}

	protected virtual string BuildActorsTeamTypeKey(string name)
	{
		// Joins with no separator: name "Red" gives "actorsTeamTypeRed"; BuildGoldKey and
		// BuildConfirmLabel below join the same way.
		return "actorsTeamType" + name;
	}

	protected virtual string BuildGoldKey(string name)
	{
		return "gold" + name;
	}

	protected virtual string BuildConfirmLabel(string name)
	{
		return "確認" + name;
	}

	/// <summary>
	/// Leaves every property at its default: 0 for numbers, null for strings, DateTime.MinValue for
	/// dates.
	/// </summary>
	public ItemMaster()
	{
	}

	public ItemMaster(object data)
	{
		// SetRawData runs before the GetRawValue calls, and each following line reads one named
		// field converted to the property's type.
		SetRawData(data);
		ItemId = GetRawValue<uint>("mst_item_id");
		ItemName =GetRawValue<string>("item_name");
		ItemDescription =GetRawValue<string>("item_description");
		ItemType =GetRawValue<int>("item_type");
		ItemValue = GetRawValue<int>("item_value");
		LimitTime =GetRawValue<int>("item_limit_time");
		LimitCount =GetRawValue<int>("item_limit_count");
		OnedayUsed =GetRawValue<int>("item_oneday_used");
		ResourceId =GetRawValue<uint>("item_resource_id");
		ViewStart =GetRawValue<DateTime>("view_start_datetime");
		ViewEnd =GetRawValue<DateTime>("view_end_datetime");
	}
}
