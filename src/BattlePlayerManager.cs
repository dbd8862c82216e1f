/*
 * Plays the player side's double-attack cut-in. The public entry starts a coroutine on the battle
 * manager and returns at once. The coroutine packs each actor's cut-in data and a target snapshot
 * into a parameter table, then waits for the cut-in's completion callback before invoking
 * endCallback. Each hit reported by the cut-in applies damage to the listed targets.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class BattlePlayerManager : BattleCharaManager {
    public override BattleChara DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback) {
        SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine(this._DirectingDoubleAttack(actors_ids, targets, damageList, target_states, endCallback));

        // This returns before the coroutine plays the cut-in, and actors_ids must hold at least
        // one id.
        return m_Chara[actors_ids[0]];
    }

    IEnumerator _DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback) {
        List<BattleCutInDoubleAttack.CharaData> userCardDataList = new List<BattleCutInDoubleAttack.CharaData>();
        for (int i = 0; i < actors_ids.Count; i++)
        {
            BattlePlayer player = (BattlePlayer)m_Chara[actors_ids[i]];
            BattleCutInDoubleAttack.CharaData userCardData = new BattleCutInDoubleAttack.CharaData(player.GetStoryChara(), player.GetForm(), player.GetFace(), 0, player.GetAtkSeNo(1u), player.GetCrtAttackEffect(), player.GetCharaEyePos(), player.CharaId);
            userCardDataList.Add(userCardData);
        }

        int callBackFinish = 0;

        BattleCutInManager.BattleSnapshot targetsData = new BattleCutInManager.BattleSnapshot(targets, damageList, target_states);
        Hashtable console = new Hashtable();
        console.Add("charaDataList", userCardDataList);
        console.Add("HitCallback", new Action<BattleCutInManager.BattleSnapshot, int>(HitCallback));
        console.Add("targetsData", targetsData);
        console.Add("actorsTeamType", BattleConfig.BattleSide.Player);

        // The counter is raised before StartCutIn, so a completion callback fired inside
        // StartCutIn already brings it back to 0 and the loop below exits at once.
        callBackFinish = callBackFinish + 1;

        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.DoubleAttack, console, () => {
            callBackFinish = callBackFinish - 1;
        });

        yield return null;

        while (callBackFinish > 0)
        {
            yield return null;
        }

        yield return null;

        endCallback();
    }
    void HitCallback(BattleCutInManager.BattleSnapshot targetsData, int hitNo) {
        for (int i = 0; i < targetsData.CharaList.Count; i++) {
            if (targetsData.CharaList[i] == null) continue;
            // Null slots are skipped; each other target uses the hitNo entry of its own TurnTimes
            // list, so each list needs more than hitNo entries.
            targetsData.CharaList[i].DirectingDamage(targetsData.TurnTimes[i][hitNo], targetsData.Counts[i], true, () => { });
        }
    }

    public override BattlePlayer GetRandomChara() {
        List<int> idList = new List<int>();
        for (int i = 0; i < m_Chara.Count; i++) {
            if (m_Chara[i].IsEmpty) {
                idList.Add(i);
            }
        }
        // The int overload of Random.Range excludes its upper bound, so any index of idList can
        // come out; with no IsEmpty slot the list is empty and idList[0] throws.
        return (BattlePlayer)m_Chara[idList[UnityEngine.Random.Range(0, idList.Count)]];
    }
}
