/*
 * Holds a list of battle characters and forwards per-index directing calls (attack, heal request,
 * skill) to the character at that index, returning that character to the caller. Bulk operations
 * such as Reset, StopDirecting and the HP setters walk the list in order. Init or Set must run
 * before any other method, because m_Chara starts null. The base DirectingDoubleAttack and
 * GetRandomChara only run the callback or return null.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleCharaManager
{
    /// <summary>
    /// Init and Set assign the caller's list by reference, so later changes the caller makes to it
    /// show up here.
    /// </summary>
    protected List<BattleChara> m_Chara;

    public BattleCharaManager()
    {
    }

    public void Init(List<BattleChara> chara)
    {
        m_Chara = chara;
    }

    public void Set(List<BattleChara> chara)
    {
        m_Chara = chara;
    }

    public List<BattleChara> Get()
    {
        return m_Chara;
    }

    public void Reset()
    {
        for (int a = 0; a < m_Chara.Count; a++)
        {
            m_Chara[a].Reset();
        }
    }

    /// <summary>
    /// actors_id is a list index rather than an id lookup, so an out-of-range value throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public virtual BattleChara DirectingAttack(int actors_id, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, Action endCallback)
    {
        m_Chara[actors_id].DirectingAttack(targets, damageList, target_states, criticalType, endCallback);
        return m_Chara[actors_id];
    }

    public virtual void DirectingRequestHeal(int actors_id, Hashtable requestHash, Action<Hashtable, Action> APIHeal, Action rejectHeal, Action endCallback)
    {
        m_Chara[actors_id].DirectingRequestHeal(requestHash, APIHeal, rejectHeal, endCallback);
    }

    public virtual BattleChara DirectingSkill(int actors_id, List<BattleChara> targets, uint skillId,
        BattleConfig.ActionKind skillType, List<long>[] damageList, uint[] target_states, Action endCallback)
    {
        m_Chara[actors_id].DirectingSkill(targets, skillId, skillType, damageList, target_states, endCallback);
        return m_Chara[actors_id];
    }

    public virtual BattleChara DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
    {
        // Runs the callback at once, so a caller waiting on it still moves on even though nothing
        // is directed.
        if (endCallback != null)
        {
            endCallback();
        }
        return null;
    }

    public virtual void StopDirecting()
    {
        for (int a = 0; a < m_Chara.Count; a++)
        {
            m_Chara[a].StopDirecting();
        }
    }

    /// <summary>
    /// hp and targetStates are read in step with m_Chara, so each must hold at least Count entries;
    /// three characters need indexes 0 to 2.
    /// </summary>
    public virtual void SetAllCharaHP(uint[] hp, uint[] targetStates)
    {
        for (int a = 0; a < m_Chara.Count; a++)
        {
            m_Chara[a].SetHP(hp[a], targetStates[a]);
        }
    }

    public virtual void SetAllCharaHPCalcState(uint[] hp)
    {
        for (int a = 0; a < m_Chara.Count; a++)
        {
            m_Chara[a].SetHPCalcState(hp[a]);
        }
    }

    public BattleChara GetBattleChara(int index_id)
    {
        return m_Chara[index_id];
    }

    /// <summary>
    /// Callers must handle a null result here.
    /// </summary>
    public virtual BattlePlayer GetRandomChara()
    {
        return null;
    }

}
