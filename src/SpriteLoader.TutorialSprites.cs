/*
 * Loads a tutorial sprite as a coroutine and, if none comes back, loads a fixed fallback sprite
 * under the same packed key.
 */
using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
    public static IEnumerator LoadTutorialSprite(string name, Action<ulong, AssetHandle, Sprite> onLoaded)
    {
        Sprite loadedSprite = null;
        // "tutorial_pop_3" gives id 3; with no underscore the whole name is parsed, and
        // non-numeric text throws.
        uint id = uint.Parse(name.Substring(name.LastIndexOf("_") + 1));
        name = "tutorial/" + name;
        ulong key = 1uL;
        key = AssetHandle.PackKey(34u, 29u, id, 6u, 3u);
        loadedSprite = null;
        yield return CoroutineRunner.StartCoroutine(LoadSprite(name, key, delegate(ulong spriteKey, AssetHandle handle, Sprite sprite)
        {
            if (sprite != null)
            {
                onLoaded(spriteKey, handle, sprite);
            }
            // The check below reads this after the yield resumes.
            loadedSprite = sprite;
        }));
        if (loadedSprite == null)
        {
            name = "tutorial/tutorial_pop_1";
            key = AssetHandle.PackKey(34u, 29u, id, 6u, 3u);
            // Here onLoaded is passed unwrapped, so a null sprite is not filtered.
            yield return CoroutineRunner.StartCoroutine(LoadSprite(name, key, onLoaded));
        }
    }
}
