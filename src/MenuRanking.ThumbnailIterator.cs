/*
 * Loads card thumbnails for a list of ranking entries one at a time as a Unity coroutine, reusing
 * sprites already held in the menu's m_CardThumDic cache. ThumbnailIterator is an IEnumerator
 * whose State field records where to resume. Each MoveNext walks the entries, copies cached
 * sprites onto their Icon, and for the first uncached entry starts a SpriteLoader.LoadCardThum
 * coroutine and yields it. A LoadContext callback then sets that entry's icon, caches the sprite
 * and appends the load key to m_uKeyList, using the shared Index to find the entry. Suspend,
 * Cancel and Dispose end the walk early.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;



public partial class MenuRanking : BaseMenu
{
    /// <summary>
    /// Ranking categories of the menu; the iterator below does not read them.
    /// </summary>
    public enum RankingCategory
    {
        Coop,
        Support,
        Etc
    }
    private sealed partial class ThumbnailIterator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
    {
        /// <summary>
        /// Owning menu; supplies StartCoroutine, the sprite cache m_CardThumDic and the key list
        /// m_uKeyList.
        /// </summary>
        internal MenuRanking Menu;
        /// <summary>
        /// Entries whose Icon gets filled in; read only when State is 0.
        /// </summary>
        internal List<RaidRankingEntry> CardItems;
        /// <summary>
        /// Last coroutine started, returned by both Current properties.
        /// </summary>
        internal object CurrentValue;
        /// <summary>
        /// When true, a yielded step does not set State to 1, so the following MoveNext returns
        /// false.
        /// </summary>
        internal bool IsStopped;
        /// <summary>
        /// 0 means not started, 1 means resume after a yielded load, and any other value (here -1)
        /// means finished or stopped.
        /// </summary>
        internal int State;
        private CardBatch Batch;
        private LoadContext Context;

        /// <summary>
        /// Holds the coroutine from the last step that returned true, or null before the first
        /// load.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            get { return this.CurrentValue; }
        }

        object System.Collections.Generic.IEnumerator<object>.Current
        {
            get { return this.CurrentValue; }
        }

        /// <summary>
        /// Advances by one thumbnail load; true means CurrentValue holds a coroutine to wait on.
        /// </summary>
        public bool MoveNext()
        {
            return TryLoadPreviews();
        }

        /// <summary>
        /// Routes to Suspend, so any later MoveNext returns false.
        /// </summary>
        public void Dispose()
        {
            Suspend();
        }

        /// <summary>
        /// Always throws; the only setup happens in the State 0 branch, which this class never
        /// re-enters by itself.
        /// </summary>
        public void Reset()
        {
            ThrowUnsupportedReset();
        }

        private object GetCurrentObject()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Clears the stop flag but also sets State to -1, so the iterator is left finished rather
        /// than restartable.
        /// </summary>
        public void Dispose63()
        {
            this.IsStopped = false;
            this.State = -1;
        }

        private object GetCurrentItem()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Same effect as Dispose63: stop flag off, iteration ended.
        /// </summary>
        public void ClearFlags()
        {
            this.IsStopped = false;
            this.State = -1;
        }

        private object GetCurrentValue()
        {
            return this.CurrentValue;
        }

        private object GetCurrentEntry()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void ThrowUnsupportedReset()
        {
            throw new System.NotSupportedException();
        }

        private object GetCurrentResult()
        {
            return this.CurrentValue;
        }

        private object GetCurrentSlot()
        {
            return this.CurrentValue;
        }

        private object GetCurrentHandle()
        {
            return this.CurrentValue;
        }

        private object GetCurrentData()
        {
            return this.CurrentValue;
        }

        private object GetCurrentPayload()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Resumes the walk from State. Example with entries A (cached), B (not cached), C
        /// (cached): the first call (State 0) sets Index 0, gives A its cached icon, reaches B,
        /// starts B's load, sets State 1 and returns true. After Unity finishes that coroutine and
        /// B's callback runs, the second call (State 1) moves Index to 2, gives C its icon, runs
        /// off the end, and returns false.
        /// </summary>
        public bool TryLoadPreviews()
        {
            // State is read and then set to -1 first, so any exit that does not set it again,
            // including an exception, leaves the iterator finished.
            uint num = (uint)this.State;
            this.State = -1;
            switch (num)
            {
                case 0u:
                    this.Batch = new MenuRanking.ThumbnailIterator.CardBatch();
                    this.Batch.Cards = this.CardItems;
                    this.Context = new MenuRanking.ThumbnailIterator.LoadContext();
                    this.Context.Loader = this;
                    this.Context.Batch = this.Batch;
                    this.Context.Index = 0;
                    break;
                case 1u:
                    // Steps past the entry whose load was just yielded; its icon came from the
                    // callback.
                    this.Context.Index++;
                    break;
                default:
                    return false;
            }
            while (this.Context.Index < this.Batch.Cards.Count)
            {
                // Only entries missing from the cache trigger a load; cached ones are filled in
                // below without yielding.
                if (!this.Menu.m_CardThumDic.ContainsKey(this.Batch.Cards[this.Context.Index].GetCardId()))
                {
                    // The callback is bound to Context and reads Context.Index when it fires, so
                    // Index must stay on this entry until the load ends; it does, because Index
                    // only changes on the next MoveNext.
                    this.CurrentValue = this.Menu.StartCoroutine(SpriteLoader.LoadCardThum(this.Batch.Cards[this.Context.Index].GetCardId(), new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Context.OnThumbnailAssigned)));
                    // If Suspend or Cancel already ran, State stays -1 and the yield just returned
                    // is the last.
                    if (!this.IsStopped)
                    {
                        this.State = 1;
                    }
                    return true;
                }
                // Cache hit: the icon is copied directly and the loop continues with no yield.
                this.Batch.Cards[this.Context.Index].Icon = this.Menu.m_CardThumDic[this.Batch.Cards[this.Context.Index].GetCardId()];
                this.Context.Index++;
            }
            // All entries handled; further calls hit the default branch and return false.
            this.State = -1;
            return false;
        }

        private object GetCurrentToken()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Same reset as ClearFlags.
        /// </summary>
        public void ClearPending()
        {
            this.IsStopped = false;
            this.State = -1;
        }

        /// <summary>
        /// Same reset as ClearFlags.
        /// </summary>
        public void ClearSuspended()
        {
            this.IsStopped = false;
            this.State = -1;
        }

        private object GetCurrentRecord()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Same walk as TryLoadPreviews, but the loader receives the entry's CardId and the
        /// callback is OnThumbnailAssignedById.
        /// </summary>
        public bool TryLoadFallbackPreviews()
        {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num)
            {
                case 0u:
                    this.Batch = new MenuRanking.ThumbnailIterator.CardBatch();
                    this.Batch.Cards = this.CardItems;
                    this.Context = new MenuRanking.ThumbnailIterator.LoadContext();
                    this.Context.Loader = this;
                    this.Context.Batch = this.Batch;
                    this.Context.Index = 0;
                    break;
                case 1u:
                    this.Context.Index++;
                    break;
                default:
                    return false;
            }
            while (this.Context.Index < this.Batch.Cards.Count)
            {
                if (!this.Menu.m_CardThumDic.ContainsKey(this.Batch.Cards[this.Context.Index].GetCardId()))
                {
                    this.CurrentValue = this.Menu.StartCoroutine(SpriteLoader.LoadCardThum(this.Batch.Cards[this.Context.Index].CardId, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Context.OnThumbnailAssignedById)));
                    if (!this.IsStopped)
                    {
                        this.State = 1;
                    }
                    return true;
                }
                this.Batch.Cards[this.Context.Index].Icon = this.Menu.m_CardThumDic[this.Batch.Cards[this.Context.Index].GetCardId()];
                this.Context.Index++;
            }
            this.State = -1;
            return false;
        }

        private object GetCurrentTag()
        {
            return this.CurrentValue;
        }

        public void ThrowUnsupportedRestart()
        {
            throw new System.NotSupportedException();
        }

        private object GetCurrentKey()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Ends iteration: sets the stop flag and State -1, so the next MoveNext returns false.
        /// </summary>
        public void Suspend()
        {
            this.IsStopped = true;
            this.State = -1;
        }

        /// <summary>
        /// Same reset as ClearFlags.
        /// </summary>
        public void ClearCancelled()
        {
            this.IsStopped = false;
            this.State = -1;
        }

        /// <summary>
        /// Same walk as TryLoadPreviews, but Index starts at 1, so entry 0 is neither filled from
        /// the cache nor loaded; the cache test uses CardId.
        /// </summary>
        public bool MoveNext2()
        {
            uint num = (uint)this.State;
            this.State = -1;
            switch (num)
            {
                case 0u:
                    this.Batch = new MenuRanking.ThumbnailIterator.CardBatch();
                    this.Batch.Cards = this.CardItems;
                    this.Context = new MenuRanking.ThumbnailIterator.LoadContext();
                    this.Context.Loader = this;
                    this.Context.Batch = this.Batch;
                    this.Context.Index = 1;
                    break;
                case 1u:
                    this.Context.Index++;
                    break;
                default:
                    return false;
            }
            while (this.Context.Index < this.Batch.Cards.Count)
            {
                if (!this.Menu.m_CardThumDic.ContainsKey(this.Batch.Cards[this.Context.Index].CardId))
                {
                    this.CurrentValue = this.Menu.StartCoroutine(SpriteLoader.LoadCardThum(this.Batch.Cards[this.Context.Index].GetCardId(), new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Context.OnThumbnailAssigned)));
                    if (!this.IsStopped)
                    {
                        this.State = 1;
                    }
                    return true;
                }
                this.Batch.Cards[this.Context.Index].Icon = this.Menu.m_CardThumDic[this.Batch.Cards[this.Context.Index].GetCardId()];
                this.Context.Index++;
            }
            this.State = -1;
            return false;
        }

        private object GetCurrentNode()
        {
            return this.CurrentValue;
        }

        /// <summary>
        /// Same effect as Suspend.
        /// </summary>
        public void Cancel()
        {
            this.IsStopped = true;
            this.State = -1;
        }

        private object GetCurrentCell()
        {
            return this.CurrentValue;
        }

        private object GetCurrentMarker()
        {
            return this.CurrentValue;
        }

        private object GetCurrentBox()
        {
            return this.CurrentValue;
        }

        private object GetCurrentPiece()
        {
            return this.CurrentValue;
        }

        private object GetCurrentUnit()
        {
            return this.CurrentValue;
        }

        public void ThrowUnsupportedSeek()
        {
            throw new System.NotSupportedException();
        }


        /// <summary>
        /// Holds the list being walked; Cards is the same List object as CardItems, so icons set
        /// through it land on the caller's entries.
        /// </summary>
        private sealed class CardBatch
        {
            internal System.Collections.Generic.List<RaidRankingEntry> Cards;
            public CardBatch()
            {
            }
        }
        /// <summary>
        /// State shared between the iterator and the loader callbacks; one instance is created per
        /// State 0 start.
        /// </summary>
        private sealed class LoadContext
        {
            /// <summary>
            /// Position of the entry currently being handled; the callbacks use it to find the
            /// entry their sprite belongs to.
            /// </summary>
            internal int Index;

            internal MenuRanking.ThumbnailIterator Loader;

            internal MenuRanking.ThumbnailIterator.CardBatch Batch;

            /// <summary>
            /// Loader callback: applies the sprite to the current entry via SetIcon and caches it
            /// under its CardId.
            /// </summary>
            internal void OnThumbnailLoaded(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
            {
                // Guards against an Index past the end of Cards; in that case only the key is
                // recorded.
                if (this.Batch.Cards.Count > this.Index)
                {
                    this.Batch.Cards[this.Index].SetIcon(sprite);
                    // The cache test keeps each card id from being added a second time.
                    if (!this.Loader.Menu.m_CardThumDic.ContainsKey(this.Batch.Cards[this.Index].GetCardId()))
                    {
                        this.Loader.Menu.m_CardThumDic.Add(this.Batch.Cards[this.Index].CardId, sprite);
                    }
                }
                // The key is appended on every call, even when no entry was updated.
                this.Loader.Menu.m_uKeyList.Add(key);
            }

            /// <summary>
            /// Like OnThumbnailLoaded, but applies the sprite through SetIconSprite and tests the
            /// cache by CardId.
            /// </summary>
            internal void OnThumbnailLoadedByKey(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
            {
                if (this.Batch.Cards.Count > this.Index)
                {
                    this.Batch.Cards[this.Index].SetIconSprite(sprite);
                    if (!this.Loader.Menu.m_CardThumDic.ContainsKey(this.Batch.Cards[this.Index].CardId))
                    {
                        this.Loader.Menu.m_CardThumDic.Add(this.Batch.Cards[this.Index].CardId, sprite);
                    }
                }
                this.Loader.Menu.m_uKeyList.Add(key);
            }

            /// <summary>
            /// Callback used by TryLoadPreviews and MoveNext2: assigns Icon directly, caches the
            /// sprite and records the key.
            /// </summary>
            internal void OnThumbnailAssigned(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
            {
                if (this.Batch.Cards.Count > this.Index)
                {
                    this.Batch.Cards[this.Index].Icon = sprite;
                    if (!this.Loader.Menu.m_CardThumDic.ContainsKey(this.Batch.Cards[this.Index].CardId))
                    {
                        this.Loader.Menu.m_CardThumDic.Add(this.Batch.Cards[this.Index].CardId, sprite);
                    }
                }
                this.Loader.Menu.m_uKeyList.Add(key);
            }

            /// <summary>
            /// Callback used by TryLoadFallbackPreviews; differs from OnThumbnailAssigned only in
            /// testing the cache with GetCardId().
            /// </summary>
            internal void OnThumbnailAssignedById(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
            {
                if (this.Batch.Cards.Count > this.Index)
                {
                    this.Batch.Cards[this.Index].Icon = sprite;
                    if (!this.Loader.Menu.m_CardThumDic.ContainsKey(this.Batch.Cards[this.Index].GetCardId()))
                    {
                        this.Loader.Menu.m_CardThumDic.Add(this.Batch.Cards[this.Index].CardId, sprite);
                    }
                }
                this.Loader.Menu.m_uKeyList.Add(key);
            }

            /// <summary>
            /// Same steps as OnThumbnailLoadedByKey: SetIconSprite, cache by CardId, record the
            /// key.
            /// </summary>
            internal void OnPreviewLoaded(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
            {
                if (this.Batch.Cards.Count > this.Index)
                {
                    this.Batch.Cards[this.Index].SetIconSprite(sprite);
                    if (!this.Loader.Menu.m_CardThumDic.ContainsKey(this.Batch.Cards[this.Index].CardId))
                    {
                        this.Loader.Menu.m_CardThumDic.Add(this.Batch.Cards[this.Index].CardId, sprite);
                    }
                }
                this.Loader.Menu.m_uKeyList.Add(key);
            }

            /// <summary>
            /// Tests the cache with CardId but adds under GetCardId(); otherwise the same as
            /// OnPreviewLoaded.
            /// </summary>
            internal void OnPreviewLoadedAlt(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
            {
                if (this.Batch.Cards.Count > this.Index)
                {
                    this.Batch.Cards[this.Index].SetIconSprite(sprite);
                    if (!this.Loader.Menu.m_CardThumDic.ContainsKey(this.Batch.Cards[this.Index].CardId))
                    {
                        this.Loader.Menu.m_CardThumDic.Add(this.Batch.Cards[this.Index].GetCardId(), sprite);
                    }
                }
                this.Loader.Menu.m_uKeyList.Add(key);
            }

            /// <summary>
            /// Applies the sprite through SetIconImage, then caches it and records the key as the
            /// other callbacks do.
            /// </summary>
            internal void OnImageLoaded(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
            {
                if (this.Batch.Cards.Count > this.Index)
                {
                    this.Batch.Cards[this.Index].SetIconImage(sprite);
                    if (!this.Loader.Menu.m_CardThumDic.ContainsKey(this.Batch.Cards[this.Index].CardId))
                    {
                        this.Loader.Menu.m_CardThumDic.Add(this.Batch.Cards[this.Index].GetCardId(), sprite);
                    }
                }
                this.Loader.Menu.m_uKeyList.Add(key);
            }
        }
    }
}
