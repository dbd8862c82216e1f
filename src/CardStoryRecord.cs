/*
 * Holds one card story entry read from a keyed raw data object, exposing its id, name, open and
 * new flags, requirement, number and list image path as properties that only SetRawDataCopy sets.
 */
using UnityEngine;
public class CardStoryRecord : ObjectReader
{
	public uint CardStoryId
	{
		get;
		private set;
	}

	public string Name
	{
		get;
		private set;
	}

	public bool IsOpen
	{
		get;
		private set;
	}

	public string Requirement
	{
		get;
		private set;
	}

	public int Number
	{
		get;
		private set;
	}

	public string ImagePath
	{
		get;
		private set;
	}

	public bool IsNew
	{
		get;
		private set;
	}

	/// <summary>
	/// Leaves every property at its default until SetRawDataCopy is called.
	/// </summary>
	public CardStoryRecord()
	{
	}

	public CardStoryRecord(object data) : base(data)
	{
		this.SetRawDataCopy(data);
	}

	public override void SetRawDataCopy(object data)
	{
		// The base copy runs before the key lookups below, which read through inherited helpers.
		base.SetRawDataCopy(data);
		this.CardStoryId = this.GetValue<uint>("mst_card_story_id");
		this.Name = this.GetValue<string>("card_story_name");
		this.IsOpen = this.ReadFlagSecond("open_flg");
		this.Requirement = this.GetValue<string>("necessary_personal");
		this.Number = this.GetValue<int>("card_story_number");
		this.ImagePath = this.GetValue<string>("list_image");
		this.IsNew = this.ReadFlagSecond("new_flg");
	}
}
