/*
 * Loads a character's name-text sprite in a coroutine and, if that load yields no sprite, loads a
 * fixed fallback path instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public static partial class SpriteLoader {
    // キャラの名前のテキストの画像
    public static IEnumerator LoadCharaNameSprite(uint charaId, Action<ulong, AssetHandle, Sprite> onLoaded)
    {
        ulong assetKey = AssetHandle.PackKey(28u, 9u, charaId, 6u, 3u);
        // The id is zero-padded to four digits, so charaId 7 becomes chara_name_0007.
        string assetPath = "chara_name/chara_name_" + charaId.ToString("0000");

        Sprite loadedSprite = null;
        // Only a non-null sprite is forwarded, so a failed first attempt never reaches onLoaded.
        yield return CoroutineRunner.StartCoroutine(LoadSprite(assetPath, assetKey, (key, handle, sprite) => {
            if (sprite != null) {
                onLoaded(key, handle, sprite);
            }
            loadedSprite = sprite;
        }));

        // うまい具合にユルユルで読めないので、固定する
        if (loadedSprite == null) {
            assetPath = "chara_name/chara_name_0101";
            // The fallback keeps the requested charaId in the key while loading the fixed path.
            assetKey = AssetHandle.PackKey(28u, 9u, charaId, 6u, 3u);
            yield return CoroutineRunner.StartCoroutine(LoadSprite(assetPath, assetKey, onLoaded));
        }
    }
}
