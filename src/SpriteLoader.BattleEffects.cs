/*
 * Loads a battle effect by prefixing its path with the battle_effect folder and running the shared
 * asset load.
 */
using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
	public static IEnumerator LoadBattleEffect(uint entryIndex, string assetPath, Action<ulong, UnityEngine.Object> onObjectLoaded)
	{
		ulong requestId = 0ul;
		// Packs the entry index with fixed values into one 64-bit request id.
		requestId = AssetHandle.PackKey(38u, 22u, entryIndex, 3u, 2u);
		assetPath = "battle_effect/" + assetPath;
		// Yielding makes this coroutine wait until the nested load finishes.
		yield return SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadAsset(assetPath, requestId, onObjectLoaded));
	}
}
