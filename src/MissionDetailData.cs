/// <summary>
/// Adds the beginner mission detail id to the popup fields. It reads mst_beginner_mission_detail_id
/// as an unsigned value after the base class has read its own fields.
/// </summary>
public class MissionDetailData : MissionPopupData	{
	public override void SetRawDataCopy(object IKBIJCEGAAI)
	{
		base.SetRawDataCopy(IKBIJCEGAAI);
		MissionDetailId = this.GetValue<uint>("mst_beginner_mission_detail_id");
	}

	public uint MissionDetailId
	{
		get
		{
			return missionDetailId;
		}
		private set
		{
			missionDetailId = value;
		}
	}

	public MissionDetailData()
	{
	}

	public MissionDetailData(object IKBIJCEGAAI) : base(IKBIJCEGAAI)
	{
	}

	private uint missionDetailId;
}
