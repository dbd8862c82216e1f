/*
 * Gathers the battle cut-in components set in the inspector into an array indexed by CutInType,
 * and sends start, skip and stop requests to whichever entry the caller names. Start builds the
 * array and calls FirstInitialize on each entry, so no request may arrive before it has run.
 * OnDestroy calls Release on each registered cut-in before the base teardown. Every access skips
 * null slots, so a type with no component is silently ignored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleCutInManager : SingletonMonoBehaviour<BattleCutInManager>
{
	public enum CutInType
	{
		PlayerAttack,
		EnemyAttack,
		Win,
		Lose,
		PlayerSkill,
		Heal,
		Start,
		UnitSkill,
		EnemyAppear,
		BossStart,
		AllWin,
		RaidAppear,
		PvPVS,
		DoubleAttack,
		EvoRaidAppear,
		Max,
	}

	[SerializeField]
	[Header( "プレイヤーの攻撃" )]
	private BattleCutInPlayerAttack m_CutInPlayerAttack;

	[Header( "敵の攻撃" )]
	[SerializeField]
	private BattleCutInEnemyAttack m_CutInEnemyAttack;
	[Header( "勝利" )]
	[SerializeField]
	private BattleCutInWin m_CutInWin;
	[SerializeField]
	[Header( "敗北" )]
	private BattleCutInLose m_CutInLose;
	[Header( "スキル" )]
	[SerializeField]
	private BattleCutInPlayerSkill m_CutInPlayerSkill;
	[Header( "回復" )]
	[SerializeField]
	private BattleCutInHeal m_CutInHeal;

	[SerializeField]
	[Header( "ユニットスキル" )]
	public BattleCutInUnitSkill m_CutInUnitSkill;
	[SerializeField]
	[Header( "敵出現" )]
	public BattleCutInEnemyAppear m_CutInEnemyAppear;
	[SerializeField]
	[Header( "ボス出現" )]
	public BattleCutInBossStart m_CutInBossStart;

	[SerializeField]
	[Header( "全て勝利" )]
	public BattleCutInAllWin m_CutInAllWin;

	[SerializeField]
	[Header( "レイドボス出現" )]
	private BattleCutInRaidAppear m_CutInRaidAppear;
	[SerializeField]
	[Header( "覚醒レイドボス出現" )]
	private BattleCutInEvoRaidAppear m_CutInEvoRaidAppear;

	[Header( "PvP開始" )]
	[SerializeField]
	private BattleCutInPvPVS m_CutInPvPVS;

	[SerializeField]
	[Header( "ダブルアタック" )]
	private BattleCutInDoubleAttack m_CutInDoubleAttack;

	/// <summary>
	/// Length is CutInType.Max (15). Slot 6 (Start) is never filled, so requests for that type do
	/// nothing.
	/// </summary>
	private BattleCutInBase[] cutInList;

	public BattleCutInBase cutInWin
	{
		get { return m_CutInWin; }
	}

	public BattleCutInLose cutInLose
	{
		get { return m_CutInLose; }
	}

	private void Start()
	{
		// 初期設定
		cutInList      = new BattleCutInBase[(UInt16) CutInType.Max];
		// These indices are written by hand and must follow the enum order. For example, 7 must
		// stay UnitSkill; reordering CutInType without changing these lines would send requests to
		// the wrong cut-in.
		cutInList[0]   = m_CutInPlayerAttack;
		cutInList[1]   = m_CutInEnemyAttack;
		cutInList[2]   = m_CutInWin;
		cutInList[3]   = m_CutInLose;
		cutInList[4]   = m_CutInPlayerSkill;
		cutInList[5]   = m_CutInHeal;
		cutInList[7]   = m_CutInUnitSkill;
		cutInList[8]   = m_CutInEnemyAppear;
		cutInList[9]   = m_CutInBossStart;
		cutInList[10]  = m_CutInAllWin;
		cutInList[11] = m_CutInRaidAppear;
		cutInList[12]  = m_CutInPvPVS;
		cutInList[13]  = m_CutInDoubleAttack;
		cutInList[14]  = m_CutInEvoRaidAppear;
		m_CutInUnitSkill.gameObject.SetActive(false);
		m_CutInHeal.gameObject.SetActive(false);


		// 初回初期化
		for( int i = 0; i < cutInList.Length; i++ )
		{
			if( cutInList[i] != null )
			{
				cutInList[i].FirstInitialize();
			}
		}
		cutInList[(int) CutInType.UnitSkill].gameObject.SetActive( false );
	}

	protected override void OnDestroy()
	{
		// リソースの破棄
		for( int i = 0; i < cutInList.Length; i++ )
		{
			if( cutInList[i] != null )
			{
				cutInList[i].Release();
			}
		}

		base.OnDestroy();
	}

	/// <summary>
	/// Initialize receives the hash and callback before Show, and each cut-in reads the hash for
	/// itself. Passing CutInType.Max indexes past the end of the array and throws.
	/// </summary>
	public void StartCutIn( CutInType cutinType, Hashtable hash, Action endCallback ) // カットインの開始
	{
		BattleCutInBase cutIn = cutInList[(int) cutinType];

		if( cutIn != null )
		{
			cutIn.Initialize( hash, endCallback );
			cutIn.Show();
		}
	}

	/// <summary>
	/// A null callback is passed here, so a skipped cut-in gets no end action from this manager.
	/// </summary>
	public void SkipCutIn( CutInType cutinType, Hashtable hash )
	{
		BattleCutInBase cutIn = cutInList[(int) cutinType];

		if( cutIn != null )
		{
			cutIn.Initialize( hash, null );
			cutIn.Skip();
		}
	}

	/// <summary>
	/// Calls StopEnd on every registered cut-in. The overload below only calls Hide on a single
	/// one.
	/// </summary>
	public void StopCutIn() // カットインの強制停止
	{
		// カットインの強制停止
		for( int i = 0; i < cutInList.Length; i++ )
		{
			if( cutInList[i] != null )
			{
				cutInList[i].StopEnd();
			}
		}
	}

	public void StopCutIn( CutInType cutinType )
	{
		BattleCutInBase cutIn = cutInList[(int) cutinType];

		if( cutIn != null )
		{
			cutIn.Hide();
		}
	}

	/// <summary>
	/// Reaches the all-win cut-in directly rather than through cutInList, so Initialize is not
	/// called first.
	/// </summary>
	public void ShowAllWinCutin()
	{
		m_CutInAllWin.gameObject.SetActive(true);
		m_CutInAllWin.ResultBGShow();
	}

	public BattleCutInBase CutInRaidAppear
	{
		get { return m_CutInRaidAppear; }
	}


	/// <summary>
	/// Holds the given list and arrays by reference; the constructor makes no copies, so later
	/// changes to them show through.
	/// </summary>
	public struct BattleSnapshot
	{
		public List<BattleChara> CharaList;

		public List<long>[] TurnTimes;

		public uint[] Counts;

		public BattleSnapshot( List<BattleChara> charaList, List<long>[] turnTimes, uint[] counts )
		{
			this.CharaList = charaList;
			this.TurnTimes = turnTimes;
			this.Counts = counts;
		}
	}
}
