/*
 * Loads sprites for the menu and keeps each sprite and its id in spriteCache and assetHandles. In
 * chara mode it cuts currentEntries down to ten random picks sorted by CharaId, then loads them in
 * small batches. In hint mode it loads the single hint image through StoreBackground.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class DownloadMenu : MonoBehaviour
{

    IEnumerator DoDownload()
    {
        if (menuType == DisplayMode.Chara)
        {
            int remaining = 0;
            int num = 0;
            List<TipsMaster> downloadList = new List<TipsMaster>();
            //ダウンロードリストから10個分ランダムに取得
            for (int i = 0; i < 10; i++)
            {
                // Removing each pick from currentEntries keeps the ten choices distinct.
                num = UnityEngine.Random.Range(0, currentEntries.Count);
                downloadList.Add(currentEntries[num]);
                currentEntries.RemoveAt(num);
            }
            // currentEntries is replaced, so later code sees only these ten entries.
            currentEntries = downloadList;
            currentEntries.Sort((left, right) => (int)(left.CharaId - right.CharaId));
            for (var itemIndex = 0; itemIndex < currentEntries.Count; itemIndex = itemIndex + 1)
            {
                uint itemId = currentEntries[itemIndex].CharaId;
                remaining = remaining + 1;
                // itemId is declared inside the loop, so each callback writes under its own id.
                StartCoroutine(SpriteLoader.LoadCharaSprite(itemId, (id, handle, sprite) =>
                {
                    spriteCache[itemId] = sprite;
                    assetHandles[itemId] = id;
                    remaining = remaining - 1;
                }));
                // Loads start without waiting. Once two are pending, the loop waits for both,
                // frees unused assets, then pauses, so the loads run in pairs.
                if (remaining >= 2)
                {
                    yield return new WaitWhile(() => remaining > 0);
                    Resources.UnloadUnusedAssets();
                    yield return new WaitForSeconds(0.2f); //0.2秒ごとに次のチャラ姿画像をダウンロード
                }
            }
        }

        else if (menuType == DisplayMode.Hint)
        {
            // The coroutine ends only after the hint image has loaded.
            yield return StartCoroutine(SpriteLoader.LoadCharaSprite(hintImageKey, StoreBackground));
        }
    }

    /// <summary>
    /// Keeps the hint background that every hint page shares, under the fixed hint key.
    /// </summary>
    private void StoreBackground(ulong id, AssetHandle handle, Sprite sprite)
    {
        spriteCache[hintImageKey] = sprite;
        assetHandles[hintImageKey] = id;
    }
}
