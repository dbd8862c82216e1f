/*
 * Fills the fixed set of enemy slots from parallel lists: slot i is initialised from entry i of
 * each list and shown, or hidden when its payload is null.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleEnemyManager : BattleCharaManager
{

    public BattleEnemyManager() : base()
    {
    }

    public void UpdateData(List<ResponsePayload> enemyList, Sprite[] enemySpriteList, Sprite[] enemyThumSpriteList, List<GameObject> atkEffList, List<GameObject> crtAtkEffList)
    {
        // Every list needs at least s_READONLY_CHARA_MAX entries, and each slot must hold a
        // BattleEnemy for the cast.
        for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++)
        {
            if (enemyList[i] != null)
            {

                ((BattleEnemy)m_Chara[i]).Init(enemyList[i], enemySpriteList[i], enemyThumSpriteList[i], atkEffList[i], crtAtkEffList[i]);
                m_Chara[i].Show();
            }
            else
            {
                m_Chara[i].Hide();
            }
        }
    }

}
