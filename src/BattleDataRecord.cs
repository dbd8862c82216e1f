/*
 * Holds one battle action record read from keyed raw data. SetRawDataCopy hands the raw object to
 * the base reader. It then copies turn numbers, acting players, action and critical types,
 * targets, and per-character damage, state and HP values into private fields exposed through
 * properties. The per-character arrays are sized by BattleConfig.s_READONLY_CHARA_MAX and filled
 * from numbered keys. Each private setter is called only from SetRawDataCopy, so those values stay
 * null or zero until it runs. IsActive is the one value callers may change, directly or through
 * ApplyIsActiveFlag.
 */
#pragma warning disable 169, 414
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleDataRecord :ObjectReader {

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint battleTurn;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint subBattleTurn;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private List<int> playerIds;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint playerTeam;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint actionType;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint actionTypeValue;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint criticalType;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint targetTeam;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private List<uint> targetIds;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private long[] counters;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private List<long>[] damages;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint[] targetStates;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint[] userHp;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint[] enemyHp;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint annihilationType;

	[System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
	private bool isActive;

	public uint SubBattleTurn
	{
		get
		{
			return this.subBattleTurn;
		}
		private set
		{
			this.subBattleTurn = value;
		}
	}

	public BattleDataRecord () {
	}

	public uint PlayerTeam
	{
		get
		{
			return this.playerTeam;
		}
		private set
		{
			this.playerTeam = value;
		}
	}

	public uint[] EnemyHp
	{
		get
		{
			return this.enemyHp;
		}
		private set
		{
			this.enemyHp = value;
		}
	}

	public uint AnnihilationType
	{
		get
		{
			return this.annihilationType;
		}
		private set
		{
			this.annihilationType = value;
		}
	}
	
	public uint TargetTeam
	{
		get
		{
			return this.targetTeam;
		}
		private set
		{
			this.targetTeam = value;
		}
	}

	/// <summary>
	/// Reads the first entry of PlayerIds, so it fails if PlayerIds is still null because
	/// SetRawDataCopy has not run, or if the list came back empty.
	/// </summary>
	public int LeadPlayerId
	{
		get
		{
			return this.PlayerIds[0];
		}
	}

	public bool IsActive
	{
		get
		{
			return this.isActive;
		}
		set
		{
			this.isActive = value;
		}
	}

	/// <summary>
	/// After SetRawDataCopy, every slot holds a non-null list, one per character index.
	/// </summary>
	public List<long>[] Damages
	{
		get
		{
			return this.damages;
		}
		private set
		{
			this.damages = value;
		}
	}

	public uint CriticalType
	{
		get
		{
			return this.criticalType;
		}
		private set
		{
			this.criticalType = value;
		}
	}

	/// <summary>
	/// Goes through the public IsActive setter, so it has the same effect as assigning IsActive
	/// directly.
	/// </summary>
	public void ApplyIsActiveFlag(bool value) {
		this.IsActive = value;
	}

	public long[] Counters
	{
		get
		{
			return this.counters;
		}
		private set
		{
			this.counters = value;
		}
	}

	public uint ActionType
	{
		get
		{
			return this.actionType;
		}
		private set
		{
			this.actionType = value;
		}
	}

	public override void SetRawDataCopy(object rawData) {
		// The base call runs first so that the HasKey and GetValue lookups below read this raw
		// data.
		base.SetRawDataCopy (rawData);
		this.BattleTurn = this.GetValue<uint> ("battleTurn");
		this.SubBattleTurn = this.GetValue<uint> ("subButtleTurn");
		this.PlayerIds = this.GetIntsWithOffset ("playerID", -1);
		this.PlayerTeam = this.GetValue<uint> ("playerTeam");
		this.ActionType = this.GetValue<uint> ("actionType");
		this.ActionTypeValue = this.GetValue<uint> ("actionTypeValue");
		this.CriticalType = this.GetValue<uint> ("criticalType");
		// There is no else branch here or for targetTeam, so a missing key leaves the value from
		// any earlier call, or zero on a fresh record.
		if (this.HasKey ("annihilationType")) {
			this.AnnihilationType = this.GetValue<uint> ("annihilationType");
		}
		// Starting from an empty list keeps TargetIds non-null even when the targetID key is
		// absent.
		this.TargetIds = new List<uint> ();
		if (this.HasKey ("targetID")) {
			this.TargetIds = this.GetUIntsCommaSeparated ("targetID");
		}
		if (this.HasKey ("targetTeam")) {
			this.TargetTeam = this.GetValue<uint> ("targetTeam");
		}
		// All five arrays are rebuilt on every call. Slot i reads keys numbered i + 1, so i = 0
		// reads "damage1", "targetState1", "userHP1" and "enemyHP1".
		this.Counters = new long[BattleConfig.s_READONLY_CHARA_MAX];
		this.Damages = new List<long>[BattleConfig.s_READONLY_CHARA_MAX];
		this.TargetStates = new uint[BattleConfig.s_READONLY_CHARA_MAX];
		this.UserHp = new uint[BattleConfig.s_READONLY_CHARA_MAX];
		this.EnemyHp = new uint[BattleConfig.s_READONLY_CHARA_MAX];
		for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++) {
			string text = "damage" + (i + 1).ToString ();
			if (this.HasKey (text)) {
				List<long> values = new List<long> ();
				// A value that fails long.TryParse is skipped rather than stored, so the list can
				// be shorter than the raw entry count, or empty.
				this.ForEachCsvValue (text, delegate(string value) {
					long num;
					if (long.TryParse (value, out num)) {
						values.Add (num);
					}
				});
				this.Damages[i] = values;
			} else {
				// A missing damage key yields a single 0 rather than an empty list, so
				// Damages[i][0] can be read for such a slot.
				List<long> list = new List<long> ();
				list.Add (0L);
				this.Damages[i] = list;
			}
			// Missing targetState, userHP and enemyHP keys store 0 explicitly, since the arrays
			// were just recreated for this call.
			string text2 = "targetState" + (i + 1).ToString ();
			if (this.HasKey (text2)) {
				this.TargetStates[i] = this.GetValue<uint> (text2);
			} else {
				this.TargetStates[i] = 0u;
			}
			string text3 = "userHP" + (i + 1).ToString ();
			if (this.HasKey (text3)) {
				this.UserHp[i] = this.GetValue<uint> (text3);
			} else {
				this.UserHp[i] = 0u;
			}
			string text4 = "enemyHP" + (i + 1).ToString ();
			if (this.HasKey (text4)) {
				this.EnemyHp[i] = this.GetValue<uint> (text4);
			} else {
				this.EnemyHp[i] = 0u;
			}
		}
	}

	public List<int> PlayerIds
	{
		get
		{
			return this.playerIds;
		}
		private set
		{
			this.playerIds = value;
		}
	}

	public uint BattleTurn
	{
		get
		{
			return this.battleTurn;
		}
		private set
		{
			this.battleTurn = value;
		}
	}

	public List<uint> TargetIds
	{
		get
		{
			return this.targetIds;
		}
		private set
		{
			this.targetIds = value;
		}
	}

	public uint[] UserHp
	{
		get
		{
			return this.userHp;
		}
		private set
		{
			this.userHp = value;
		}
	}

	public uint ActionTypeValue
	{
		get
		{
			return this.actionTypeValue;
		}
		private set
		{
			this.actionTypeValue = value;
		}
	}

	public uint[] TargetStates
	{
		get
		{
			return this.targetStates;
		}
		private set
		{
			this.targetStates = value;
		}
	}
}
