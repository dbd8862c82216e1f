/*
 * Loads card and card-frame sprites by building a packed key and an asset path from an index, then
 * waiting on LoadSprite run through CoroutineRunner. Card loading falls back to index 1: in
 * downloaded mode it checks that the file exists before loading, otherwise it retries after a null
 * result.
 */
using System;
using System.Collections;
using UnityEngine;

public static partial class SpriteLoader
{
    public static IEnumerator LoadCardSprite(uint index, Action<ulong, AssetHandle, Sprite> onLoaded)
    {
        ulong hash = AssetHandle.PackKey(23u, 4u, index, 6u, 3u);
        // Pads to nine digits, so index 42 gives "card/ca_000000042".
        string path = "card/ca_" + index.ToString("000000000");

        if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
        {
            string bundleName = path;
            string assetName = string.Empty;

            ResolvePath(path, ref bundleName, ref assetName);

            // If the file is missing, the key and path switch to index 1 before any load.
            if (!ResourceManager.IsFileExists(bundleName, hash, assetName))
            {
                index = 1u;
                hash = AssetHandle.PackKey(23u, 4u, index, 6u, 3u);
                path = "card/ca_" + index.ToString("000000000");
            }
        }

        Sprite loadedSprite = null;
        yield return CoroutineRunner.StartCoroutine(LoadSprite(path, hash, (ulong key, AssetHandle handle, Sprite sprite) =>
        {
            // Only non-null sprites reach onLoaded here; loadedSprite records the result for the
            // retry check below.
            if (sprite != null)
            {
                onLoaded(key, handle, sprite);
            }

            loadedSprite = sprite;
        }));

        if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && loadedSprite == null)
        {
            index = 1u;
            hash = AssetHandle.PackKey(23u, 4u, index, 6u, 3u);
            path = "card/ca_" + index.ToString("000000000");
            // This retry hands onLoaded straight to LoadSprite, without the null filter used
            // above.
            yield return CoroutineRunner.StartCoroutine(LoadSprite(path, hash, onLoaded));
        }
    }

    public static IEnumerator LoadCardFrameSprite(uint index, Action<ulong, AssetHandle, Sprite> onLoaded)
    {
        ulong hash = AssetHandle.PackKey(24u, 5u, index, 6u, 3u);
        // Pads to seven digits, so index 5 gives "img_cardflame_0000005".
        string path = "busho_status_card_flame/img_cardflame_" + index.ToString("0000000");

        yield return CoroutineRunner.StartCoroutine(LoadSprite(path, hash, onLoaded));
    }
}
