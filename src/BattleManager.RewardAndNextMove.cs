/*
 * Runs as a coroutine after a wave's enemy: it swaps the enemy's next-move indicator when the move
 * is not Stay, adds the wave's drops to the running reward totals, and shows the wave-end panel
 * before letting the enemy act.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	#region StateEnemyBook
	private IEnumerator RewardAndNextMoveProccess(Action ActEnemy)
	{
		if (
			this.m_battleData.nowWaveEnemyCharacterData[this.m_NowWaveNum].nextEnemyMove != (uint)StateEnemyMove.Stay
		)
		{
			// Each yield waits for its coroutine to end, so the out animation finishes before the
			// in animation starts.
			yield return StartCoroutine(NextMoveUIOutEnemy());
			yield return StartCoroutine(NextMoveUIInEnemy());
		}

		if (this.m_battleData.nowWaveEnemyCharacterData[this.m_NowWaveNum].dropItemDataArray.Count != 0)
		{
			var RewardItemsList = this.m_battleData.nowWaveEnemyCharacterData[this.m_NowWaveNum].dropItemDataArray;
			if (this.m_GetRewardData == null)
			{
				this.m_GetRewardData = new List<RewardPresentData>();
			}

			for(int i = 0 ; i < RewardItemsList.Count ; ++i)
			{
				// Same itemId adds counts: a stored 2 plus a dropped 3 gives 5.
				int FindIDIndex = this.m_GetRewardData.FindIndex(x => x.itemId == RewardItemsList[i].itemId);
				if(FindIDIndex != -1)
				{
					this.m_GetRewardData[FindIDIndex].RewardCount += RewardItemsList[i].RewardCount;
				}
				else
				{
					this.m_GetRewardData.Add(RewardItemsList[i]);
				}
			}

			this.m_WaveEndObj.Disp(
				this.m_battleData.nowWaveEnemyCharacterData[this.m_NowWaveNum].dropItemDataArray,
				()=>{
					this.m_WaveEndObj.Hide();
					// ActEnemy waits until the panel's callback fires.
					ActEnemy();
				}
			);
		}
		else
		{
			// With no drops, the enemy acts at once.
			ActEnemy();
		}
	}
	#endregion
}
