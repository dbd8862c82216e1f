/*
 * Reads a uint ID, a MissionData list and a string from raw object data, refreshing all three
 * properties each time new raw data is set.
 */
using System.Collections.Generic;

public class ResourceScreen : ObjectReader
{
	public ResourceScreen()
	{
	}

	public ResourceScreen(object rawData) : base(rawData)
	{
	}

	public uint Id { get; private set; }

	public List<MissionData> Items { get; private set; }

	public string Caption { get; private set; }

	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		this.Id = base.GetValue<uint>("questID");
		this.Items = base.GetObjectList<MissionData>("areaList", null);
		// Caption is read from the "listImage" key.
		this.Caption = base.GetValue<string>("listImage");
	}
}
