/*
 * Opens the profile page. A one-step enumerator chooses whose profile to show from the menu
 * arguments, sets the matching title, and requests the mypage data. When that data arrives it
 * starts the owner's follow-up coroutine with it. A second enumerator holds profile, record and
 * card fields for the owner, and applies a loaded sprite to the card stand texture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public partial class ProfilePageMenu : BaseMenu
{
    private sealed partial class InitRoutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        [DebuggerHidden]
        public InitRoutine()
        {
        }

        internal void OnMypageResponseStartPrimaryD(object response)
        {
            this.Owner.StartCoroutine(this.Owner.CreateFollowRoutineB(response));
        }

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CurrentValue;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CurrentValue;
            }
        }

        public bool MoveNext()
        {
            // The state is read and then set to -1, so any later call falls through the switch and
            // does nothing. Only state 0 does work.
            int state = this.State;
            this.State = -1;
            switch (state)
            {
                case 0:
                {
                    Hashtable param = new Hashtable();
                    param["userID"] = GameDataHub.UserId;
                    uint num = 0;
                    // When the argument is present, the page shows another user's profile. The
                    // cast needs a boxed uint and throws InvalidCastException for any other stored
                    // type.
                    if (this.Arguments.ContainsKey("targetUserID"))
                    {
                        this.Owner.CurrentOwnerKind = ProfilePageMenu.MenuCategory.Friend;
                        num = (uint) this.Arguments["targetUserID"];
                        this.Owner.TargetUserId = num;
                        CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextKeys.FriendProfileTitle, string.Empty));
                    }
                    else
                    {
                        this.Owner.CurrentOwnerKind = ProfilePageMenu.MenuCategory.User;
                        num = GameDataHub.UserId;
                        CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextKeys.MyProfileTitle, string.Empty));
                    }
                    // For the viewer's own profile, both IDs are the same; for example, a UserId
                    // of 500 sends 500 as both userID and friendUserID.
                    param["friendUserID"] = num;
                    // A successful response goes to OnMypageResponseStartPrimaryD, which starts
                    // CreateFollowRoutineB on the owner with that response.
                    Api.Request("friend/userMypage", param, new Action<object>(this.OnMypageResponseStartPrimaryD), new Func<IEnumerator>(this.Owner.CreateEmptyRoutineAlt), true);
                    break;
                }
            }
            // Every path returns false, so the enumeration ends after this one step without
            // yielding a value.
            return false;
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }
    }

    private sealed partial class CoroutineClosure : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal object ProfileSource;
        internal GameDataRecord2 Context;
        internal CardData CardEntry;
        internal ProfilePageMenu Owner;
        internal object CurrentValue;
        internal bool Completed;
        internal int State;

        private static Action BackCallback;

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CurrentValue;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.CurrentValue;
            }
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        internal void OnCardStandLoadedHide6(ulong key, AssetHandle handle, Sprite sprite)
        {
            // The key is recorded in the owner's PendingRequestIds before the sprite is assigned.
            Owner.PendingRequestIds.Add(key);
            SpriteExtensions.SetSprite(Owner.m_CardStandTexture, sprite, false);
        }
    }
}
