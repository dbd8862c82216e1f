/*
 * Loads thumbnail sprites for the first cards in m_CardParamList one at a time, caching each
 * sprite by MstCardId and recording its resource id in m_CardListThumResourceKeyList.
 */
using UnityEngine;
using System.Collections;

public partial class CardList : MonoBehaviour {
    #region Command

    /// <summary>
    /// 6.카드당 썸네일 등록
    /// </summary>
    IEnumerator AddCardThumnailProc(int batchSize) {
        int batchEnd;
        // Caps the loop at the list size: 30 cards with batchSize 10 loads 10, while 4 cards loads
        // 4.
        if (m_CardParamList.Count > batchSize) batchEnd = batchSize;
        else batchEnd = m_CardParamList.Count;
        for (int i = 0; i < batchEnd; i++) {
            if (m_ThumnailDic.ContainsKey(m_CardParamList[i].MstCardId) == false) {
                yield return StartCoroutine(SpriteLoader.LoadCardThum(m_CardParamList[i].MstCardId,
                delegate(ulong rid, AssetHandle handle, Sprite rsp)
                {
                    // Dictionary.Add throws on a duplicate key, so the id is checked again before
                    // adding.
                    if (m_ThumnailDic.ContainsKey(m_CardParamList[i].MstCardId) == false) {
                        m_ThumnailDic.Add(m_CardParamList[i].MstCardId, rsp);
                        m_CardListThumResourceKeyList.Add(rid);
                    }
                }));
            }
        }
    }

    #endregion
}
