/*
 * Loads a menu's social lists one step at a time as an iterator. It builds a data container from
 * Source and yields a first-page load of the follow list, then starts a coroutine for the rest of
 * that list. It does the same for the follower list, then yields a close routine that calls
 * FadeInAfterRefresh. Owner's tabIcons, sprite arrays and loader fields are replaced along the
 * way.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class FriendListMenu : BaseMenu
{
    private sealed partial class FriendListLoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        public bool MoveNext()
        {
            int state = State;
            // Clearing State first means any step that does not set a new State leaves the
            // iterator finished, including a disposed one.
            State = -1;
            switch (state)
            {
                case 0:
                    if (Source == null)
                    {
                        return false;
                    }
                    Owner.tabIcons = new SocialDataContainer(Source);
                    if (Owner.tabIcons == null)
                    {
                        return false;
                    }
                    Owner.loadedHandles = new List<ulong>();
                    if (Owner.tabIcons.FollowList != null)
                    {
                        Owner.tabSprites = new Sprite[Owner.tabIcons.FollowList.Count];
                        CurrentValue = Owner.RunItemLoad(MaxEntriesPerPage, Owner.SortEntries(Owner.tabIcons.FollowList));
                        if (!IsDisposing)
                        {
                            State = 1;
                        }
                        return true;
                    }
                    // A null FollowList skips its loading and falls through to the follower step
                    // below.
                    break;
                case 1:
                    Owner.followIconLoader = Owner.LoadFollowListRoutine(MaxEntriesPerPage, Owner.SortEntries(Owner.tabIcons.FollowList));
                    Owner.StartCoroutine(Owner.followIconLoader);
                    break;
                case 2:
                    Owner.followerIconLoader = Owner.LoadSortedPageRoutine(MaxEntriesPerPage, Owner.SortEntries(Owner.tabIcons.FollowerList));
                    Owner.StartCoroutine(Owner.followerIconLoader);
                    break;
                default:
                    return false;
            }

            // Case 2 has already started the follower loader, so it goes straight to closing; e.g.
            // with FollowList null, state 0 yields here, resumes in case 2, then state 3 ends at
            // the next call.
            if (state != 2 && Owner.tabIcons.FollowerList != null)
            {
                Owner.alternateTabSprites = new Sprite[Owner.tabIcons.FollowerList.Count];
                CurrentValue = Owner.RunTabItemLoad(MaxEntriesPerPage, Owner.SortEntries(Owner.tabIcons.FollowerList));
                if (!IsDisposing)
                {
                    State = 2;
                }
                return true;
            }

            CurrentValue = Owner.RunCloseCoroutine(new Action(FadeInAfterRefresh));
            if (!IsDisposing)
            {
                State = 3;
            }
            return true;
        }

        [System.Diagnostics.DebuggerHidden]
        public void Reset()
        {
            // The routine cannot restart; loading again needs a new instance.
            throw new NotSupportedException();
        }

        object IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return CurrentValue;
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
            // With State at -1, the next MoveNext reaches the default case and returns false.
            IsDisposing = true;
            State = -1;
        }
    }
}
