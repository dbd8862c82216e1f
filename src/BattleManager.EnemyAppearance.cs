/*
 * Coroutines that play the enemy entrance for regular and boss waves. Each phase starts a cut-in
 * or UI animation whose callback lowers a local step counter or sets a local flag, and a loop
 * polls that state. When WaitSkipCheck is true, the yields are not taken, so the loops repeat the
 * move calls within one frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Manager クラス：
/// 　ゲーム進行の管理や操作のイベント制管理
/// </summary>
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	#region メソッド

	#region 演出系
	/// <summary>
	//敵登場演出(雑魚戦)
	/// </summary>
	private IEnumerator DirectingEnemyAppearZako()
	{
		int step = 0;
		// スキップチェック 
		if(!WaitSkipCheck())
		{
			// Raised before the cut-in starts so the wait loop below holds until the callback
			// brings step back to zero.
			step++;
			Hashtable cutInParams = new Hashtable();
			cutInParams.Add("battle_num", m_battleData.Waves[m_NowWaveNum].WaveNo);
			SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(
				BattleCutInManager.CutInType.EnemyAppear, cutInParams, ()=>{ step--; }
			);
			//エネミーカットインウェイト
			do
			{
				yield return null;
			} while(step > 0);
		}

		// 出現演出
		step++;
		m_BattleUIMgr.InitMove();
		m_BattleUIMgr.FadeInEnemy(()=>{}, m_IsSkip, 0f);
		do
		{
			// Called on every pass; the loop ends only after the callback has lowered step to
			// zero.
			m_BattleUIMgr.SlideInEnemy(()=>{ step--; }, m_IsSkip);
			if(!WaitSkipCheck())
				yield return null;
		} while(step > 0);

		if(!WaitSkipCheck())
			yield return UtilBattle.CreateWaitForSeconds(0.3f);

		bool playerUiDone = false;
		bool enemyUiDone = false;
		m_BattleUIMgr.InitMove();
		Action onPlayerMovedOut = ()=>{ playerUiDone = true; };
		Action onEnemyMovedOut = ()=>{ enemyUiDone = true; };
		// Both flags must be set, so both UIs finish moving out, in either order, before the sound
		// plays.
		do
		{
			m_BattleUIMgr.MoveOutPlayerUI(onPlayerMovedOut, m_IsSkip);
			m_BattleUIMgr.MoveOutEnemyUI(onEnemyMovedOut, m_IsSkip);
			if(!WaitSkipCheck())
				yield return null;
		} while(!playerUiDone || !enemyUiDone);

		SoundManager.PlaySE(18u, false);
	}
	/// <summary>
	//敵登場演出(ボスバトル)
	/// </summary>
	private IEnumerator DirectingEnemyAppearBoss()
	{
		int step = 0;
		// スキップチェック 
		if(!WaitSkipCheck())
		{
			step++;
			BattlePlayer chara = m_BtPlayerManager.GetRandomChara();
			UtilBattle.PlayVoice(BattleConfig.BattleEventType.EnemyAppearLast, chara.GetMstChara().CharaId, null);
			Hashtable cutInParams = new Hashtable();
			cutInParams["enemy_spr"] = m_EnemySprList[m_NowWaveNum][0];
			cutInParams["battle_num"] = m_battleData.Waves[m_NowWaveNum].WaveNo;
			SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(
				BattleCutInManager.CutInType.BossStart, cutInParams, ()=>{ step--; }
			);
		}

		// 出現演出
		bool playerUiHidden = false;
		bool enemyUiReady = false;
		m_BattleUIMgr.InitMove();
		m_BattleUIMgr.FadeInEnemy(()=>{}, m_IsSkip, 0f);
		Action onPlayerMovedOut = ()=>{ playerUiHidden = true; };
		Action onOriginEnemyIn = ()=>{ enemyUiReady = true; };
		// Here the slide-in and move-out run while the boss cut-in is still playing.
		do
		{
			m_BattleUIMgr.SlideInOriginEnemy(onOriginEnemyIn, m_IsSkip);
			m_BattleUIMgr.MoveOutPlayerUI(onPlayerMovedOut, m_IsSkip);
			if(!WaitSkipCheck())
				yield return null;
		} while(!playerUiHidden || !enemyUiReady);

		//エネミーカットインウェイト
		do
		{
			// If the cut-in was skipped, step is zero, yet the do-while still yields once.
			yield return null;
		} while(step > 0);
	}
	#endregion

	#endregion
}
