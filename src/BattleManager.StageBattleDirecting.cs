/*
 * Coroutine that plays the battle opening only when the wave index is zero: fade-in, a half-second
 * pause, skill directing for each side, then the player card slide-in for stage and coop battles,
 * before enabling the menu and back key.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// 戦闘の管理
public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	#region Enumerator

	IEnumerator StageBattleDiect( Action onFinished )
	{
		// Counts pending directing callbacks; each start increments it and its callback decrements
		// it, so each wait loop ends once it is back to zero.
		int step = 0;

		if ( this.m_NowWaveNum == 0 )
		{
			var currentGroup = this.m_battleData.Waves[ 0 ];

			// タッチガード無効
			ScreenManager.TouchGuardEnabled = false;

			// フェードイン
			bool isWaitFade = false;
			if ( ScreenManager.IsFade() )
			{
				isWaitFade = true;
				ScreenManager.FadeIn( () => isWaitFade = false );
			}
			while ( isWaitFade ) { yield return null; }

			yield return UtilBattle.CreateWaitForSeconds( 0.5f );

			// 前スキル演出
			if ( currentGroup.UnitSkills.Count != 0 )
			{
				++step;
				this.DirectingUnitSkill( this.m_battleData.FirstWaveEnemies, currentGroup.UnitSkills, this.m_CharaCardSprList, () => step-- );
				while ( step > 0 ) { yield return null; }
			}
			if ( currentGroup.EnemyUnitSkills.Count != 0 )
			{
				++step;
				this.DirectingUnitSkill( currentGroup.EnemyCards, currentGroup.EnemyUnitSkills, this.m_PvPEnemyCardSprList, () => step-- );
				while ( step > 0 ) { yield return null; }
			}

			// キャラクターカード&HPゲージ IN
			if ( this.m_BattleType == BattleType.StageBattle || this.m_BattleType == BattleType.CoopBattle )
			{
				this.m_BattleUIMgr.InitMove();
				++step;
				Action slideInCallback = () => step--;
				do
				{
					this.m_BattleUIMgr.SlideInPlayer( slideInCallback, this.m_IsSkip );
					// SlideInPlayer is called again on every pass until its callback fires; when
					// WaitSkipCheck is true the loop repeats without yielding a frame.
					if ( !this.WaitSkipCheck() ) { yield return null; }
				}
				while ( step > 0 );
			}

			this.m_BattleMenu.ChangeActive( true );
			InputManager.BackKeyEventLock( false );
		}

		// Also runs for later waves, so the caller is resumed on every path.
		onFinished();
	}
	#endregion // Enumerator
}
