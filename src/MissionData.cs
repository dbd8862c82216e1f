/*
 * Loads one mission record from raw data through the ObjectReader base: SetRawDataCopy reads each
 * keyed value into a property whose setter is private, so the values change only when raw data is
 * set again. The three completion flags are also gathered into MissionFlags so they can be read by
 * index.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class MissionData : ObjectReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint areaId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool mission1Complete;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool mission2Complete;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool mission3Complete;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<bool> missionFlags;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int bpCost;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool possibleFlag;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<MasterDataRecord> enemyList;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private RewardPresentData rewards;

	public bool PossibleFlag
	{
		get
		{
			return possibleFlag;
		}
		private set
		{
			possibleFlag = value;
		}
	}

	/// <summary>
	/// The getter returns the stored list itself, so changes a caller makes to it show up in this
	/// object.
	/// </summary>
	public List<MasterDataRecord> EnemyList
	{
		get
		{
			return enemyList;
		}
		private set
		{
			enemyList = value;
		}
	}

	public MissionData(object rawData)
		: base(rawData)
	{
	}

	/// <summary>
	/// Each call builds a new MissionFlags list and a new Rewards object, so references taken from
	/// an earlier call keep the old data.
	/// </summary>
	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		AreaId = GetValue<uint>("areaID");
		Mission1Complete = ReadFlagSecond("mission1_complete_flg");
		Mission2Complete = ReadFlagSecond("mission2_complete_flg");
		Mission3Complete = ReadFlagSecond("mission3_complete_flg");
		BpCost = GetValue<int>("useBp");
		MissionFlags = new List<bool>();
		// The order matches the mission number, so MissionFlags[0] is Mission1Complete. The values
		// are copied, which is why the three reads above must come first.
		MissionFlags.AddRange(new bool[3] { Mission1Complete, Mission2Complete, Mission3Complete });
		PossibleFlag = ReadFlagSecond("possibleFlg");
		EnemyList = GetObjectList<MasterDataRecord>("enemyDataList", null);
		Rewards = new RewardPresentData(GetValue<object>("rewardDataList"));
	}

	public List<bool> MissionFlags
	{
		get
		{
			return missionFlags;
		}
		private set
		{
			missionFlags = value;
		}
	}

	public uint AreaId
	{
		get
		{
			return areaId;
		}
		private set
		{
			areaId = value;
		}
	}

	public bool Mission2Complete
	{
		get
		{
			return mission2Complete;
		}
		private set
		{
			mission2Complete = value;
		}
	}

	public bool Mission1Complete
	{
		get
		{
			return mission1Complete;
		}
		private set
		{
			mission1Complete = value;
		}
	}

	public RewardPresentData Rewards
	{
		get
		{
			return rewards;
		}
		private set
		{
			rewards = value;
		}
	}

	public int BpCost
	{
		get
		{
			return bpCost;
		}
		private set
		{
			bpCost = value;
		}
	}

	/// <summary>
	/// Assigns no fields itself; the properties keep their defaults (null lists, false, zero)
	/// unless SetRawDataCopy is called.
	/// </summary>
	public MissionData()
	{
	}

	public bool Mission3Complete
	{
		get
		{
			return mission3Complete;
		}
		private set
		{
			mission3Complete = value;
		}
	}
}
