/*
 * Holds a list of InfoEntry objects read from raw data through ObjectReader. SetRawDataCopy and
 * the two Load methods each pass raw data to a base method, then replace the list with one read
 * under a different key.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class InfoCollection : ObjectReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<InfoEntry> items;

	[SpecialName]
	public List<InfoEntry> GetInfoItems()
	{
		return items;
	}

	[SpecialName]
	public void SetInfoItems(List<InfoEntry> value)
	{
		items = value;
	}

	[SpecialName]
	public List<InfoEntry> GetInfoItemsList()
	{
		return items;
	}

	[SpecialName]
	public List<InfoEntry> GetInfoItemsCopy()
	{
		return items;
	}

	/// <summary>
	/// Every getter returns this one list object, not a copy, so edits made through any of them
	/// show in all.
	/// </summary>
	public List<InfoEntry> Items
	{
		get
		{
			return items;
		}
		set
		{
			items = value;
		}
	}

	[SpecialName]
	public void SetItemsValue(List<InfoEntry> value)
	{
		items = value;
	}

	/// <summary>
	/// Unlike the parameterless constructor, this one assigns no empty list.
	/// </summary>
	public InfoCollection(object rawData)
		: base(rawData)
	{
	}

	public InfoCollection()
	{
		Items = new List<InfoEntry>();
	}

	[SpecialName]
	public void SetItemsBackup(List<InfoEntry> value)
	{
		items = value;
	}

	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		Items = GetObjectList<InfoEntry>("infoList", null);
	}

	[SpecialName]
	public List<InfoEntry> GetItemsView()
	{
		return items;
	}

	[SpecialName]
	public List<InfoEntry> GetItemsCache()
	{
		return items;
	}

	public virtual void LoadSkinshipItems(object rawData)
	{
		// Calls the base method directly, skipping this class's override and its infoList read.
		base.SetRawDataCopy(rawData);
		SetItemsList(GetObjectList<InfoEntry>("skinship/", null));
	}

	public virtual void LoadEventItems(object rawData)
	{
		base.SetRawDataAlt(rawData);
		SetItemsValue(GetObjectList<InfoEntry>("eventID", null));
	}

	[SpecialName]
	public void SetItemsList(List<InfoEntry> value)
	{
		items = value;
	}
}
