/*
 * Loads friends' card thumbnails one at a time from startIndex, stores each sprite by list
 * position, then raises LoadCompleted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu {

	public IEnumerator LoadFriendPortraits(List<UserSummary> friends, int startIndex) {
		for (int i = startIndex; i < friends.Count; i++) {
			yield return StartCoroutine(SpriteLoader.LoadCardThum(friends[i].MstCardId,
				delegate(ulong friendId, AssetHandle handle, Sprite sprite) {
					if (sprite != null) {
						alternateTabSprites[i] = sprite;
					}
					// Recorded even when no sprite came back.
					loadedHandles.Add(friendId);
				}
			));
		}

		// Fires at once when startIndex is at or past the list count.
		if (LoadCompleted != null) LoadCompleted();
	}
}
