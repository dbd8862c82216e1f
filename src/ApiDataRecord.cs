/// <summary>
/// Extends mission popup data with a daily mission detail id, a count and a maximum count, filled
/// in SetRawDataCopy by keyed reads after the base copy runs.
/// </summary>
public class ApiDataRecord : MissionPopupData
{
	public uint MissionDetailId { get; private set; }
	
	public int Count { get; private set; }
	
	public int MaxCount { get; private set; }
	
	public ApiDataRecord(object data)
		: base(data)
	{
	}
	
	public ApiDataRecord()
	{
	}
	
	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		MissionDetailId = GetValue<uint>("mst_daily_mission_detail_id");
		Count = GetValue<int>("count");
		MaxCount = GetValue<int>("maxCount");
	}
}
