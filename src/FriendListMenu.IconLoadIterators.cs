/*
 * Two hand-written coroutine state machines that request card thumbnails for friend-list entries
 * one at a time through SpriteLoader.LoadCardThum. Each load is started on the owning menu with
 * StartCoroutine, and the resulting coroutine is exposed as Current. A nested scope object holds
 * the running index and supplies the callback. That callback writes a non-null sprite into the
 * owner's tabSprites at that index and records the id in loadedHandles. FriendIconIterator loads a
 * first batch from index 0, while AvatarLoadIterator runs from FirstIndex to the end of Entries
 * and then invokes the owner's InitCallbacks; both start in State 0 and neither supports Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public partial class FriendListMenu : BaseMenu
{
    private sealed partial class FriendIconIterator : IEnumerator<object>, IDisposable, IEnumerator
    {
        internal List<UserSummary> Entries;
        internal int BatchSize;
        internal FriendListMenu Owner;
        internal object Current;
        internal bool Disposed;
        /// <summary>
        /// 0 means not started and 1 means a load was yielded and the index must advance; any other
        /// value, including the -1 left by Dispose or by finishing, makes MoveNext return false.
        /// </summary>
        internal int State;
        /// <summary>
        /// Exclusive upper bound for Index during this run.
        /// </summary>
        internal int BatchEnd;
        /// <summary>
        /// A single scope shared by every callback this iterator creates, so all of them read the
        /// same, advancing Index.
        /// </summary>
        private IconCallbackScope PGMMIIAKAHF;

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        [DebuggerHidden]
        public void Dispose()
        {
            this.Disposed = true;
            this.State = -1;
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        public bool MoveNext()
        {
            // The unsigned cast turns -1 into a large value, so an ended or disposed iterator
            // falls into default.
            uint state = (uint)this.State;
            // Cleared first so that every path that does not explicitly set State back to 1 leaves
            // the iterator ended.
            this.State = -1;
            switch (state)
            {
                case 0u:
                    this.BatchEnd = 0;
                    // For example, 10 entries with BatchSize 4 give BatchEnd 4: indices 0 to 3 are
                    // loaded, MoveNext returns true four times and false on the fifth call.
                    if (this.Entries.Count > this.BatchSize)
                    {
                        this.BatchEnd = this.BatchSize;
                    }
                    else
                    {
                        // When Entries fits in one batch, the bound is the owner's
                        // tabIcons.FollowList count rather than Entries.Count, so Entries[Index]
                        // below must be valid for every index under it.
                        this.BatchEnd = this.Owner.tabIcons.FollowList.Count;
                    }
                    this.PGMMIIAKAHF = new IconCallbackScope();
                    this.PGMMIIAKAHF.Parent = this;
                    this.PGMMIIAKAHF.Index = 0;
                    break;

                case 1u:
                    this.PGMMIIAKAHF.Index = this.PGMMIIAKAHF.Index + 1;
                    break;

                default:
                    return false;
            }
            if (this.PGMMIIAKAHF.Index < this.BatchEnd)
            {
                // The callback reads the shared Index when it runs, not when the load starts. It
                // fills the matching slot only if the load completes before the next MoveNext
                // advances Index.
                this.Current = this.Owner.StartCoroutine(SpriteLoader.LoadCardThum(this.Entries[this.PGMMIIAKAHF.Index].MstCardId, new Action<ulong, AssetHandle, Sprite>(this.PGMMIIAKAHF.OnAvatarLoaded)));
                // A Dispose that already happened keeps State at -1, so the next MoveNext ends
                // instead of advancing.
                if (!this.Disposed)
                {
                    this.State = 1;
                }
                return true;
            }
            return false;
        }

        private sealed class IconCallbackScope
        {
            internal int Index;
            internal FriendIconIterator Parent;

            internal void OnIconLoaded(ulong userId, AssetHandle handle, Sprite sprite)
            {
                // A null sprite leaves the existing slot untouched. The id is still recorded, so
                // loadedHandles gains one entry per finished load, including failed ones.
                if (sprite != null)
                    Parent.Owner.tabSprites[Index] = sprite;
                Parent.Owner.loadedHandles.Add(userId);
            }

            /// <summary>
            /// Same body as OnIconLoaded: a null sprite keeps the slot and the id is still added.
            /// </summary>
            internal void OnIconReady(ulong userId, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Parent.Owner.tabSprites[Index] = sprite;
                Parent.Owner.loadedHandles.Add(userId);
            }

            internal void OnAvatarLoaded(ulong userId, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Parent.Owner.tabSprites[Index] = sprite;
                Parent.Owner.loadedHandles.Add(userId);
            }

            internal void OnPortraitReceived(ulong userId, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Parent.Owner.tabSprites[Index] = sprite;
                Parent.Owner.loadedHandles.Add(userId);
            }

            internal void OnPortraitStored(ulong userId, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Parent.Owner.tabSprites[Index] = sprite;
                Parent.Owner.loadedHandles.Add(userId);
            }

            internal void OnImageFetched(ulong userId, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Parent.Owner.tabSprites[Index] = sprite;
                Parent.Owner.loadedHandles.Add(userId);
            }

            internal void OnImageCached(ulong userId, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Parent.Owner.tabSprites[Index] = sprite;
                Parent.Owner.loadedHandles.Add(userId);
            }

            internal void OnThumbnailLoaded(ulong userId, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Parent.Owner.tabSprites[Index] = sprite;
                Parent.Owner.loadedHandles.Add(userId);
            }

            internal void OnThumbnailReady(ulong userId, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Parent.Owner.tabSprites[Index] = sprite;
                Parent.Owner.loadedHandles.Add(userId);
            }

            internal void OnIconFetched(ulong userId, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Parent.Owner.tabSprites[Index] = sprite;
                Parent.Owner.loadedHandles.Add(userId);
            }

            internal void OnIconStored(ulong userId, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Parent.Owner.tabSprites[Index] = sprite;
                Parent.Owner.loadedHandles.Add(userId);
            }
        }
    }

    private sealed partial class AvatarLoadIterator : IEnumerator<object>, IDisposable, IEnumerator
    {
        internal int FirstIndex;
        internal List<UserSummary> Entries;
        internal FriendListMenu Owner;
        internal object Current;
        internal bool Disposed;
        internal int State;
        /// <summary>
        /// Holds Index and the back-reference used by the callback.
        /// </summary>
        private AvatarCallbackContext CallbackContext;

        object IEnumerator<object>.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return this.Current;
            }
        }

        [DebuggerHidden]
        public void Dispose()
        {
            this.Disposed = true;
            this.State = -1;
        }

        public bool MoveNext()
        {
            uint state = (uint)this.State;
            this.State = -1;
            switch (state)
            {
                case 0u:
                    this.CallbackContext = new AvatarCallbackContext();
                    this.CallbackContext.Iterator = this;
                    // Unlike the batch iterator, counting starts at FirstIndex. If FirstIndex is
                    // already at or past Entries.Count, the first MoveNext goes straight to
                    // InitCallbacks and returns false.
                    this.CallbackContext.Index = this.FirstIndex;
                    break;

                case 1u:
                    this.CallbackContext.Index = this.CallbackContext.Index + 1;
                    break;

                default:
                    return false;
            }
            // Every remaining entry is loaded, with no batch limit. For example, FirstIndex 4 over
            // 10 entries yields six loads for indices 4 to 9.
            if (this.CallbackContext.Index < this.Entries.Count)
            {
                this.Current = this.Owner.StartCoroutine(SpriteLoader.LoadCardThum(this.Entries[this.CallbackContext.Index].MstCardId, new Action<ulong, AssetHandle, Sprite>(this.CallbackContext.OnAvatarLoaded16)));
                if (!this.Disposed)
                {
                    this.State = 1;
                }
                return true;
            }
            // Reached once, on the call that ends a normal run; State is already -1, so later
            // calls hit default and do not invoke it again. A disposed iterator returns through
            // default and never gets here.
            if (this.Owner.InitCallbacks != null)
            {
                this.Owner.InitCallbacks();
            }
            return false;
        }

        [DebuggerHidden]
        public void Reset()
        {
            throw new NotSupportedException();
        }

        private sealed class AvatarCallbackContext
        {
            internal int Index;
            internal AvatarLoadIterator Iterator;

            /// <summary>
            /// Runs with whatever Index holds at callback time and follows the same null and
            /// loadedHandles rules as the batch callbacks.
            /// </summary>
            internal void OnAvatarLoaded16(ulong userId, AssetHandle handle, Sprite sprite)
            {
                if (sprite != null)
                    Iterator.Owner.tabSprites[Index] = sprite;
                Iterator.Owner.loadedHandles.Add(userId);
            }
        }
    }
}
