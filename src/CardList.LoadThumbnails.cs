using UnityEngine;
using System.Collections;

/// <summary>
/// card list
/// </summary>
public partial class CardList : MonoBehaviour
{
	/// <summary>
	/// load thumbnails
	/// </summary>
	/// <param name="startIndex">index of the first card to load</param>
	IEnumerator LoadThumbnails(int startIndex)
	{
		for (int i = startIndex; i < m_CardParamList.Count; i++)
		{
			if (m_ThumnailDic.ContainsKey(m_CardParamList[i].MstCardId))
			{
				continue;
			}

			// Yielding on the nested coroutine loads one thumbnail at a time, so the next card
			// starts only after this one finishes and the listeners have fired.
			yield return StartCoroutine(SpriteLoader.LoadCardThum(
				m_CardParamList[i].MstCardId,
				(saveIndex, result, sprite) =>
				{
					// The lambda captures the loop variable i, so its key is read when the
					// callback runs, not when the load begins.
					m_ThumnailDic[m_CardParamList[i].MstCardId] = sprite;
				}));

			if (ThumnailUpdateEvent != null)
			{
				ThumnailUpdateEvent();
			}
		}
	}
}
