/*
 * Loads thumbnail sprites for the first nCurrent cards one after another, caching each sprite in
 * m_ThumnailDic by MstCardId and appending its resource key to m_CardListThumResourceKeyList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class CardList : MonoBehaviour
{
	IEnumerator SetImageVerticalLayout(int nCurrent)
	{
		int endCardCount = 0;
		// Clamps to the list size, e.g. nCurrent 20 with 10 cards gives 10.
		if (m_CardParamList.Count > nCurrent)
		{
			endCardCount = nCurrent;
		}
		else
		{
			endCardCount = m_CardParamList.Count;
		}
		for (int index = 0; index < endCardCount; index++)
		{
			if (m_ThumnailDic.ContainsKey(m_CardParamList[index].MstCardId) == false)
			{
				// Each load finishes before the next starts.
				yield return StartCoroutine(SpriteLoader.LoadCardThum(m_CardParamList[index].MstCardId, (resultCode, message, retSprite) => {
					ImageGetCallback(index, resultCode, message, retSprite);

				}));
			}
		}
		yield break;
	}

	void ImageGetCallback(int index, ulong resourceKey, AssetHandle handle, Sprite sprite)
	{
		// Skips a second copy of an already cached MstCardId, so Add never throws on a duplicate
		// key and no extra key is recorded.
		if (m_ThumnailDic.ContainsKey(m_CardParamList[index].MstCardId) == false)
		{
			m_ThumnailDic.Add(m_CardParamList[index].MstCardId, sprite);
			m_CardListThumResourceKeyList.Add(resourceKey);
		}
	}
}
