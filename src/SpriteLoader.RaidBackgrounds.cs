/*
 * Loads a raid background sprite in a coroutine, retrying with the default background when the
 * named one yields no sprite.
 */
using System.Collections;
using UnityEngine;
using System;

public static partial class SpriteLoader
{
	public static IEnumerator LoadRaidBackground(string assetName, string backgroundName, uint id, Action<ulong, AssetHandle, Sprite> onLoaded)
	{
		ulong key = 0uL;
		// Parses the text after the last underscore, so "background_07" gives 7; a non-numeric
		// suffix throws.
		uint parsedId = uint.Parse(backgroundName.Substring(backgroundName.LastIndexOf("_") + 1));
		key = AssetHandle.PackKey(19u, 16u, parsedId, 6u, 3u);
		Sprite loadedSprite = null;
		yield return CoroutineRunner.StartCoroutine(LoadSprite("event/raid/" + backgroundName, key, delegate(ulong loadedKey, AssetHandle handle, Sprite sprite)
		{
			if (sprite != null)
			{
				onLoaded(loadedKey, handle, sprite);
			}
			// Read after the yield to decide on the fallback.
			loadedSprite = sprite;
		}));
		if (loadedSprite == null)
		{
			// Fallback keys with the default background's own id.
			key = AssetHandle.PackKey(19u, 16u, 1u, 6u, 3u);
			yield return CoroutineRunner.StartCoroutine(LoadSprite("event/raid/background_01", key, onLoaded));
		}
	}
}
