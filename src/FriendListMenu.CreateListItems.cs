/*
 * Builds the friend list for the current tab as a coroutine, with one path for tab 1 and one for
 * every other tab. Each path has its own sprite array, icon loader field and item binder. Each
 * path waits for its item load to finish, then starts a new icon loader and sets up the list with
 * Friends.Count slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Friend list menu.
/// </summary>
public partial class FriendListMenu : BaseMenu
{
    /// <summary>
    /// Creates the main list items.
    /// </summary>
    /// <param name="Friends">Friends to show.</param>
    private IEnumerator CreateListItems(List<UserSummary> Friends)
    {
        if (currentTab == 1)
        {
            InitCallbacks = null;

            // The array is sized to Friends.Count, so 12 friends give sprite slots 0 to 11.
            tabSprites = new Sprite[Friends.Count];

            // The loader of the earlier list is stopped, so it fills no slot of this one.
            if (followIconLoader != null)
            {
                StopCoroutine(followIconLoader);
            }

            // Yielding here delays the icon loader and list setup until this page's items have
            // loaded.
            yield return StartCoroutine(RunItemLoad(MaxEntriesPerPage, Friends));

            followIconLoader = LoadFollowListRoutine(MaxEntriesPerPage, Friends);
            // The routine is stored in the field so that the next call can stop it.
            StartCoroutine(followIconLoader);

            FriendListBuilder builder = new FriendListBuilder();
            builder.Owner = this;
            GetOtherItemList().Init(Friends.Count, m_FriendListRectItem, builder.BindFollowItemWithEvent, null, true );
        }
        else
        {
            LoadCompleted = null;

            alternateTabSprites = new Sprite[Friends.Count];

            if (followerIconLoader != null)
            {
                StopCoroutine(followerIconLoader);
            }

            yield return StartCoroutine(RunTabItemLoad(MaxEntriesPerPage, Friends));

            followerIconLoader = LoadSortedPageRoutine(MaxEntriesPerPage, Friends);
            StartCoroutine(followerIconLoader);

            FriendListBuilder builder = new FriendListBuilder();
            builder.Owner = this;
            // This matches the tab 1 setup except for the binder, and Owner is set before Init
            // receives that binder.
            GetOtherItemList().Init(Friends.Count, m_FriendListRectItem, builder.BindFollowerItemWithInit, null, true );
        }
    }
}
