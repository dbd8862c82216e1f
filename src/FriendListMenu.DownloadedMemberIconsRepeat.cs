/*
 * Converts downloaded party-member lists to user summaries, then loads an icon sprite for each
 * entry on a coroutine, one at a time. Member downloads can begin partway through the list, while
 * friend and blocked downloads begin at the first entry. Each load records its returned id and
 * stores any sprite by list index. When a list finishes, iconsLoaded fires if it is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
	/// <summary>
	/// Entries before start_index are still converted, so list positions line up with icon slots,
	/// but the coroutine skips loading them.
	/// </summary>
	public void HandleReceivedMemberDownload(List<PartyMember> members, int start_index)
	{
		List<UserSummary> list = new List<UserSummary>();
		foreach (PartyMember member in members)
		{
			list.Add(member.ToUserSummary());
		}
		base.StartCoroutine(LoadMemberIcons(list, start_index));
	}

	public void HandleReceivedFriendDownload(List<PartyMember> friend_list)
	{
		List<UserSummary> list = new List<UserSummary>();
		foreach (PartyMember friend in friend_list)
		{
			list.Add(friend.ToUserSummary());
		}
		UpdateFriendDisplayInfo(list);
	}

	public void HandleReceivedBlockedDownload(List<PartyMember> blocked_list)
	{
		List<UserSummary> list = new List<UserSummary>();
		foreach (PartyMember blocked in blocked_list)
		{
			list.Add(blocked.ToUserSummary());
		}
		UpdateBlockedDisplayInfo(list);
	}

	private void UpdateFriendDisplayInfo(List<UserSummary> display_info)
	{
		StartCoroutine(LoadFriendIcons(display_info));
	}

	private void UpdateBlockedDisplayInfo(List<UserSummary> display_info)
	{
		StartCoroutine(LoadBlockedIcons(display_info));
	}

	private IEnumerator LoadMemberIcons(List<UserSummary> entries, int firstIndex)
	{
		for (int i = firstIndex; i < entries.Count; i++)
		{
			// Yielding the inner coroutine makes each load finish before the next one starts.
			yield return StartCoroutine(SpriteLoader.LoadSprite(entries[i].GetMstCardIdCopy(), (ulong id, AssetHandle handle, Sprite sprite) =>
			{
				if (sprite != null)
				{
					this.memberIcons[i] = sprite;
				}
				// The id is added even when no sprite came back.
				this.loadedMemberIds.Add(id);
			}));
		}
		// This also runs when the list is empty or firstIndex is past its end.
		if (this.iconsLoaded != null)
		{
			this.iconsLoaded();
		}
	}

	private IEnumerator LoadFriendIcons(List<UserSummary> entries)
	{
		for (int i = 0; i < entries.Count; i++)
		{
			yield return StartCoroutine(SpriteLoader.LoadSprite(entries[i].GetMstCardIdValue(), (ulong id, AssetHandle handle, Sprite sprite) =>
			{
				if (sprite != null)
				{
					this.friendIcons[i] = sprite;
				}
				this.loadedFriendIds.Add(id);
			}));
		}
		if (this.iconsLoaded != null)
		{
			this.iconsLoaded();
		}
	}

	private IEnumerator LoadBlockedIcons(List<UserSummary> entries)
	{
		for (int i = 0; i < entries.Count; i++)
		{
			yield return StartCoroutine(SpriteLoader.LoadSprite(entries[i].GetMstCardIdCopy(), (ulong id, AssetHandle handle, Sprite sprite) =>
			{
				if (sprite != null)
				{
					this.friendIcons[i] = sprite;
				}
				this.loadedFriendIds.Add(id);
			}));
		}
		if (this.iconsLoaded != null)
		{
			this.iconsLoaded();
		}
	}
}
