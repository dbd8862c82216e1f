/*
 * Loads the sprites, character objects and effects a battle needs as a Unity coroutine, then hands
 * control to the next battle mode. Player cards come from the first-wave enemy list of
 * m_battleData. Backgrounds and enemy or boss assets are loaded per wave, and m_BattleType picks
 * the branch. Each asynchronous loader shares one counter: it goes up before the call, down in the
 * callback, and the coroutine yields frames until it is back at zero. Each asset lands at the slot
 * index passed to its loader, and its resource key goes into the key list passed alongside.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	/// <summary>
	/// Must be started as a coroutine after m_battleData and m_BattleType are set. If any loader
	/// never invokes its callback, step stays above zero and the method never reaches the mode
	/// change.
	/// </summary>
	private IEnumerator LoadBattleData()
	{
		// Counts loads started but not yet finished. For example, three calls raise it to 3, each
		// callback lowers it by one, and a wait releases only at 0. If a loader calls back at
		// once, the count is already 0 at the wait and no frame is yielded.
		int step = 0;
		// The player-side arrays have the fixed length s_READONLY_CHARA_MAX, so the first-wave
		// list below must hold no more entries than that, or the indexed writes fail.
		this.m_CharaObjList = new StoryChara[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CharaThumSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CharaCardSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CardStandSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CharaAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CharaCrtAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CharaCardSkillEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		// The stage and coop branches each add one array per wave to these lists, so wave j's
		// enemy sprites sit at index j. The PvP branch leaves them empty.
		this.m_EnemySprList = new List<Sprite[]>();
		this.m_EnemyThumSprList = new List<Sprite[]>();
		this.m_EnemyAtkEffList = new List<GameObject[]>();
		this.m_PvPEnemyCharaObjList = new StoryChara[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyCharaThumSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyCardSkillEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyCrtAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyCardStandSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyCardSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		// Holds one background slot per wave, filled by the wave loop below.
		this.m_BgSprList = new Sprite[this.m_battleData.Waves.Count];
		// Null entries leave their slots null, so index i stays aligned across every player-side
		// array.
		for (int i = 0; i < this.m_battleData.GetFirstWaveEnemies().Count; i++)
		{
			UnitCardRecord chara = this.m_battleData.GetFirstWaveEnemies()[i];
			if (chara == null)
			{
				this.m_CharaObjList[i] = null;
				this.m_CharaThumSprList[i] = null;
				this.m_CharaCardSprList[i] = null;
				this.m_CardStandSprList[i] = null;
				this.m_CharaCardSkillEffList[i] = null;
			}
			else
			{
				step++;
				// The story character is awaited on its own before any card image starts loading.
				this.LoadStoryChara(chara.UnitInfo.GetCharaId(), chara.UnitInfo.CharaName, i, this.m_CharaObjList, delegate
				{
					step--;
				});
				while (step > 0)
				{
					yield return null;
				}
				step++;
				// The thumbnail and card art load together and share the single wait that follows.
				UtilBattle.LoadCharaThum(this, chara.CardId, i, this.m_CharaThumSprList, this.m_CharaResKeyList, delegate
				{
					step--;
				});
				step++;
				UtilBattle.LoadCharaCard(this, chara.CardId, i, this.m_CharaCardSprList, this.m_CharaCardResKeyList, delegate
				{
					step--;
				});
				while (step > 0)
				{
					yield return null;
				}
				step++;
				UtilBattle.LoadCardStand(this, chara.CardId, i, this.m_CardStandSprList, this.m_CharaCardResKeyList, delegate
				{
					step--;
				});
				while (step > 0)
				{
					yield return null;
				}
				step++;
				// Both attack effects and the skill effect start together, each going into its own
				// array, and one wait covers all three.
				UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Player, chara.CardType.AttackType, false, i, this.m_CharaAtkEffList, this.m_CharaCardResKeyList, delegate
				{
					step--;
				});
				step++;
				UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Player, chara.CardType.AttackType, false, i, this.m_CharaCrtAtkEffList, this.m_CharaCardResKeyList, delegate
				{
					step--;
				});
				step++;
				UtilBattle.LoadCardSkillEffect(this, chara.CardType.SkillEffectId, i, this.m_CharaCardSkillEffList, this.m_CharaResKeyList, delegate
				{
					step--;
				});
				while (step > 0)
				{
					yield return null;
				}
			}
		}
		// Each wave loads its background and waits for it before loading that wave's enemy assets.
		for (int j = 0; j < this.m_battleData.GetWaves().Count; j++)
		{
			step++;
			UtilBattle.LoadBG(this, this.m_battleData.GetWaves()[j].BackgroundId, j, this.m_BgSprList, this.m_ResKeyList, delegate
			{
				step--;
			});
			while (step > 0)
			{
				yield return null;
			}
			if (this.m_BattleType == BattleManager.BattleType.StageBattle)
			{
				List<ResponsePayload> enemyList = this.m_battleData.GetWaves()[j].EnemyDataList;
				Sprite[] enemySprs = new Sprite[enemyList.Count];
				Sprite[] enemyThumSprs = new Sprite[enemyList.Count];
				GameObject[] enemyAtkEffs = new GameObject[enemyList.Count];
				// The wait sits inside this loop, so enemies load one slot at a time. A null slot
				// starts nothing, so its wait passes at once, and its attack-effect entry keeps
				// the default null.
				for (int k = 0; k < enemyList.Count; k++)
				{
					if (enemyList[k] == null)
					{
						enemySprs[k] = null;
						enemyThumSprs[k] = null;
					}
					else
					{
						step++;
						UtilBattle.LoadEnemyChara(this, enemyList[k].PeekEnemyImage(), k, enemySprs, this.m_EnemyResKeyList, delegate
						{
							step--;
						});
						step++;
						UtilBattle.LoadEnemyCharaThum(this, enemyList[k].ReadEnemyImage(), k, enemyThumSprs, this.m_EnemyThumResKeyList, delegate
						{
							step--;
						});
						step++;
						UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Enemy, 4294967260u, true, k, enemyAtkEffs, this.m_EnemyResKeyList, delegate
						{
							step--;
						});
					}
					while (step > 0)
					{
						yield return null;
					}
				}
				// The arrays are added only after every slot has finished, keeping the list index
				// equal to the wave index.
				this.m_EnemySprList.Add(enemySprs);
				this.m_EnemyThumSprList.Add(enemyThumSprs);
				this.m_EnemyAtkEffList.Add(enemyAtkEffs);
			}
			else if (this.m_BattleType == BattleManager.BattleType.PvPBattle)
			{
				// Enemies are always read from wave 0 but this block runs once per wave, so the
				// same enemy set is loaded again for every wave.
				for (int k = 0; k < this.m_battleData.GetWaves()[0].EnemyCards.Count; k++)
				{
					UnitCardRecord enemyChara = this.m_battleData.Waves[0].EnemyCards[k];
					if (enemyChara == null)
					{
						this.m_PvPEnemyCharaObjList[k] = null;
						this.m_PvPEnemyCharaThumSprList[k] = null;
						this.m_PvPEnemyCardStandSprList[k] = null;
						this.m_PvPEnemyCardSprList[k] = null;
						this.m_PvPEnemyAtkEffList[k] = null;
						this.m_PvPEnemyCrtAtkEffList[k] = null;
						this.m_PvPEnemyCardSkillEffList[k] = null;
						continue;
					}
					step++;
					this.LoadStoryChara(enemyChara.UnitInfo.GetCharaId(), enemyChara.UnitInfo.CharaName, k, this.m_PvPEnemyCharaObjList, delegate
					{
						step--;
					});
					step++;
					UtilBattle.LoadCharaThum(this, enemyChara.CardId, k, this.m_PvPEnemyCharaThumSprList, this.m_EnemyThumResKeyList, delegate
					{
						step--;
					});
					step++;
					UtilBattle.LoadCharaCard(this, enemyChara.CardId, k, this.m_PvPEnemyCardSprList, this.m_EnemyResKeyList, delegate
					{
						step--;
					});
					step++;
					UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Enemy, enemyChara.CardType.AttackType, true, k, this.m_PvPEnemyAtkEffList, this.m_EnemyResKeyList, delegate
					{
						step--;
					});
					step++;
					UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Enemy, enemyChara.CardType.AttackType, false, k, this.m_PvPEnemyCrtAtkEffList, this.m_EnemyResKeyList, delegate
					{
						step--;
					});
					step++;
					UtilBattle.LoadPvPEnemyCardSkillEffect(this, enemyChara.CardType.SkillEffectId, k, this.m_PvPEnemyCardSkillEffList, this.m_EnemyResKeyList, delegate
					{
						step--;
					});
					step++;
					UtilBattle.LoadCardStand(this, enemyChara.CardId, k, this.m_PvPEnemyCardStandSprList, this.m_EnemyThumResKeyList, delegate
					{
						step--;
					});
					while (step > 0)
					{
						yield return null;
					}
				}
			}
			else if (this.m_BattleType == BattleManager.BattleType.CoopBattle)
			{
				// Boss loads for every slot start without any wait inside this branch. The arrays
				// are added to the lists straight away, and the callbacks fill them in later.
				List<ResponsePayload> bossList = this.m_battleData.Waves[j].EnemyDataList;
				Sprite[] bossSprs = new Sprite[bossList.Count];
				Sprite[] bossThumSprs = new Sprite[bossList.Count];
				GameObject[] bossAtkEffs = new GameObject[bossList.Count];
				for (int k = 0; k < bossList.Count; k++)
				{
					if (bossList[k] == null)
					{
						bossSprs[k] = null;
						bossThumSprs[k] = null;
					}
					else
					{
						step++;
						UtilBattle.LoadRaidBossChara(this, bossList[k].ReadRaidBossImage(), k, bossSprs, this.m_EnemyResKeyList, delegate
						{
							step--;
						});
						step++;
						UtilBattle.LoadRaidBossThum(this, bossList[k].RaidBossImage, k, bossThumSprs, this.m_EnemyThumResKeyList, delegate
						{
							step--;
						});
						step++;
						UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Enemy, 37u, true, k, bossAtkEffs, this.m_EnemyResKeyList, delegate
						{
							step--;
						});
					}
				}
				this.m_EnemySprList.Add(bossSprs);
				this.m_EnemyThumSprList.Add(bossThumSprs);
				this.m_EnemyAtkEffList.Add(bossAtkEffs);
			}
		}
		// Collects loads still pending from the coop branch. After the other branches step is
		// already zero here.
		while (step > 0)
		{
			yield return null;
		}
		this.m_Coroutine = null;
		// m_Coroutine is cleared before the mode switch, so the finished load no longer appears as
		// running.
		this.ChangeBattleMode(BattleManager.BattleMode.CreateRessourceEveryTime);
	}
}
