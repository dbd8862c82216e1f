/*
 * Sets up and fills the items of a CardList card grid from card data, and stores loaded thumbnail
 * sprites, through helper types nested under an enumerator class whose own MoveNext ends on its
 * first call. Each CreateClosureState refresh method takes a grid index and an item GameObject and
 * sets the item's active state. For an index that falls in range, it also passes the matching
 * UnitCard, a thumbnail looked up by MstCardId and up to two per-index callbacks to the owning
 * CardList's UserListItemInit. Each LoopIndexState cache method takes a sprite and its resource
 * key, writes the sprite into one fixed slot of the owner's m_MaxLimitBreakItemThumnails, and adds
 * the key to m_CardListThumResourceKeyList. Both helper types reach the CardList only through
 * CardListBuilder.Owner, so that field must be set before any of their data-touching calls run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class CardList : MonoBehaviour
{
    private sealed partial class CardListBuilder : IEnumerator, IDisposable, IEnumerator<object>
    {
        /// <summary>
        /// The CardList whose thumbnail dictionary, item initializer and thumbnail collections are
        /// reached through Loader.Owner or Owner.Owner. If it is null, any in-range refresh call
        /// and every cache call throws NullReferenceException at that access. An out-of-range
        /// refresh call does not touch it.
        /// </summary>
        internal CardList Owner;
        /// <summary>
        /// Backing value for both explicit Current properties. No code in this type assigns it, so
        /// it stays null unless something outside stores a value.
        /// </summary>
        internal object Current;

        /// <summary>
        /// Because this returns false, a foreach loop or a Unity coroutine driving this enumerator
        /// stops before it ever reads Current.
        /// </summary>
        public bool MoveNext()
        {
            // Nothing starts this builder; it ends at once.
            return false;
        }

        /// <summary>
        /// This enumerator cannot be rewound, so running the sequence again needs a new instance.
        /// </summary>
        public void Reset()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The type holds no resources of its own, so disposal, for example at the end of a
        /// foreach, has nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// The non-generic and generic Current properties return the same field, so callers see one
        /// value through either interface.
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        /// <summary>
        /// This is the generic counterpart that IEnumerator&lt;object&gt; requires, and it reads
        /// the same field as the property above.
        /// </summary>
        object IEnumerator<object>.Current
        {
            get
            {
                return Current;
            }
        }

        private sealed partial class CreateClosureState
        {
            /// <summary>
            /// This back-reference is used only to reach Loader.Owner, the CardList that runs
            /// UserListItemInit and owns m_ThumnailDic.
            /// </summary>
            internal CardListBuilder Loader;
            /// <summary>
            /// Holds card data by grid position. Its Count is the exclusive upper bound of every
            /// refresh method's range test, and the list must not be null, because each method
            /// reads Count before anything else.
            /// </summary>
            internal List<UnitCard> CardParams;
            /// <summary>
            /// Optional per-index callbacks. When the list is null, every item gets a null
            /// callback. When it is set, it is read at the same index as CardParams, so it needs at
            /// least CardParams.Count entries or an in-range call throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            internal List<Action<CardGridItem>> InitCallbacks;
            /// <summary>
            /// A second optional per-index callback list, passed as the last UserListItemInit
            /// argument under the same null and length rules as InitCallbacks.
            /// </summary>
            internal List<Action<CardGridItem>> SecondaryActions;

            /// <summary>
            /// Accepts indices from 1 up to CardParams.Count - 1, so position 0 is handled like a
            /// slot past the end. For example, with Count = 4, indices 0 and 4 are only
            /// deactivated, while indices 1 to 3 are deactivated and then initialized. Every branch
            /// here leaves the item inactive, as far as this method is concerned.
            /// </summary>
            internal void RefreshCardFrom1OutHiddenInHidden(int index, GameObject itemObject)
            {
                if (index >= 1 && index < this.CardParams.Count)
                {
                    // The item is switched off before UserListItemInit runs, so any reactivation
                    // would have to come from that call or a later one.
                    itemObject.SetActive(false);
                    // When the object carries no CardGridItem, the resulting null is passed on as
                    // it is.
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    // The ContainsKey check comes before the indexer, so a card whose MstCardId
                    // has no entry in m_ThumnailDic gets a null thumbnail without the indexer ever
                    // being reached. Each callback list is read at the same index, or null is
                    // passed when the list itself is null.
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    // Slots outside the accepted range, including index 0 and negative indices,
                    // are hidden and get no card data.
                    itemObject.SetActive(false);
                }
            }

            /// <summary>
            /// Does the same lookup and initialization as above, but makes every item active. With
            /// Count = 3, index 0 is shown yet gets no card data from this method.
            /// </summary>
            internal void RefreshCardFrom1OutShownInShown(int index, GameObject itemObject)
            {
                if (index >= 1 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(true);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(true);
                }
            }

            /// <summary>
            /// Positions 1 to Count - 1 are hidden before initialization, while index 0 and
            /// positions past the end are shown. The active state is therefore the inverse of the
            /// range test.
            /// </summary>
            internal void RefreshCardFrom1OutShownInHidden(int index, GameObject itemObject)
            {
                if (index >= 1 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(false);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(true);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom1OutShownInShown: every item ends active, and
            /// only indices from 1 up are initialized.
            /// </summary>
            internal void RefreshCardFrom1OutShownInShownSecond(int index, GameObject itemObject)
            {
                if (index >= 1 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(true);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(true);
                }
            }

            /// <summary>
            /// The range starts at 0, so every list position is initialized and shown. Indices
            /// below 0, or at Count and beyond, are still shown without data; for example, with
            /// Count = 2, index 2 shows an item this method never filled.
            /// </summary>
            internal void RefreshCardFrom0OutShownInShown(int index, GameObject itemObject)
            {
                if (index >= 0 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(true);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(true);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom1OutShownInHidden: positions from 1 are hidden
            /// and initialized, while index 0 and slots past the end are shown.
            /// </summary>
            internal void RefreshCardFrom1OutShownInHiddenSecond(int index, GameObject itemObject)
            {
                if (index >= 1 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(false);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(true);
                }
            }

            /// <summary>
            /// The range starts at 0. Positions holding a card are shown and initialized, and any
            /// index outside 0 to Count - 1 is hidden, so with an empty CardParams every item ends
            /// hidden.
            /// </summary>
            internal void RefreshCardFrom0OutHiddenInShown(int index, GameObject itemObject)
            {
                if (index >= 0 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(true);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(false);
                }
            }

            /// <summary>
            /// Uses inverse visibility from index 0: every position holding a card is hidden and
            /// initialized, and every index outside the list is shown.
            /// </summary>
            internal void RefreshCardFrom0OutShownInHidden(int index, GameObject itemObject)
            {
                if (index >= 0 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(false);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(true);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom1OutShownInHidden: hidden and initialized from
            /// index 1, shown otherwise.
            /// </summary>
            internal void RefreshCardFrom1OutShownInHiddenThird(int index, GameObject itemObject)
            {
                if (index >= 1 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(false);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(true);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom0OutHiddenInShown: only positions holding a card
            /// end active.
            /// </summary>
            internal void RefreshCardFrom0OutHiddenInShownSecond(int index, GameObject itemObject)
            {
                if (index >= 0 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(true);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(false);
                }
            }

            /// <summary>
            /// Every item ends inactive. Positions 1 to Count - 1 are initialized while hidden, and
            /// index 0 is only hidden.
            /// </summary>
            internal void RefreshCardFrom1OutHiddenInHiddenSecond(int index, GameObject itemObject)
            {
                if (index >= 1 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(false);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(false);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom0OutHiddenInShown; for example, with Count = 2,
            /// indices 0 and 1 are shown and filled, and index 2 is hidden.
            /// </summary>
            internal void RefreshCardFrom0OutHiddenInShownThird(int index, GameObject itemObject)
            {
                if (index >= 0 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(true);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(false);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom1OutHiddenInHidden: all items are hidden, and
            /// initialization starts at index 1.
            /// </summary>
            internal void RefreshCardFrom1OutHiddenInHiddenThird(int index, GameObject itemObject)
            {
                if (index >= 1 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(false);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(false);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom0OutShownInHidden: positions holding a card are
            /// hidden and filled, and the rest are shown.
            /// </summary>
            internal void RefreshCardFrom0OutShownInHiddenSecond(int index, GameObject itemObject)
            {
                if (index >= 0 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(false);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(true);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom1OutHiddenInHidden: every item ends inactive.
            /// </summary>
            internal void RefreshCardFrom1OutHiddenInHiddenFourth(int index, GameObject itemObject)
            {
                if (index >= 1 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(false);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(false);
                }
            }

            /// <summary>
            /// Positions 1 to Count - 1 are shown and initialized, while index 0 and slots past the
            /// end are hidden. With Count = 1 the range is empty, so no item is shown.
            /// </summary>
            internal void RefreshCardFrom1OutHiddenInShown(int index, GameObject itemObject)
            {
                if (index >= 1 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(true);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(false);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom1OutHiddenInHidden: all items are hidden, and
            /// only indices from 1 get card data.
            /// </summary>
            internal void RefreshCardFrom1OutHiddenInHiddenFifth(int index, GameObject itemObject)
            {
                if (index >= 1 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(false);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(false);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom0OutShownInHidden: a filled position ends hidden,
            /// and an index outside the list ends shown.
            /// </summary>
            internal void RefreshCardFrom0OutShownInHiddenThird(int index, GameObject itemObject)
            {
                if (index >= 0 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(false);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(true);
                }
            }

            /// <summary>
            /// Every item ends inactive. Each position from 0 to Count - 1 is initialized while
            /// hidden, and indices outside that range get nothing but the deactivation.
            /// </summary>
            internal void RefreshCardFrom0OutHiddenInHidden(int index, GameObject itemObject)
            {
                if (index >= 0 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(false);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(false);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom0OutShownInShown: every item ends active, and
            /// each position from 0 holding a card is initialized.
            /// </summary>
            internal void RefreshCardFrom0OutShownInShownSecond(int index, GameObject itemObject)
            {
                if (index >= 0 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(true);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(true);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom0OutShownInShown.
            /// </summary>
            internal void RefreshCardFrom0OutShownInShownThird(int index, GameObject itemObject)
            {
                if (index >= 0 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(true);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(true);
                }
            }

            /// <summary>
            /// Behaves the same as RefreshCardFrom0OutHiddenInShown: only positions holding a card
            /// are shown.
            /// </summary>
            internal void RefreshCardFrom0OutHiddenInShownFourth(int index, GameObject itemObject)
            {
                if (index >= 0 && index < this.CardParams.Count)
                {
                    itemObject.SetActive(true);
                    CardGridItem component = itemObject.GetComponent<CardGridItem>();
                    this.Loader.Owner.UserListItemInit(component, index, this.CardParams[index], (!this.Loader.Owner.m_ThumnailDic.ContainsKey(this.CardParams[index].MstCardId)) ? null : this.Loader.Owner.m_ThumnailDic[this.CardParams[index].MstCardId], (this.InitCallbacks != null) ? this.InitCallbacks[index] : null, (this.SecondaryActions != null) ? this.SecondaryActions[index] : null);
                }
                else
                {
                    itemObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Pairs one slot index with the builder, so each cache method writes to the slot held in
        /// ItemIndex at the time the method runs.
        /// </summary>
        private sealed class LoopIndexState
        {
            /// <summary>
            /// The slot in the owner's m_MaxLimitBreakItemThumnails that every cache method of this
            /// instance writes. It must be a valid slot there when a method runs.
            /// </summary>
            internal int ItemIndex;

            /// <summary>
            /// The builder whose Owner is the CardList holding both thumbnail collections, reached
            /// through two Owner hops.
            /// </summary>
            internal CardList.CardListBuilder Owner;

            /// <summary>
            /// Stores the sprite at ItemIndex, replacing any earlier sprite there, and then adds
            /// resourceKey to the owner's key collection. For example, two calls for slot 3 leave
            /// only the second sprite in slot 3.
            /// </summary>
            internal void CacheThumbnailResult(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                this.Owner.Owner.m_MaxLimitBreakItemThumnails[this.ItemIndex] = sprite;
                // This step runs after the slot write, so if that write throws, the call stops and
                // the key is not recorded.
                this.Owner.Owner.m_CardListThumResourceKeyList.Add(resourceKey);
            }

            /// <summary>
            /// Has the same effect as CacheThumbnailResult: the sprite goes into slot ItemIndex
            /// first, and the key is added second.
            /// </summary>
            internal void CacheThumbnailResultSecond(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                this.Owner.Owner.m_MaxLimitBreakItemThumnails[this.ItemIndex] = sprite;
                this.Owner.Owner.m_CardListThumResourceKeyList.Add(resourceKey);
            }

            /// <summary>
            /// Has the same effect as CacheThumbnailResult, in the same order of steps.
            /// </summary>
            internal void CacheThumbnailResultThird(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                this.Owner.Owner.m_MaxLimitBreakItemThumnails[this.ItemIndex] = sprite;
                this.Owner.Owner.m_CardListThumResourceKeyList.Add(resourceKey);
            }

            /// <summary>
            /// Has the same effect as CacheThumbnailResult: the slot is overwritten, and the key is
            /// added only if the write succeeds.
            /// </summary>
            internal void CacheThumbnailResultFourth(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                this.Owner.Owner.m_MaxLimitBreakItemThumnails[this.ItemIndex] = sprite;
                this.Owner.Owner.m_CardListThumResourceKeyList.Add(resourceKey);
            }

            /// <summary>
            /// Has the same effect as CacheThumbnailResult.
            /// </summary>
            internal void CacheThumbnailResultFifth(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                this.Owner.Owner.m_MaxLimitBreakItemThumnails[this.ItemIndex] = sprite;
                this.Owner.Owner.m_CardListThumResourceKeyList.Add(resourceKey);
            }

            /// <summary>
            /// Has the same effect as CacheThumbnailResult: the sprite goes into slot ItemIndex,
            /// and the key goes to m_CardListThumResourceKeyList.
            /// </summary>
            internal void CacheThumbnailResultSixth(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                this.Owner.Owner.m_MaxLimitBreakItemThumnails[this.ItemIndex] = sprite;
                this.Owner.Owner.m_CardListThumResourceKeyList.Add(resourceKey);
            }

            /// <summary>
            /// Has the same effect as CacheThumbnailResult.
            /// </summary>
            internal void CacheThumbnailResultSeventh(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                this.Owner.Owner.m_MaxLimitBreakItemThumnails[this.ItemIndex] = sprite;
                this.Owner.Owner.m_CardListThumResourceKeyList.Add(resourceKey);
            }

            /// <summary>
            /// Has the same effect as CacheThumbnailResult; calling it again for the same slot
            /// replaces that slot's sprite.
            /// </summary>
            internal void CacheThumbnailResultEighth(ulong resourceKey, AssetHandle handle, Sprite sprite)
            {
                this.Owner.Owner.m_MaxLimitBreakItemThumnails[this.ItemIndex] = sprite;
                this.Owner.Owner.m_CardListThumResourceKeyList.Add(resourceKey);
            }
        }
    }
}
