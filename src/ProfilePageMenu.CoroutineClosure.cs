/*
 * Hand-written iterator state machines that a profile page uses as coroutines. CoroutineClosure's
 * MoveNext reads a profile source, fills either the friend panel or the user's own panel, and
 * yields a card-building routine. After that it loads the card stand sprite and places it by
 * rarity, then checks the name fields and fades the screen in. State holds the step to resume at,
 * and -1 means finished. EmptyCoroutine yields null once and then ends.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public partial class ProfilePageMenu : BaseMenu
{
    private sealed partial class CoroutineClosure : IEnumerator, IDisposable, IEnumerator<object>
    {
        public bool MoveNext()
        {
            // The step is copied and State set to -1 first, so a step that does not re-arm State
            // ends the iterator.
            int step = State;
            State = -1;
            switch (step)
            {
                case 0:
                    // With no source the screen is still faded in, so the loading lock is released
                    // before stopping.
                    if (ProfileSource == null)
                    {
                        EndLoading();
                        return false;
                    }
                    Context = new GameDataRecord2(ProfileSource);
                    if (Context == null)
                    {
                        EndLoading();
                        return false;
                    }
                    Owner.PendingRequestIds = new List<ulong>();
                    // Friend profiles show read-only labels, while any other kind fills the user's
                    // own editable inputs.
                    if (Owner.CurrentOwnerKind == MenuCategory.Friend)
                    {
                        Owner.TargetUserName = Context.UserName;
                        Owner.m_FriendProfileUI.m_UserNameLbl.text = Context.UserName;
                        Owner.SetFriendTypeIcon(Context.FriendType);
                        Owner.m_FriendProfileUI.m_UserLevelLbl.text = Context.UserLevel.ToString();
                        Owner.m_FriendProfileUI.m_LastLoginLbl.text = Context.LastLogin;
                        Owner.ApplyFriendButtons(Context.FriendType);
                        Owner.m_FriendProfileObj.SetActive(true);
                        Owner.m_UserProfileObj.SetActive(false);
                    }
                    else
                    {
                        Owner.m_UserProfileUI.m_UserLevelLbl.text = Context.UserLevel.ToString();
                        Owner.m_UserProfileUI.m_LastLoginLbl.text = Context.LastLogin;
                        if (!string.IsNullOrEmpty(Context.Birthday))
                        {
                            // An empty or null birthday leaves the label holding whatever text it
                            // had before.
                            Owner.m_UserProfileUI.m_UserBirthDayLbl.text = GameDataHub.SplitIdPair(Context.Birthday);
                        }
                        Owner.m_UserProfileUI.m_UserNameInput.text = Context.UserName;
                        Owner.m_UserProfileUI.m_UserNickNameInput.text = Context.Nickname;
                        Owner.m_FriendProfileObj.SetActive(false);
                        Owner.m_UserProfileObj.SetActive(true);
                    }
                    // The "#,0" format adds group separators, so 12345 becomes "12,345" with the
                    // current culture's separator.
                    Owner.m_TotalPowerLbl.text = Context.Deck.TotalPower.ToString("#,0");
                    CurrentValue = Owner.CreateCardRoutine(Context.Deck.CardIds, Context.UserId);
                    // After Dispose, Completed is true, so State stays -1 and the next MoveNext
                    // returns false.
                    if (!Completed)
                    {
                        State = 1;
                    }
                    return true;
                case 1:
                    // A missing card record skips the sprite load and goes straight to the closing
                    // steps.
                    CardEntry = MasterDataTable<CardData>.GetRecord(Context.CardId.ToString());
                    if (CardEntry != null)
                    {
                        // The sprite load runs as its own coroutine and is yielded, so step 2 runs
                        // only after the callback has been given the sprite.
                        CurrentValue = Owner.StartCoroutine(SpriteLoader.LoadCardSprite(Context.CardId, new Action<ulong, AssetHandle, Sprite>(OnCardStandLoadedHide6)));
                        if (!Completed)
                        {
                            State = 2;
                        }
                        return true;
                    }
                    break;
                case 2:
                    // A rarity of 2 uses the hidden panel position, and every other rarity uses
                    // the shown one.
                    Owner.m_CardStandTexture.transform.localPosition = CardEntry.CardRare == 2 ? ProfilePageMenu.HiddenPanelPosition : ProfilePageMenu.ShownPanelPosition;
                    break;
                default:
                    return false;
            }
            // This is reached after step 1 finds no card, or after step 2.
            Owner.OnUserNameValueCheck();
            Owner.OnUserNickNameValueCheck();
            EndLoading();
            return false;
        }

        /// <summary>
        /// The fade-in callback is created once and kept in a static field, so later calls reuse
        /// the same delegate.
        /// </summary>
        private static void EndLoading()
        {
            if (BackCallback == null)
            {
                BackCallback = new Action(ClearScreenLock);
            }
            ScreenManager.FadeIn(BackCallback);
        }

        public void Dispose()
        {
            Completed = true;
            State = -1;
        }
    }

    private sealed partial class EmptyCoroutine : IEnumerator, IDisposable, IEnumerator<object>
    {
        internal object current;
        internal bool disposed;
        internal int state;

        /// <summary>
        /// The first call yields null unless already disposed, and any later call returns false.
        /// </summary>
        public bool MoveNext()
        {
            int step = state;
            state = -1;
            switch (step)
            {
                case 0:
                    current = null;
                    if (!disposed)
                    {
                        state = 1;
                    }
                    return true;
                case 1:
                    state = -1;
                    break;
            }
            return false;
        }

        public void Dispose()
        {
            disposed = true;
            state = -1;
        }

        object IEnumerator<object>.Current
        {
            get
            {
                return current;
            }
        }
    }
}
