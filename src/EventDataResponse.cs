using System.Collections.Generic;

/// <summary>
/// Wraps a raw data object and exposes its event-related values as typed properties, which
/// SetRawDataCopy rebuilds.
/// </summary>
public class EventDataResponse : ObjectReader
{
	public bool IsActive { get; set; }

	/// <summary>
	/// Has a private setter and is assigned only in SetRawDataCopy, from the "btr_event_id" key.
	/// </summary>
	public uint BtrEventId { get; private set; }

	public List<RewardPresentData> AreaRewards { get; set; }

	public List<RewardPresentData> WaveRewards { get; set; }

	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		// Clearing these first means a value left over from an earlier call can't survive when the
		// new data lacks its key.
		UserInfo = null;
		WaveRewards = null;
		MissionInfo = null;
		CardDataList = null;
		HelpUserData = null;
		AreaRewards = null;
		EventData = null;
		QuestId = GetValue<uint>("questID");
		AreaId = GetValue<uint>("areaID");
		// UserInfo is built only when the key exists and its value is non-null; otherwise it keeps
		// the null set above.
		if (HasKey("userInfo"))
		{
			object obj = GetValue<object>("userInfo");
			if (obj != null)
			{
				UserInfo = new LevelUpResponse(obj);
			}
		}
		if (HasKey("missionInfo"))
		{
			object obj2 = GetValue<object>("missionInfo");
			if (obj2 != null)
			{
				MissionInfo = new DataResponse(obj2);
			}
		}
		if (HasKey("cardDataList"))
		{
			object obj3 = GetValue<object>("cardDataList");
			if (obj3 != null)
			{
				CardDataList = GetObjectList<ScreenParamLoader>("cardDataList", null);
			}
		}
		if (HasKey("helpUserData"))
		{
			object obj4 = GetValue<object>("helpUserData");
			if (obj4 != null)
			{
				HelpUserData = new UserCardModel(obj4);
			}
		}
		// Unlike the blocks above, the list is read whenever the key exists, with no null check on
		// the value.
		if (HasKey("waveReward"))
		{
			WaveRewards = GetObjectList<RewardPresentData>("waveReward", null);
		}
		if (HasKey("areaReward"))
		{
			AreaRewards = GetObjectList<RewardPresentData>("areaReward", null);
		}
		// RaidBossData isn't cleared above, so the else branch resets it here.
		object obj5 = GetValue<object>("raidBossData");
		if (obj5 != null)
		{
			RaidBossData = new RaidBossData(obj5);
		}
		else
		{
			RaidBossData = null;
		}
		if (HasKey("eventData"))
		{
			// Wrapped whenever the key exists, even if its value is null.
			EventData = new ScreenPresenter(GetValue<object>("eventData"));
		}
		BtrEventId = GetValue<uint>("btr_event_id");
	}

	public uint QuestId { get; set; }

	public LevelUpResponse UserInfo { get; private set; }

	public UserCardModel HelpUserData { get; set; }

	public EventDataResponse(object data)
		: base(data)
	{
	}

	public EventDataResponse()
	{
		UserInfo = null;
		WaveRewards = null;
		MissionInfo = null;
		CardDataList = null;
		HelpUserData = null;
		EventData = null;
	}

	public RaidBossData RaidBossData { get; set; }

	public DataResponse MissionInfo { get; private set; }

	public uint AreaId { get; set; }

	public ScreenPresenter EventData { get; private set; }

	public List<ScreenParamLoader> CardDataList { get; set; }
}
