/*
 * Holds one quest record read from a raw source object through the keyed lookups of ObjectReader:
 * recovery points, a quest list type, an area id, an enemy user name and a list of waves.
 * SetRawDataCopy and LoadExtendedParameters are two separate loaders. Each one first hands the
 * source to the base class, then reads its fields. When waves are present, each loader sets
 * WaveCount from the list and may call PropagateToParent on the last wave. The remaining members
 * are plain accessors over the same fields, and the first-wave helpers reach into Waves[0].
 */
using System;
using System.Collections.Generic;

public class QuestData : ObjectReader
{
	private int waveCount;

	private uint recoveryPoint;

	private uint maxRecoveryPoint;

	private int questListType;

	private string enemyUserName;

	private uint areaId;

	private List<BattleStageData> waves;

	public List<BattleStageData> Waves
	{
		get
		{
			return this.waves;
		}
		protected set
		{
			this.waves = value;
		}
	}

	public uint MaxRecoveryPoint
	{
		get
		{
			return this.maxRecoveryPoint;
		}
		set
		{
			this.maxRecoveryPoint = value;
		}
	}

	public uint RecoveryPoint
	{
		get
		{
			return this.recoveryPoint;
		}
		set
		{
			this.recoveryPoint = value;
		}
	}

	public int QuestListType
	{
		get
		{
			return this.questListType;
		}
		set
		{
			this.questListType = value;
		}
	}

	public int WaveCount
	{
		get
		{
			return this.waveCount;
		}
		protected set
		{
			this.waveCount = value;
		}
	}

	public uint AreaId
	{
		get
		{
			return this.areaId;
		}
		protected set
		{
			this.areaId = value;
		}
	}

	/// <summary>
	/// Calls base.SetRawDataCopy directly, so the field reads in this class's override do not run
	/// first. It fills every field from its own set of keys.
	/// </summary>
	public virtual void LoadExtendedParameters(object source)
	{
		base.SetRawDataCopy(source);
		this.RecoveryPoint = this.GetValue<uint>("chara_age");
		this.MaxRecoveryPoint = this.GetValue<uint>("result_reward_cammaformat");
		this.AssignQuestListType(this.GetValue<int>("face"));
		if (base.HasKey("move"))
		{
			this.SetAreaId(this.GetValue<uint>("{0} / {1}"));
		}
		else
		{
			// When no area key is present, this loader defaults AreaId to 1, while the override
			// below defaults it to 0.
			this.AreaId = 1u;
		}
		if (base.HasKey("voice_name"))
		{
			this.Waves = this.GetObjectList<BattleStageData>("ID", null);
			this.WaveCount = this.Waves.Count;
			// The wave list must hold at least one entry. An empty list gives index -1 here, and
			// the List indexer throws.
			if (this.GetWaves()[this.GetWaveCount() - 1].BattleLogs.Count != 0)
			{
				this.GetWaves()[this.GetWaveCount() - 1].PropagateToParent(true);
			}
		}
		else
		{
			this.Waves = new List<BattleStageData>();
		}
		// Clears the name before the optional read so that a name from an earlier load does not
		// survive.
		this.SetEnemyUserName(string.Empty);
		if (base.HasKeyOrEmpty("spd_max"))
		{
			this.SetEnemyUserName(this.GetValue<string>("common_sort"));
		}
	}

	/// <summary>
	/// Reads and replaces the first wave's card list, so Waves must be non-null and non-empty.
	/// </summary>
	public List<UnitCardRecord> FirstWaveEnemies
	{
		get
		{
			return this.Waves[0].UserCards;
		}
		set
		{
			this.Waves[0].UserCards = value;
		}
	}

	/// <summary>
	/// Recomputes WaveCount from the current list, then passes true to the last wave's
	/// PropagateToParent, but only when that wave has battle logs. With three waves, it checks
	/// Waves[2].
	/// </summary>
	public void EnableLastWave()
	{
		this.WaveCount = this.Waves.Count;
		if (this.Waves[this.WaveCount - 1].BattleLogs.Count != 0)
		{
			this.Waves[this.WaveCount - 1].PropagateToParent(true);
		}
	}

	/// <summary>
	/// Same flow as EnableLastWave, but passes false to PropagateToParent. It also needs at least
	/// one wave.
	/// </summary>
	public void SyncWaveCount()
	{
		this.SetWaveCount(this.GetWaves().Count);
		if (this.Waves[this.GetWaveCount() - 1].BattleLogs.Count != 0)
		{
			this.GetWaves()[this.GetWaveCount() - 1].PropagateToParent(false);
		}
	}

	public string EnemyUserName
	{
		get
		{
			return this.enemyUserName;
		}
		set
		{
			this.enemyUserName = value;
		}
	}

