using System.Collections.Generic;

/// <summary>
/// Exposes a flag and two record lists read from raw data; the setters are private, so within this
/// class only SetRawDataCopy assigns Flag, Items and Entries.
/// </summary>
public class ScreenDataLoader : ObjectReader
{
	private bool flag;
	private string label;

	private List<ShopProductRecord> items;

	private List<ConfigRecord2> entries;

	public ScreenDataLoader()
	{
	}

	public ScreenDataLoader(object rawData) : base(rawData)
	{
	}

	public string Label
	{
		get
		{
			return label;
		}
		private set
		{
			label = value;
		}
	}

	public List<ShopProductRecord> Items
	{
		get
		{
			return items;
		}
		private set
		{
			items = value;
		}
	}

	public List<ConfigRecord2> Entries
	{
		get
		{
			return entries;
		}
		private set
		{
			entries = value;
		}
	}

	public bool Flag
	{
		get
		{
			return flag;
		}
		private set
		{
			flag = value;
		}
	}

	public override void SetRawDataCopy(object rawData)
	{
		// The base class takes the new data before the three lookups below read their keys.
		base.SetRawDataCopy(rawData);
		Flag = GetValue<bool>("overFlg");
		// Passes null as the second argument to each list lookup.
		Items = GetObjectList<ShopProductRecord>("shopDataList", null);
		Entries = GetObjectList<ConfigRecord2>("shopBannerDataList", null);
	}
}
