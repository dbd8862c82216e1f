using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
    private sealed partial class FriendListBuilder : IEnumerator, IDisposable, IEnumerator<object>
    {
        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return CurrentValue;
            }
        }

        public bool MoveNext()
        {
            // The state is read and set to -1 before any work, so the whole build runs only on the
            // first MoveNext; any later call returns false at once.
            int state = State;
            State = -1;
            if (state != 0)
            {
                return false;
            }

            Owner.followCountText = string.Format(CountFormat, Owner.friendData.Follows.Count, GameDataHub.ActiveTotal);
            // An empty list skips sorting and Init, so followFriends and followerFriends keep
            // their previous values.
            if (Owner.friendData.Follows.Count != 0)
            {
                Owner.followFriends = Owner.SortFriends(Owner.friendData.Follows);
                Owner.m_FollowList.Init(Owner.followFriends.Count, Owner.m_FriendListRectItem, BindFollowItemWithEvent, null, true);
            }

            Owner.followerCountText = string.Format(CountFormat, Owner.friendData.Followers.Count, GameDataHub.Coins);
            if (Owner.friendData.Followers.Count != 0)
            {
                Owner.followerFriends = Owner.SortFriends(Owner.friendData.Followers);
                Owner.m_FollowerList.Init(Owner.followerFriends.Count, Owner.m_FriendListRectItem, BindFollowerItemWithInit, null, true);
            }

            Owner.m_FollowListScrollSe.enabled = true;
            Owner.m_FollowerListScrollSe.enabled = true;
            Owner.RefreshCountLabels();
            if (OnComplete != null)
            {
                OnComplete();
            }
            // Returning false ends the iteration after a single pass.
            return false;
        }

        internal void BindFollowItemWithEvent(int index, GameObject item)
        {
            // Init can ask for indexes outside the sorted list; those rows are hidden rather than
            // bound.
            if (index < 0 || index >= Owner.followFriends.Count)
            {
                item.SetActive(false);
                return;
            }

            FollowItemBinder binder = new FollowItemBinder();
            binder.menu = Owner;
            item.SetActive(true);
            binder.listItem = item.GetComponent<FriendListItem>();
            binder.listItem.Init(Owner.followFriends[index], Owner.followIcons[index], index, Owner.OnFriendSelected);
            // A null portrait means the icon has not loaded yet, so the row subscribes to
            // FollowIconsLoaded and updates its thumbnail when the icons arrive.
            if (Owner.followIcons[index] == null)
            {
                Owner.FollowIconsLoaded += binder.RegisterThumbnailUpdate;
            }
        }
    }
}
