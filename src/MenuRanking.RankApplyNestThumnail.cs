/*
 * Sets each ranking entry's icon as a coroutine, reusing thumbnails already held in m_CardThumDic
 * and loading the rest one by one in list order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuRanking : BaseMenu
{
	private IEnumerator RankApplyNestThumnail(List<RaidRankingEntry> ranks)
	{
		for (int i = 0; i < ranks.Count; i++)
		{
			if (m_CardThumDic.ContainsKey(ranks[i].CardId))
			{
				ranks[i].Icon = m_CardThumDic[ranks[i].CardId];
				continue;
			}
			// Yielding on the nested coroutine keeps the loads sequential, so the next entry
			// starts only after this load finishes.
			yield return StartCoroutine(SpriteLoader.LoadCardThum(ranks[i].CardId, delegate(ulong id, AssetHandle handle, Sprite sprite)
			{
				ranks[i].Icon = sprite;
			}));
		}
	}
}
