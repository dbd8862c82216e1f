using System;

public class IBannerData : ObjectReader
{
	public IBannerData(object data)
		: base(data)
	{
	}

	public IBannerData()
	{
	}

	/// <summary>
	/// Each call reads every property again from the keys below, so values from earlier data are
	/// replaced.
	/// </summary>
	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		MstEventId = GetValue<uint>("mstEventID");
		EventType = GetValue<int>("eventType");
		BannerImage = GetValue<string>("bannerImage");
		// Unlike the other keys, newflag is read through ReadFlagSecond rather than GetValue.
		IsNewFlag = ReadFlagSecond("newflag");
		StartTime = GetValue<DateTime>("startTime");
		SortOrder = GetValue<long>("sort");
		EventName = GetValue<string>("eventName");
	}

	/// <summary>
	/// All setters are private and are assigned only in SetRawDataCopy.
	/// </summary>
	public bool IsNewFlag { get; private set; }

	public long SortOrder { get; private set; }

	public int EventType { get; private set; }

	public string EventName { get; private set; }

	public uint MstEventId { get; private set; }

	public DateTime StartTime { get; private set; }

	public string BannerImage { get; private set; }
}
