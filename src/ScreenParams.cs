/*
 * Wraps raw data read through ObjectReader and exposes a battle user entry, an enemy user list and
 * a PvP id as read-only properties, which SetRawDataCopy fills.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class ScreenParams : ObjectReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ResultDataLoader battleItem;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<BattleDataLoader> enemyUserList;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint mstPvpId;

	public ResultDataLoader BattleItem
	{
		get
		{
			return battleItem;
		}
		private set
		{
			battleItem = value;
		}
	}

	public List<BattleDataLoader> EnemyUserList
	{
		get
		{
			return enemyUserList;
		}
		private set
		{
			enemyUserList = value;
		}
	}

	public uint MstPvpId
	{
		get
		{
			return mstPvpId;
		}
		private set
		{
			mstPvpId = value;
		}
	}

	public ScreenParams()
	{
	}

	public ScreenParams(object rawData)
		: base(rawData)
	{
	}

	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		// Without a battleUserData key the method stops after the base call, so all three
		// properties keep their earlier values: null, null and 0 unless set before.
		if (!HasKey("battleUserData"))
		{
			return;
		}
		BattleItem = new ResultDataLoader(GetValue<object>("battleUserData"));
		EnemyUserList = GetObjectList<BattleDataLoader>("enemyUserDataList", null);
		MstPvpId = GetValue<uint>("mstPvpID");
	}
}
