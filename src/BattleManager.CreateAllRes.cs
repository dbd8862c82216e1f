/*
 * Coroutine that loads every battle asset before the battle starts. First it loads the entries of
 * m_battleData.FirstWaveEnemies into the player arrays: models, thumbnails, card images, stand
 * images and effects. Then, for each wave, it loads the background and, depending on m_BattleType,
 * the stage enemies, the PvP opponent cards or the raid bosses. Every asynchronous loader gets a
 * callback that decrements a shared local counter, which is incremented just before the call.
 * Do-while loops yield frames until that counter reaches zero. Once the final wait ends, it clears
 * m_Coroutine and switches the battle mode to CreateResourceFirst.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	/// <summary>
	/// Every member result array and list is recreated on each run, but the resource key lists
	/// passed to the loaders are not reset here.
	/// </summary>
	public IEnumerator CreateAllRes()
	{
		// キャラクターの読み込み
		var count = 0;
		// Player and PvP arrays are sized to s_READONLY_CHARA_MAX, so FirstWaveEnemies and EnemyCards
		// must never hold more entries than that, or the indexed stores go out of range.
		m_CharaObjList = new StoryChara[BattleConfig.s_READONLY_CHARA_MAX];
		m_CharaThumSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		m_CharaCardSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		m_CardStandSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		m_CharaAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		m_CharaCrtAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		m_CharaCardSkillEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		m_EnemySprList = new List<Sprite[]>();
		m_EnemyThumSprList = new List<Sprite[]>();
		m_EnemyAtkEffList = new List<GameObject[]>();
		m_PvPEnemyCharaObjList = new StoryChara[BattleConfig.s_READONLY_CHARA_MAX];
		m_PvPEnemyCharaThumSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		m_PvPEnemyCardSkillEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		m_PvPEnemyAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		m_PvPEnemyCrtAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		m_PvPEnemyCardStandSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		m_PvPEnemyCardSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		// Backgrounds are stored one per wave, at the wave's index.
		m_BgSprList = new Sprite[m_battleData.Waves.Count];
		for (var losingNum = 0; losingNum < m_battleData.FirstWaveEnemies.Count; losingNum++)
		{
			// キャラクターのモデルとか諸々をセット
			var chara = m_battleData.FirstWaveEnemies[losingNum];
			// A null slot still keeps its index, so the arrays stay aligned with FirstWaveEnemies
			// positions.
			if (chara != null)
			{
				// キャラクターのモデルにマテリアルとか付け足す
				count++;
				// The counter is raised before each call, so a loader that completes synchronously
				// still leaves it balanced. The do-while always yields at least one frame, even if
				// count is already zero.
				LoadStoryChara(chara.UnitInfo.CharaId, chara.UnitInfo.CharaName, losingNum, m_CharaObjList, () =>
				{
					count--;
				});

				// The model load is awaited on its own before any image for the same slot is
				// requested.
				do
				{
					yield return null;
				}
				while (count > 0);
				// サムネ画像読み込み
				count++;
				UtilBattle.LoadCharaThum(this, chara.CardId, losingNum, m_CharaThumSprList, m_CharaResKeyList, () =>
				{
					count--;
				});

				// カードメイン画像読み込み
				count++;
				UtilBattle.LoadCharaCard(this, chara.CardId, losingNum, m_CharaCardSprList, m_CharaCardResKeyList ,() =>
				{
					count--;
				});

				// The thumbnail and the main card image load together, and both must finish before
				// the stand image starts.
				do
				{
					yield return null;
				}
				while (count > 0);
				//カード（スタンド）読み込み
				count++;
				UtilBattle.LoadCardStand(this, chara.CardId, losingNum, m_CardStandSprList, m_CharaCardResKeyList ,() =>
				{
					count--;
				});

				do
				{
					yield return null;
				}
				while (count > 0);
				//味方キャラ攻撃エフェクト読み込み
				count++;
				// The normal attack effect (false) and the critical one (true) share the card's
				// AttackType and differ only in the boolean flag.
				UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Player, chara.CardType.AttackType, false, losingNum, m_CharaAtkEffList, m_CharaCardResKeyList, () =>
				{
					count--;
				});
				//味方キャラ攻撃エフェクト読み込み        
				count++;
				UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Player, chara.CardType.AttackType, true, losingNum, m_CharaCrtAtkEffList, m_CharaCardResKeyList, () =>
				{
					count--;
				});
				//味方キャラ必殺技読み込み
				count++;
				UtilBattle.LoadCardSkillEffect(this, chara.CardType.SkillEffectId, losingNum, m_CharaCardSkillEffList, m_CharaResKeyList, () =>
				{
					count--;
				});
				// After this wait, all six loads for the slot are done before the next slot
				// begins, so player slots load strictly one after another.
				do
				{
					yield return null;
				}
				while (count > 0);
			}
			else
			{
				// Empty slots leave nulls at their index, so code that reads these arrays by
				// position must handle null.
				m_CharaObjList[losingNum] = null;
				m_CharaThumSprList[losingNum] = null;
				m_CharaCardSprList[losingNum] = null;
				m_CardStandSprList[losingNum] = null;
				m_CharaCardSkillEffList[losingNum] = null;
			}
		}
		//背景とか敵キャラ読み込み
		for (var wave = 0; wave < m_battleData.Waves.Count; wave++)
		{
			//背景
			count++;// background
			UtilBattle.LoadBG(this, m_battleData.Waves[wave].BackgroundId, wave, m_BgSprList, m_ResKeyList, () =>
			{
				count--;
			});
			// Each background is awaited before that wave's enemies are requested.
			do
			{
				yield return null;
			}
			while (count > 0);
			if (m_BattleType == BattleType.StageBattle)
			{
				//敵キャラセット
				var enemyDatas = m_battleData.Waves[wave].EnemyDataList;
				// Each wave gets its own arrays, sized to that wave's EnemyDataList. They are
				// appended in wave order, so an entry is found as m_EnemySprList[wave][enemyNum].
				UnityEngine.Sprite[] newEnemyModel = new UnityEngine.Sprite[enemyDatas.Count];
				UnityEngine.Sprite[] newEnemyThumSprList = new UnityEngine.Sprite[enemyDatas.Count];
				UnityEngine.GameObject[] newEnemyAtkEff = new UnityEngine.GameObject[enemyDatas.Count];
				for (var enemyNum = 0; enemyNum < enemyDatas.Count; enemyNum++)
				{
					if (enemyDatas[enemyNum] != null)
					{
						// Three callbacks follow, so the counter goes up by three. The step must
						// change if a load is added or removed.
						count += 3;// card, icon and attack effect
						
						UtilBattle.LoadEnemyChara(this, enemyDatas[enemyNum].EnemyImage, enemyNum, newEnemyModel, m_EnemyResKeyList, () =>
						{
							count--;
						});
						UtilBattle.LoadEnemyCharaThum(this, enemyDatas[enemyNum].EnemyImage, enemyNum, newEnemyThumSprList, m_EnemyThumResKeyList, () =>
						{
							count--;
						});
						// Every stage enemy uses the same fixed attack type value, not one taken
						// from its data.
						UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Enemy, 21u, false, enemyNum, newEnemyAtkEff, m_EnemyResKeyList, () =>
						{
							count--;
						});
					}
					else
					{
						// The attack effect entry of an empty slot is not set explicitly and keeps
						// the null it got when the array was created.
						newEnemyModel[enemyNum] = null;
						newEnemyThumSprList[enemyNum] = null;
					}
					// This wait sits inside the enemy loop, so stage enemies load one at a time.
					// Null slots also cost one frame.
					do
					{
						yield return null;
					}
					while (count > 0);
				}
				m_EnemySprList.Add(newEnemyModel);
				m_EnemyThumSprList.Add(newEnemyThumSprList);
				m_EnemyAtkEffList.Add(newEnemyAtkEff);
			}
			else if (m_BattleType == BattleType.PvPBattle)
			{
				// This reads Waves[0] on every pass of the wave loop, so the PvP arrays are filled
				// from the first wave's cards whatever the current wave is.
				for (var enemyNum = 0; enemyNum < m_battleData.Waves[0].EnemyCards.Count; enemyNum++)
				{
					//敵キャラセット
					//PvPはキャラクター表示数がwave１で固定な為、一度取得すればその後は読み込む必要がない
					//そのため、完全にデータもObject本体も全て破棄して初回読み込みをする
					var enemy = m_battleData.Waves[0].EnemyCards[enemyNum];
					if (enemy != null)
					{
						// Seven loads are started below, matching this increment. They all run
						// together and are awaited once per card.
						count += 7;// char model, thumb, card, char atk, char atk crit, char unique skill, char stand

						// キャラクターのモデルにマテリアルとか付け足す
						LoadStoryChara(enemy.UnitInfo.CharaId, enemy.UnitInfo.CharaName, enemyNum, m_PvPEnemyCharaObjList, () =>
						{
							count--;
						});

						// サムネ画像読み込み
						UtilBattle.LoadCharaThum(this, enemy.CardId, enemyNum, m_PvPEnemyCharaThumSprList, m_EnemyThumResKeyList, () =>
						{
							count--;
						});

						// カードメイン画像読み込み
						UtilBattle.LoadCharaCard(this, enemy.CardId, enemyNum, m_PvPEnemyCardSprList, m_EnemyResKeyList, () =>
						{
							count--;
						});
						//敵キャラ攻撃エフェクト読み込み
						UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.PvPEnemy, enemy.CardType.AttackType, false, enemyNum, m_PvPEnemyAtkEffList, m_EnemyResKeyList, () =>
						{
							count--;
						});
						//敵キャラ攻撃エフェクト読み込み        
						UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.PvPEnemy, enemy.CardType.AttackType, true, enemyNum, m_PvPEnemyCrtAtkEffList, m_EnemyResKeyList, () =>
						{
							count--;
						});
						//敵キャラ必殺技読み込み
						UtilBattle.LoadPvPEnemyCardSkillEffect(this, enemy.CardType.SkillEffectId, enemyNum, m_PvPEnemyCardSkillEffList, m_EnemyResKeyList, () =>
						{
							count--;
						});
						// カードスタンド読み込み
						UtilBattle.LoadCardStand(this, enemy.CardId, enemyNum, m_PvPEnemyCardStandSprList, m_EnemyThumResKeyList, () =>
						{
							count--;
						});
						do
						{
							yield return null;
						}
						while (count > 0);
					}
					else
					{
						// Unlike the player branch, every PvP array is nulled for an empty slot,
						// including the effect arrays.
						m_PvPEnemyCharaObjList[enemyNum] = null;
						m_PvPEnemyCharaThumSprList[enemyNum] = null;
						m_PvPEnemyCardStandSprList[enemyNum] = null;
						m_PvPEnemyCardSprList[enemyNum] = null;
						m_PvPEnemyAtkEffList[enemyNum] = null;
						m_PvPEnemyCrtAtkEffList[enemyNum] = null;
						m_PvPEnemyCardSkillEffList[enemyNum] = null;
					}
				}
			}
			else if (m_BattleType == BattleType.CoopBattle)
			{
				//敵キャラセット
				var enemyDatas = m_battleData.Waves[wave].EnemyDataList;
				UnityEngine.Sprite[] newEnemyModel = new UnityEngine.Sprite[enemyDatas.Count];
				UnityEngine.Sprite[] newEnemyThumSprList = new UnityEngine.Sprite[enemyDatas.Count];
				UnityEngine.GameObject[] newEnemyAtkEff = new UnityEngine.GameObject[enemyDatas.Count];
				// No wait happens inside this loop, so all raid boss loads for the wave run
				// together. They are only covered by the final wait after the wave loop.
				for (var enemyNum = 0; enemyNum < enemyDatas.Count; enemyNum++)
				{
					if (enemyDatas[enemyNum] != null)
					{
						count += 3;// card, icon and attack effect

						UtilBattle.LoadRaidBossChara(this, enemyDatas[enemyNum].RaidBossImage, enemyNum, newEnemyModel, m_EnemyResKeyList, () =>
						{
							count--;
						});
						UtilBattle.LoadRaidBossThum(this, enemyDatas[enemyNum].RaidBossImage, enemyNum, newEnemyThumSprList, m_EnemyThumResKeyList, () =>
						{
							count--;
						});
						UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Enemy, 21u, false, enemyNum, newEnemyAtkEff, m_EnemyResKeyList, () =>
						{
							count--;
						});
					}
					else
					{
						newEnemyModel[enemyNum] = null;
						newEnemyThumSprList[enemyNum] = null;
					}
				}
				// These arrays are added to the lists while their loads may still be pending.
				m_EnemySprList.Add(newEnemyModel);
				m_EnemyThumSprList.Add(newEnemyThumSprList);
				m_EnemyAtkEffList.Add(newEnemyAtkEff);
			}
		}

		// This final wait covers loads that were not awaited inside the loop, notably the coop
		// enemy loads.
		do
		{
			yield return null;
		}
		while (count > 0);
		// m_Coroutine is cleared before the mode change, so it no longer refers to this coroutine
		// when the next mode begins.
		m_Coroutine = null;
		ChangeBattleMode(BattleMode.CreateResourceFirst);
	}
}
