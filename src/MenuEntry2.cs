using System.Collections.Generic;

public class MenuEntry2 : ObjectReader
{
	public class MenuDetail : ObjectReader
	{
		public uint MasterId
		{
			get;
			private set;
		}

		public string PrimaryText
		{
			get;
			private set;
		}

		public ClearStatus Kind
		{
			get;
			private set;
		}

		public string SecondaryText
		{
			get;
			private set;
		}

		public MenuDetail()
		{
			// Without raw data, the master id defaults to 1, the texts stay null and Kind keeps
			// its zero value.
			MasterId = 1u;
		}

		public MenuDetail(object rawData) : base(rawData)
		{
		}

		public override void SetRawDataCopy(object rawData)
		{
			base.SetRawDataCopy(rawData);
			MasterId = GetValue<uint>("mst_beginner_mission_id");
			// The stored integer is cast straight to ClearStatus, and C# does not check the range,
			// so an unlisted number is kept as is.
			Kind = (ClearStatus)GetValue<int>("beginner_mission_receive_type");
			// PrimaryText and SecondaryText are read from the image keys, not from text keys.
			PrimaryText = GetValue<string>("background_image");
			SecondaryText = GetValue<string>("complete_image");
		}
	}

	public string Message
	{
		get;
		private set;
	}

	public MenuDetail Detail { get; private set; }

	public List<MissionDetailData> DetailList { get; private set; }

	public MenuEntry2()
	{
	}

	public MenuEntry2(object rawData) : base(rawData)
	{
	}

	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		Message = GetValue<string>("message");
		// The nested object goes to MenuDetail, which reads its own fields from it.
		Detail = new MenuDetail(GetValue<object>("beginnerMission"));
		DetailList = GetObjectList<MissionDetailData>("beginnerMissionDetailList", null);
	}
}
