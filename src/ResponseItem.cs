/*
 * Reads one item entry from raw response data into typed properties, parsing the item id and
 * filling in a default colour when none is given.
 */
using UnityEngine;

public class ResponseItem : ObjectReader
{
	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		// uint.Parse throws unless the id string is a plain unsigned integer.
		this.ItemId = uint.Parse(this.GetValue<string>("mst_item_id"));
		this.Title = this.GetValue<string>("count");
		this.TimeLimit = this.GetValue<string>("limit_time");
		this.TimeColor = this.GetValue<string>("limit_time_color");
		// Both a null and an empty colour take the default.
		if (string.IsNullOrEmpty(this.TimeColor))
		{
			this.TimeColor = DefaultTimeColor;
		}
	}

	public ResponseItem()
	{
	}

	public ResponseItem(object data) : base(data)
	{
	}

	public uint ItemId { get; private set; }

	public string Title { get; private set; }

	public string TimeLimit { get; private set; }

	public string TimeColor { get; private set; }

	private const string DefaultTimeColor = "AA630A";
}
