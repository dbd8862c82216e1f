/*
 * Loads card sprites in sequence, storing each in CardSprites at its list index and recording its
 * id in PendingRequestIds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ProfilePageMenu : BaseMenu
{
	private IEnumerator qGetRequestImage(List<uint> msgImgLongId)
	{
		for (int i = 0; i < msgImgLongId.Count; i++)
		{
			// Yielding the started coroutine waits for each load to finish before the next begins.
			yield return base.StartCoroutine(SpriteLoader.LoadCardSprite(msgImgLongId[i], delegate (ulong id, AssetHandle result, global::UnityEngine.Sprite image)
			{
				this.CardSprites[i] = image;
				this.PendingRequestIds.Add(id);
			}));
		}
		yield break;
	}
}
