/*
 * Loads card thumbnails for the first friends in a list, one at a time, as coroutines run by the
 * menu. Each loaded sprite goes into alternateTabSprites at that friend's index, and each returned
 * id is added to loadedHandles, which both methods share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu {
    private IEnumerator LoadPagedThumbnails(List<UserSummary> friends, int batchSize) {
        // Caps the loads at batchSize: with 25 friends and batchSize 10, indices 0 to 9 load; with
        // 4 friends, all 4 load.
        int times = 0;
        if (friends.Count > batchSize) {
            times = batchSize;
        } else {
            times = friends.Count;
        }
        int i = 0;
        while (i < times) {
            // Yielding the nested coroutine makes each load finish before the next one starts.
            yield return StartCoroutine(SpriteLoader.LoadCardThum(friends[i].MstCardId, delegate(ulong id, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    // A null sprite leaves the slot unchanged, but the id is still recorded.
                    alternateTabSprites[i] = sprite;
                }
                loadedHandles.Add(id);
            }));
            i++;
        }
    }

    private IEnumerator LoadFriendIcons(List<UserSummary> friends, int batchSize) {
        // A null list ends the coroutine before any load starts.
        if (friends == null) {
            yield break;
        }
        int times = 1;
        if (friends.Count > batchSize) {
            times = batchSize;
        } else {
            times = tabIcons.FollowerList.Count;
        }
        int i = 0;
        while (i < times) {
            yield return StartCoroutine(SpriteLoader.LoadCardThum(friends[i].MstCardId, delegate(ulong id, AssetHandle handle, Sprite sprite) {
                if (sprite != null) {
                    alternateTabSprites[i] = sprite;
                }
                loadedHandles.Add(id);
            }));
            i++;
        }
    }
}
