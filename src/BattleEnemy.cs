/*
 * Sets up one enemy from a response payload and plays its attack: a cut-in starts, after half a
 * second each non-null target plays its damage, and the end callback fires once all have reported
 * back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleEnemy : BattleChara
{
    private ResponsePayload m_CardData = null;



    public BattleEnemy() : base()
    {
    }

    public void Init(ResponsePayload chara_data, Sprite charaSpr, Sprite charaThumSpr, GameObject atkEff = null, GameObject crtAtkEff = null)
    {
        m_CardData = chara_data;

        // A null payload still initialises the base, with zero HP, false as the first argument,
        // and no effects or element icon.
        if (m_CardData != null)
        {
            base.Init(true, m_CardData.Hp, m_CardData.MaxHp, charaSpr, charaThumSpr, atkEff: atkEff, crtAtkEff: crtAtkEff);

            SetElementIcon((int)chara_data.ElementId);
        }
        else
        {
            base.Init(false, 0, 0, charaSpr, charaThumSpr);
        }
    }

    public override void DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, Action endCallback)
    {
        m_DirectingCorou = StartCoroutine(_DirectingAttack(targets, damageList, target_states, criticalType,endCallback));
    }

    IEnumerator _DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, Action endCallback)
    {
        Hashtable hashTable = new Hashtable
        {
            {"chara_spr", m_CharaSpr },
            {"atkEff", GetAttackEffect()},
        };

        uint atkSeNo = GetAtkSeNo(criticalType);
        hashTable.Add("atkSeNo", atkSeNo);

        // Each started animation adds one and its completion callback subtracts one, so the wait
        // below ends only after all have finished; the wait yields at least one frame before it
        // checks.
        var barrierCount = 0;
        barrierCount++;
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.EnemyAttack, hashTable, () => { barrierCount--; });

        yield return UtilBattle.CreateWaitForSeconds(0.5f);

        for (int i = 0; i < targets.Count; i++)
        {
            if (targets[i] == null) continue;

            barrierCount++;
            // Only the first value in each target's damage list is used, and target_states needs
            // an entry for every index of targets.
            targets[i].DirectingDamage(damageList[i][0], target_states[i], true, () => { barrierCount--; });
        }

        do { yield return null; } while (0 < barrierCount);

        endCallback?.Invoke();
    }

    public uint GetAtkSeNo(uint criticalType)
    {
        uint atkSeNo = 39;

        return atkSeNo;
    }
}
