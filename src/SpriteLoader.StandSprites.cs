/*
 * Loads a character's standing portrait in a coroutine, passes a non-null result to the callback,
 * and repeats the load for character 101 when nothing loads.
 */
using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
    public static IEnumerator LoadStandSprite(uint charaId, Action<ulong, UnityEngine.Object> onLoaded)
    {
        ulong assetKey = AssetHandle.PackKey(8u, 0u, charaId, 3u, 2u);
        // Pads the id to five digits, so character 7 maps to "stand/st_00007".
        string assetPath = "stand/st_" + charaId.ToString("00000");
        UnityEngine.Object loadedObject = null;
        yield return CoroutineRunner.StartCoroutine(LoadAsset(assetPath, assetKey, (key, obj) =>
        {
            if (obj != null)
            {
                onLoaded(key, obj);
            }
            // Stored even when null, so the check below can start the fallback load.
            loadedObject = obj;
        }));

        if (loadedObject == null)
        {
            // No portrait for this character: fall back to the default one.
            charaId = 101u;
            assetKey = AssetHandle.PackKey(8u, 0u, charaId, 3u, 2u);
            assetPath = "stand/st_" + charaId.ToString("00000");
            yield return CoroutineRunner.StartCoroutine(LoadAsset(assetPath, assetKey, onLoaded));
        }
    }
}
