/*
 * Fills the menu's follow and follower list views in a single enumerator step, then enables
 * scrolling, shows the list view and invokes an optional completion callback. Each list's Init
 * gets a bind method that is called with a row index and a GameObject; the bind method hides rows
 * whose index is out of range and fills the rest from the Owner's entry list and sprite array.
 * When a row's sprite is still null, a small binder object is hooked onto a menu event so the
 * row's thumbnail callback is set later.
 */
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
            // Reading State and writing -1 before any work means the body runs once: State 0
            // builds and returns false, a second call sees -1 and returns false at once.
            int state = State;
            State = -1;
            if (state != 0)
            {
                return false;
            }

            // The follow text pairs the list size with GameDataHub.ActiveTotal through
            // CountFormat, and is set even when the list is empty.
            Owner.friendCountText = string.Format(CountFormat, Owner.tabIcons.FollowList.Count, GameDataHub.ActiveTotal);
            // An empty list skips sorting and Init, so followEntries and followerEntries keep
            // their previous values.
            if (Owner.tabIcons.FollowList.Count != 0)
            {
                Owner.followEntries = Owner.SortEntries(Owner.tabIcons.FollowList);
                Owner.m_FollowList.Init(Owner.followEntries.Count, Owner.m_FriendListRectItem, BindFollowItemWithEvent, null, true);
            }

            // The follower text takes GameDataHub.Coins as its second value, unlike the follow
            // text.
            Owner.followerCountText = string.Format(CountFormat, Owner.tabIcons.FollowerList.Count, GameDataHub.Coins);
            if (Owner.tabIcons.FollowerList.Count != 0)
            {
                Owner.followerEntries = Owner.SortEntries(Owner.tabIcons.FollowerList);
                Owner.m_FollowerList.Init(Owner.followerEntries.Count, Owner.m_FriendListRectItem, BindFollowerItemWithInit, null, true);
            }

            // Scrolling is enabled after both lists, whether or not either list was empty.
            Owner.m_FollowListScrollSe.enabled = true;
            Owner.m_FollowerListScrollSe.enabled = true;
            Owner.ShowListViewReady();
            if (OnComplete != null)
            {
                OnComplete();
            }
            return false;
        }

        internal void BindFollowItemWithEvent(int index, GameObject item)
        {
            // An index outside followEntries hides the item instead of binding it.
            if (index < 0 || index >= Owner.followEntries.Count)
            {
                item.SetActive(false);
                return;
            }

            // Each row gets its own binder, so a later event handler updates that row's item.
            FollowItemBinder binder = new FollowItemBinder();
            binder.menu = Owner;
            item.SetActive(true);
            binder.listItem = item.GetComponent<FriendListItem>();
            // tabSprites is read at the same index, so it must hold at least as many elements as
            // followEntries.
            binder.listItem.Init(Owner.followEntries[index], Owner.tabSprites[index], index, Owner.NavigateToUserPage);
            // A null portrait means the icon has not loaded yet, so the row subscribes to
            // InitCallbacks and updates its thumbnail when the icons arrive.
            if (Owner.tabSprites[index] == null)
            {
                Owner.InitCallbacks += binder.RegisterThumbnailUpdate;
            }
        }

        internal void BindFollowerItemWithInit(int index, GameObject item)
        {
            if (index < 0 || index >= Owner.followerEntries.Count)
            {
                item.SetActive(false);
                return;
            }

            FollowerItemBinder binder = new FollowerItemBinder();
            binder.menu = Owner;
            item.SetActive(true);
            binder.listItem = item.GetComponent<FriendListItem>();
            // Follower rows mirror follow rows but read alternateTabSprites and wait on
            // LoadCompleted instead of InitCallbacks.
            binder.listItem.Init(Owner.followerEntries[index], Owner.alternateTabSprites[index], index, Owner.NavigateToUserPage);
            if (Owner.alternateTabSprites[index] == null)
            {
                Owner.LoadCompleted += binder.RegisterThumbnailUpdate;
            }
        }

        object IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return CurrentValue;
            }
        }

        [System.Diagnostics.DebuggerHidden]
        public void Dispose()
        {
            State = -1;
        }

        [System.Diagnostics.DebuggerHidden]
        public void Reset()
        {
            // A finished builder cannot be rewound; running again needs a new instance.
            throw new NotSupportedException();
        }

        /// <summary>
        /// May be null; it is invoked only after both lists are set up and the view is shown.
        /// </summary>
        internal Action OnComplete;
        internal FriendListMenu Owner;
        internal object CurrentValue;
        internal int State;
    }

    /// <summary>
    /// Keeps one follow row and the menu so the row can take its thumbnail once the icons load.
    /// </summary>
    private sealed class FollowItemBinder
    {
        internal FriendListMenu menu;
        internal FriendListItem listItem;

        internal void RegisterThumbnailUpdate()
        {
            listItem.SetUpdateThumnailCallback(menu.GetTabIconSprite);
        }
    }

    /// <summary>
    /// Works like FollowItemBinder but supplies GetAlternateTabSprite, matching the follower rows'
    /// sprite array.
    /// </summary>
    private sealed class FollowerItemBinder
    {
        internal FriendListMenu menu;
        internal FriendListItem listItem;

        internal void RegisterThumbnailUpdate()
        {
            listItem.SetUpdateThumnailCallback(menu.GetAlternateTabSprite);
        }
    }
}
