/*
 * Plays the enemy-side double-attack cut-in in PvP. It builds cut-in data for each actor and
 * passes it, with a snapshot of targets, damage and states, to the cut-in manager. It then waits
 * for that cut-in's completion callback before calling endCallback. While the cut-in runs,
 * HitCallback applies each hit to every non-null target. The public entry only starts the
 * coroutine and returns the first actor at once, before the animation ends.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using UnityEngine;

public class BattlePvPEnemyManager : BattleCharaManager
{
    public override BattleChara DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
    {
        SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine(_DirectingDoubleAttack(actors_ids, targets, damageList, target_states, endCallback));
        // actors_ids must hold at least one id, or this index throws.
        return m_Chara[actors_ids[0]];
    }

    private IEnumerator _DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
    {
        List<BattleCutInDoubleAttack.CharaData> charaDataList = new List<BattleCutInDoubleAttack.CharaData>();
        for (int actorIdx = 0; actorIdx < actors_ids.Count; actorIdx++)
        {
            // Each actor must be a BattlePvPEnemy; any other type throws an InvalidCastException
            // here.
            BattlePvPEnemy actor = (BattlePvPEnemy)m_Chara[actors_ids[actorIdx]];
            BattleCutInDoubleAttack.CharaData data = new BattleCutInDoubleAttack.CharaData(
               actor.GetStoryChara(),              //強制閲覧中のストーリーキャラ
               actor.GetForm(),                    //キャラ立ち絵をどの表情で表示するか
               actor.GetFace(),                    //キャラ立ち絵をどの表情で表示するか
               0,                                  //登場アニメ
               actor.GetAtkSeNo(1),                //攻撃SE
               actor.GetCrtAttackEffect(),         //攻撃エフェクト
                actor.GetCharaEyePos(),             //キャラの頭部位置
                actor.CharaId                        //キャラID
            );
            charaDataList.Add(data);
        }
        // Pending cut-in counter: raised before StartCutIn and lowered by its completion callback,
        // so the loop below ends only after the cut-in reports done.
        int complate = 0;
        BattleCutInManager.BattleSnapshot targetsData = new BattleCutInManager.BattleSnapshot(targets, damageList, target_states);
        Hashtable ht = new Hashtable() {
            { "charaDataList", charaDataList },
            { "HitCallback" , (Action<BattleCutInManager.BattleSnapshot, int>)(HitCallback) },
            { "targetsData" , targetsData },
            { "actorsTeamType" , BattleConfig.BattleSide.Enemy }
        };

        complate++;
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.DoubleAttack, ht, () => { complate--; });

        // One frame always passes before the counter is checked, and one more after completion,
        // before endCallback runs.
        yield return null;
        while (complate > 0)
        {
            yield return null;
        }
        yield return null;
        endCallback();
    }

    private void HitCallback(BattleCutInManager.BattleSnapshot targetsData, int hitNo)
    {
        for (int i = 0; i < targetsData.CharaList.Count; i++)
        {
            if (targetsData.CharaList[i] == null)
            {
                continue;
            }
            // hitNo selects this target's entry for the current hit, so each TurnTimes list needs
            // more than hitNo entries.
            targetsData.CharaList[i].DirectingDamage(targetsData.TurnTimes[i][hitNo], targetsData.Counts[i], true, () => { });
        }
    }
}
