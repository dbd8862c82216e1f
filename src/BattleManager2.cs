/*
 * Coroutine that loads the sprites and effect objects a battle needs into BattleManager's per-slot
 * arrays and per-wave lists, then switches the battle to Init mode. Each asynchronous loader call
 * increments a local counter, its callback decrements it, and a loop that yields one frame at a
 * time holds the coroutine until the counter is back at zero. Characters from FirstWaveEnemies
 * load first into fixed-size arrays indexed by slot. Each wave's background follows, then that
 * wave's enemies, chosen by m_BattleType. Every array and list is newly allocated at the start, so
 * results from an earlier run are replaced.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    private IEnumerator LoadBattleResources()
    {
        // Shared by every callback below: because it is a local of an iterator method, the lambdas
        // and the coroutine read and write the same variable. Progress depends on each loader
        // invoking its callback exactly once. For example, three loads started bring it to 3, and
        // a wait loop ends only after three callbacks bring it back to 0.
        int loadCount = 0;
        // Player-side and PvP enemy arrays have a fixed length of s_READONLY_CHARA_MAX, so every
        // slot index used below must stay under that value.
        this.m_CharaObjList = new StoryChara[BattleConfig.s_READONLY_CHARA_MAX];
        this.m_CharaThumSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
        this.m_CharaCardSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
        this.m_CardStandSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
        this.m_CharaAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
        this.m_CharaCrtAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
        this.m_CharaCardSkillEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
        // Enemy lists start empty and grow by one array per wave in StageBattle and CoopBattle.
        // For PvP and any other type they stay empty.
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
        // Sized to the wave count so waveIndex can index it directly.
        this.m_BgSprList = new Sprite[this.m_battleData.GetWaves().Count];
        // Slot order is kept: entry i fills index i of each player array. A null entry leaves that
        // slot null in every array, including the two attack-effect arrays, which keep their
        // default.
        for (int charaIndex = 0; charaIndex < this.m_battleData.GetFirstWaveEnemies().Count; charaIndex++)
        {
            UnitCardRecord playerBattleChara = this.m_battleData.FirstWaveEnemies[charaIndex];
            if (playerBattleChara == null)
            {
                this.m_CharaObjList[charaIndex] = null;
                this.m_CharaThumSprList[charaIndex] = null;
                this.m_CharaCardSprList[charaIndex] = null;
                this.m_CardStandSprList[charaIndex] = null;
                this.m_CharaCardSkillEffList[charaIndex] = null;
            }
            else
            {
                loadCount++;
                // The story character is awaited on its own before any other load for this slot
                // starts.
                this.LoadStoryChara(playerBattleChara.UnitInfo.GetCharaIdCopy(), playerBattleChara.UnitInfo.CharaName, charaIndex, this.m_CharaObjList, delegate ()
                {
                    loadCount--;
                });
                while (loadCount > 0)
                {
                    yield return null;
                }
                loadCount++;
                // Thumbnail and card sprite load together. They are passed different key lists,
                // m_CharaResKeyList and m_CharaCardResKeyList.
                UtilBattle.LoadCharaThum(this, playerBattleChara.CardId, charaIndex, this.m_CharaThumSprList, this.m_CharaResKeyList, delegate ()
                {
                    loadCount--;
                });
                loadCount++;
                UtilBattle.LoadCharaCard(this, playerBattleChara.CardId, charaIndex, this.m_CharaCardSprList, this.m_CharaCardResKeyList, delegate ()
                {
                    loadCount--;
                });
                while (loadCount > 0)
                {
                    yield return null;
                }
                loadCount++;
                // The card stand starts only after both sprites above have finished, and it is
                // awaited alone.
                UtilBattle.LoadCardStand(this, playerBattleChara.CardId, charaIndex, this.m_CardStandSprList, this.m_CharaCardResKeyList, delegate ()
                {
                    loadCount--;
                });
                while (loadCount > 0)
                {
                    yield return null;
                }
                loadCount++;
                // Both attack-effect loads take identical arguments and differ only in the target
                // array, m_CharaAtkEffList or m_CharaCrtAtkEffList. They run together with the
                // skill-effect load.
                UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Player, playerBattleChara.CardType.AttackType, true, charaIndex, this.m_CharaAtkEffList, this.m_CharaCardResKeyList, delegate ()
                {
                    loadCount--;
                });
                loadCount++;
                UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Player, playerBattleChara.CardType.AttackType, true, charaIndex, this.m_CharaCrtAtkEffList, this.m_CharaCardResKeyList, delegate ()
                {
                    loadCount--;
                });
                loadCount++;
                UtilBattle.LoadCardSkillEffect(this, playerBattleChara.CardType.SkillEffectId, charaIndex, this.m_CharaCardSkillEffList, this.m_CharaResKeyList, delegate ()
                {
                    loadCount--;
                });
                // Each slot finishes every load before the next slot begins.
                while (loadCount > 0)
                {
                    yield return null;
                }
            }
        }
        // Starts at index 0, the first wave.
        for (int waveIndex = 0; waveIndex < this.m_battleData.GetWaves().Count; waveIndex++)
        {
            // Each background is awaited before its wave's enemies start loading, and it is stored
            // at that wave's index.
            loadCount++;
            UtilBattle.LoadBG(this, this.m_battleData.Waves[waveIndex].BackgroundId, waveIndex, this.m_BgSprList, this.m_ResKeyList, delegate ()
            {
                loadCount--;
            });
            while (loadCount > 0)
            {
                yield return null;
            }
            // Only the StageBattle, PvP and CoopBattle types load enemies. Any other type gets
            // backgrounds only.
            if (this.m_BattleType == BattleManager.BattleType.StageBattle)
            {
                // Per-wave arrays are appended to the enemy lists in wave order, so list position
                // equals waveIndex.
                List<ResponsePayload> enemyEntries = this.m_battleData.Waves[waveIndex].EnemyDataList;
                // Each per-wave array matches EnemyDataList in length. A null entry leaves its
                // slot null, and the attack-effect slot keeps its default null.
                Sprite[] enemySprites = new Sprite[enemyEntries.Count];
                Sprite[] enemyThumSprites = new Sprite[enemyEntries.Count];
                GameObject[] enemyAtkEffects = new GameObject[enemyEntries.Count];
                for (int enemyIndex = 0; enemyIndex < enemyEntries.Count; enemyIndex++)
                {
                    if (enemyEntries[enemyIndex] != null)
                    {
                        loadCount++;
                        // The full enemy sprite comes from ReadEnemyImage, while the thumbnail
                        // below comes from ReadEnemyImageValue.
                        UtilBattle.LoadEnemyChara(this, enemyEntries[enemyIndex].ReadEnemyImage(), enemyIndex, enemySprites, this.m_EnemyResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                        loadCount++;
                        UtilBattle.LoadEnemyCharaThum(this, enemyEntries[enemyIndex].ReadEnemyImageValue(), enemyIndex, enemyThumSprites, this.m_EnemyThumResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                        loadCount++;
                        // Every stage enemy uses this fixed attack type constant, whereas player
                        // cards pass their own CardType.AttackType.
                        UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Enemy, 4294967235U, true, enemyIndex, enemyAtkEffects, this.m_EnemyResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                        // Stage enemies load one at a time: all three loads for an entry finish
                        // before the next entry starts.
                        while (loadCount > 0)
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        enemySprites[enemyIndex] = null;
                        enemyThumSprites[enemyIndex] = null;
                    }
                }
                // For example, with three waves, m_EnemySprList[2] holds the sprite array for wave
                // 2 once the loop ends.
                this.m_EnemySprList.Add(enemySprites);
                this.m_EnemyThumSprList.Add(enemyThumSprites);
                this.m_EnemyAtkEffList.Add(enemyAtkEffects);
            }
            else if (this.m_BattleType == BattleManager.BattleType.PvPBattle)
            {
                // The PvP roster is always read from entry 0, whatever waveIndex is, and is stored
                // in the shared m_PvPEnemy arrays. Each wave pass therefore loads into the same
                // slots again.
                for (int pvpEnemyIndex = 0; pvpEnemyIndex < this.m_battleData.GetWaves()[0].EnemyCards.Count; pvpEnemyIndex++)
                {
                    UnitCardRecord pvpPlayerBattleChara = this.m_battleData.GetWaves()[0].EnemyCards[pvpEnemyIndex];
                    if (pvpPlayerBattleChara == null)
                    {
                        this.m_PvPEnemyCharaObjList[pvpEnemyIndex] = null;
                        this.m_PvPEnemyCharaThumSprList[pvpEnemyIndex] = null;
                        this.m_PvPEnemyCardStandSprList[pvpEnemyIndex] = null;
                        this.m_PvPEnemyCardSprList[pvpEnemyIndex] = null;
                        this.m_PvPEnemyAtkEffList[pvpEnemyIndex] = null;
                        this.m_PvPEnemyCrtAtkEffList[pvpEnemyIndex] = null;
                        this.m_PvPEnemyCardSkillEffList[pvpEnemyIndex] = null;
                    }
                    else
                    {
                        loadCount++;
                        // Unlike the player branch, the story character here starts together with
                        // the other six loads instead of being awaited first, and the id comes
                        // from GetCharaId rather than GetCharaIdCopy.
                        this.LoadStoryChara(pvpPlayerBattleChara.UnitInfo.GetCharaId(), pvpPlayerBattleChara.UnitInfo.CharaName, pvpEnemyIndex, this.m_PvPEnemyCharaObjList, delegate ()
                        {
                            loadCount--;
                        });
                        loadCount++;
                        UtilBattle.LoadCharaThum(this, pvpPlayerBattleChara.CardId, pvpEnemyIndex, this.m_PvPEnemyCharaThumSprList, this.m_EnemyThumResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                        loadCount++;
                        UtilBattle.LoadCharaCard(this, pvpPlayerBattleChara.CardId, pvpEnemyIndex, this.m_PvPEnemyCardSprList, this.m_EnemyResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                        loadCount++;
                        // The two attack-effect calls differ in owner and flag: CharaOwner.Player
                        // with true into m_PvPEnemyAtkEffList, then CharaOwner.PvPEnemy with false
                        // into m_PvPEnemyCrtAtkEffList.
                        UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Player, pvpPlayerBattleChara.CardType.AttackType, true, pvpEnemyIndex, this.m_PvPEnemyAtkEffList, this.m_EnemyResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                        loadCount++;
                        UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.PvPEnemy, pvpPlayerBattleChara.CardType.AttackType, false, pvpEnemyIndex, this.m_PvPEnemyCrtAtkEffList, this.m_EnemyResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                        loadCount++;
                        UtilBattle.LoadPvPEnemyCardSkillEffect(this, pvpPlayerBattleChara.CardType.SkillEffectId, pvpEnemyIndex, this.m_PvPEnemyCardSkillEffList, this.m_EnemyResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                        loadCount++;
                        UtilBattle.LoadCardStand(this, pvpPlayerBattleChara.CardId, pvpEnemyIndex, this.m_PvPEnemyCardStandSprList, this.m_EnemyThumResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                        // All seven loads for one card finish before the next card starts.
                        while (loadCount > 0)
                        {
                            yield return null;
                        }
                    }
                }
            }
            else if (this.m_BattleType == BattleManager.BattleType.CoopBattle)
            {
                // Coop enemies come from the same wave list as stage enemies, and they load raid
                // boss images instead.
                List<ResponsePayload> enemyEntries = this.m_battleData.GetWaves()[waveIndex].EnemyDataList;
                // Arrays are sized per wave exactly as in the stage branch, and null entries are
                // handled the same way.
                Sprite[] enemySprites = new Sprite[enemyEntries.Count];
                Sprite[] enemyThumSprites = new Sprite[enemyEntries.Count];
                GameObject[] enemyAtkEffects = new GameObject[enemyEntries.Count];
                for (int enemyIndex = 0; enemyIndex < enemyEntries.Count; enemyIndex++)
                {
                    if (enemyEntries[enemyIndex] != null)
                    {
                        loadCount++;
                        // The same PeekRaidBossImageCopy value feeds both the full raid boss
                        // sprite and its thumbnail.
                        UtilBattle.LoadRaidBossChara(this, enemyEntries[enemyIndex].PeekRaidBossImageCopy(), enemyIndex, enemySprites, this.m_EnemyResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                        loadCount++;
                        UtilBattle.LoadRaidBossThum(this, enemyEntries[enemyIndex].PeekRaidBossImageCopy(), enemyIndex, enemyThumSprites, this.m_EnemyThumResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                        loadCount++;
                        // Nothing waits inside the coop loop. These loads can still be pending
                        // when the arrays are added below, and the final wait covers them.
                        UtilBattle.LoadAttackEffect(this, BattleConfig.CharaOwner.Enemy, 4294967266U, true, enemyIndex, enemyAtkEffects, this.m_EnemyResKeyList, delegate ()
                        {
                            loadCount--;
                        });
                    }
                    else
                    {
                        enemySprites[enemyIndex] = null;
                        enemyThumSprites[enemyIndex] = null;
                    }
                }
                // Arrays are reference types, so anything written into these arrays after this Add
                // is visible through the lists.
                this.m_EnemySprList.Add(enemySprites);
                this.m_EnemyThumSprList.Add(enemyThumSprites);
                this.m_EnemyAtkEffList.Add(enemyAtkEffects);
            }
        }
        // Catches every load not yet awaited, in particular the coop battle loads. Init must not
        // start while any callback is outstanding.
        while (loadCount > 0)
        {
            yield return null;
        }
        // Reached only once the counter is zero, so every load started above has completed before
        // the stored coroutine is cleared and the mode switches to Init.
        this.m_Coroutine = null;
        this.ChangeBattleMode(BattleManager.BattleMode.Init);
        yield break;
    }
}