	public QuestData()
	{
	}

	public QuestData(object source) : base(source)
	{
	}

	/// <summary>
	/// Reads the camelCase keys. An absent wave key leaves an empty list with WaveCount unchanged,
	/// not reset to zero.
	/// </summary>
	public override void SetRawDataCopy(object source)
	{
		base.SetRawDataCopy(source);
		this.RecoveryPoint = this.GetValue<uint>("recoveryPoint");
		this.MaxRecoveryPoint = this.GetValue<uint>("maxRecoveryPoint");
		this.QuestListType = this.GetValue<int>("questListType");
		if (base.HasKey("areaID"))
		{
			this.AreaId = this.GetValue<uint>("areaID");
		}
		else
		{
			this.AreaId = 0u;
		}
		if (base.HasKey("wave"))
		{
			this.Waves = this.GetObjectList<BattleStageData>("wave", null);
			this.WaveCount = this.Waves.Count;
			// As in the other loader, a present but empty wave list would make this index -1 and
			// throw.
			if (this.Waves[this.WaveCount - 1].BattleLogs.Count != 0)
			{
				this.Waves[this.WaveCount - 1].PropagateToParent(true);
			}
		}
		else
		{
			this.Waves = new List<BattleStageData>();
		}
		this.EnemyUserName = string.Empty;
		if (base.HasKey("enemyUserName"))
		{
			this.EnemyUserName = this.GetValue<string>("enemyUserName");
		}
	}

	/// <summary>
	/// Appends to the existing list of the first wave and does not replace it.
	/// </summary>
	public void AddFirstWaveEnemies(List<UnitCardRecord> value)
	{
		this.GetWaves()[0].UserCards.AddRange(value);
	}

	/// <summary>
	/// Needs at least two waves, since it indexes Waves[1].
	/// </summary>
	public void AddSecondWaveEnemies(List<UnitCardRecord> value)
	{
		this.GetWaves()[1].UserCards.AddRange(value);
	}

	public void AppendFirstWaveEnemies(List<UnitCardRecord> value)
	{
		this.GetWaves()[0].UserCards.AddRange(value);
	}

	public void SetFirstWaveEnemies(List<UnitCardRecord> value)
	{
		// Replaces the first wave's list, unlike the AddRange in the Add methods.
		this.GetWaves()[0].UserCards = value;
	}

	public void SetQuestListType(int value)
	{
		this.questListType = value;
	}

	public int GetWaveCount()
	{
		return this.waveCount;
	}

	public void AssignQuestListType(int value)
	{
		this.questListType = value;
	}

	/// <summary>
	/// These three protected setters write waveCount directly, which bypasses the recount from
	/// Waves that EnableLastWave and SyncWaveCount perform.
	/// </summary>
	protected void SetWaveCount(int value)
	{
		this.waveCount = value;
	}

	protected void AssignWaveCount(int value)
	{
		this.waveCount = value;
	}

	protected void UpdateWaveCount(int value)
	{
		this.waveCount = value;
	}

	public uint GetMaxRecoveryPoint()
	{
		return this.maxRecoveryPoint;
	}

	public uint ReadMaxRecoveryPoint()
	{
		return this.maxRecoveryPoint;
	}

	public uint GetRecoveryPoint()
	{
		return this.recoveryPoint;
	}

	public uint ReadRecoveryPoint()
	{
		return this.recoveryPoint;
	}

	public uint PeekRecoveryPoint()
	{
		return this.recoveryPoint;
	}

	public void SetRecoveryPoint(uint value)
	{
		this.recoveryPoint = value;
	}

	public uint GetAreaId()
	{
		return this.areaId;
	}

	public uint ReadAreaId()
	{
		return this.areaId;
	}

	public uint PeekAreaId()
	{
		return this.areaId;
	}

	protected void SetAreaId(uint value)
	{
		this.areaId = value;
	}

	protected void AssignAreaId(uint value)
	{
		this.areaId = value;
	}

	/// <summary>
	/// Returns the live list of the first wave, so a caller that changes it changes the wave
	/// itself.
	/// </summary>
	public List<UnitCardRecord> GetFirstWaveEnemies()
	{
		return this.GetWaves()[0].UserCards;
	}

	public List<UnitCardRecord> FetchFirstWaveEnemies()
	{
		return this.GetWaves()[0].UserCards;
	}

	public List<UnitCardRecord> PeekFirstWaveEnemies()
	{
		return this.Waves[0].UserCards;
	}

	public List<BattleStageData> GetWaves()
	{
		return this.waves;
	}

	public void SetEnemyUserName(string value)
	{
		this.enemyUserName = value;
	}

	public string GetEnemyUserName()
	{
		return this.enemyUserName;
	}
}
