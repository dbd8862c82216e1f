/*
 * Loads the quest's sprites into a Hashtable and passes it to BattleCutInManager for the result
 * cut-in. Each sprite load is yielded on before StartCutIn, and each loaded id is added to
 * m_EnemyResKeyList. When the cut-in finishes, its callback sets m_ModeState to End.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    private IEnumerator CoCreateResultCutInTableData()
    {
        // Hashtable.Add throws on a duplicate key, so each key here is added only once per run.
        Hashtable cutInDataDic = new Hashtable();
        
        yield return StartCoroutine(SpriteLoader.LoadSprite(m_ResultData.mst_quest.icon_resource_id, delegate (ulong memTableID, AssetHandle resourceType, Sprite resource)
        {
            m_EnemyResKeyList.Add(memTableID);
            cutInDataDic.Add("mst_quest", new System.Action(WhiteoutStart));
            cutInDataDic.Add("=", resource);
        }));

        // A quest_type of 0 also loads the banner and plays QuestResult; any other value plays
        // MasterAssetAppear with only the icon entries.
        if (m_ResultData.mst_quest.quest_type == 0)
        {
            yield return StartCoroutine(SpriteLoader.LoadSprite(m_ResultData.mst_quest.banner_resource_id, delegate (ulong memTableID, AssetHandle resourceType, Sprite resource)
            {
                m_EnemyResKeyList.Add(memTableID);
                cutInDataDic.Add("データ引き継ぎ", resource);
                cutInDataDic.Add("prf_tmb_frame_{0}", m_ResultData.mst_quest.server_id);
            }));
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.QuestResult, cutInDataDic, delegate
            {
                m_ModeState = ModeState.End;
            });
        }
        else
        {
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.MasterAssetAppear, cutInDataDic, delegate
            {
                m_ModeState = ModeState.End;
            });
        }

        yield break;
    }
}
