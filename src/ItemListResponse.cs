/*
 * Reads a response payload and exposes its "userItemList" entries as a list of ResponseItem
 * readers.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemListResponse : ObjectReader
{
	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		// Without this key, Items stays null rather than empty.
		if (!this.HasKey("userItemList"))
		{
			return;
		}
		this.Items = this.GetObjectList<ResponseItem>("userItemList", null);
	}

	public ItemListResponse(object data) : base(data)
	{
	}

	public ItemListResponse()
	{
	}

	public List<ResponseItem> Items { get; private set; }
}
