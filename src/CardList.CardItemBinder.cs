/*
 * Binds card data to reusable list item objects for CardList. A BindingClosure holds the card
 * list, optional per-index init and click callbacks and an after-bind hook, and each of its bind
 * methods takes an item index and its GameObject. Every bind method checks the index against a
 * lower bound of 0 or 1 and the card count, then sets the object's active state, with one state
 * for out-of-range indices and one for in-range indices. For in-range indices it passes the card,
 * its thumbnail from the owner's dictionary and the matching callbacks to the owner's
 * UserListItemInit, then raises ItemBound. The closure reaches the owning CardList through its
 * Binder's Owner field, so both must be set before any in-range index is bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CardList : MonoBehaviour
{
	private sealed partial class CardItemBinder : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// CardList whose UserListItemInit and m_ThumnailDic the closure's bind methods use; it
		/// must be assigned before an in-range index is bound, since it is dereferenced without a
		/// null check.
		/// </summary>
		internal CardList Owner;
		/// <summary>
		/// Value returned by both Current properties; MoveNext never assigns it, so it holds
		/// whatever was set from outside, null by default.
		/// </summary>
		internal object Current;

		/// <summary>
		/// Because this returns false on the first call, a foreach over this enumerator runs zero
		/// times and never reads Current.
		/// </summary>
		public bool MoveNext()
		{
			// Nothing starts this binder; it ends at once.
			return false;
		}

		public void Reset()
		{
			// Rewinding is not offered, so running again needs a new instance; foreach never calls
			// Reset, so plain iteration is unaffected.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Empty because the binder holds no resources of its own; foreach still calls it when
		/// iteration ends.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// Both Current implementations return the same field, so the non-generic and generic views
		/// always agree.
		/// </summary>
		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return Current;
			}
		}

		private sealed partial class BindingClosure
		{
			/// <summary>
			/// Route to the owning CardList through Binder.Owner; it must be non-null whenever a
			/// bind method handles an in-range index.
			/// </summary>
			internal CardItemBinder Binder;
			/// <summary>
			/// Cards to show, one per list index; its Count sets the upper bound in every bind
			/// method and is read even for out-of-range indices, so this list must be non-null.
			/// </summary>
			internal List<UnitCard> CardParams;
			/// <summary>
			/// Optional per-index init callbacks; when non-null, entry [index] is passed on, so the
			/// list needs at least highest-bound-index + 1 entries or the indexer throws.
			/// </summary>
			internal List<Action<CardGridItem>> InitCallbacks;
			/// <summary>
			/// Optional per-index click callbacks, with the same null and length rules as
			/// InitCallbacks.
			/// </summary>
			internal List<Action<CardGridItem>> ClickCallbacks;
			/// <summary>
			/// Optional hook raised with the index and its CardGridItem after UserListItemInit
			/// returns; it is skipped for out-of-range indices.
			/// </summary>
			internal Action<int, CardGridItem> ItemBound;

			/// <summary>
			/// Lower bound 0, hidden when out of range, hidden when bound. With 3 cards, indices 0,
			/// 1 and 2 are bound and left inactive, while index 3 or -1 is only deactivated and
			/// returns with no init and no ItemBound.
			/// </summary>
			internal void BindFromZeroOutHiddenInHidden(int index, GameObject itemObject)
			{
				// Out-of-range objects get only the out-of-range active state; their CardGridItem
				// keeps whatever data it last held.
				if (index < 0 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				// The active state is set before binding, so UserListItemInit runs on an object
				// already in its final state for this call.
				itemObject.SetActive(false);
				// GetComponent finds components on inactive objects as well, so this lookup works
				// whichever state was just set.
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				// The thumbnail is looked up by the card's MstCardId with ContainsKey and then the
				// indexer, and a card with no entry gets null. Callbacks come from the same index
				// as the card, so card i pairs with InitCallbacks[i] and ClickCallbacks[i].
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				// ItemBound runs only after init, so a handler sees the item already filled with
				// this card.
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Lower bound 1, shown when out of range, hidden when bound. Index 0 always counts as
			/// out of range here, so with 3 cards index 0 is activated without data, while 1 and 2
			/// are bound and deactivated.
			/// </summary>
			internal void BindFromOneOutShownInHidden(int index, GameObject itemObject)
			{
				// With an empty or one-card list no index passes this test, so every item is only
				// activated.
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(true);
					return;
				}
				itemObject.SetActive(false);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Lower bound 1, hidden in both cases; card 0 is never bound here, and its object is
			/// only deactivated.
			/// </summary>
			internal void BindFromOneOutHiddenInHidden(int index, GameObject itemObject)
			{
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(false);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromOneOutHiddenInHidden: lower bound 1, hidden in both cases.
			/// </summary>
			internal void BindFromOneOutHiddenInHiddenSecond(int index, GameObject itemObject)
			{
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(false);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Lower bound 1, shown in both cases, so the active state never depends on the index;
			/// only whether the card gets bound does.
			/// </summary>
			internal void BindFromOneOutShownInShown(int index, GameObject itemObject)
			{
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(true);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Lower bound 0, hidden when out of range, shown when bound. With 2 cards, indices 0
			/// and 1 are activated and filled, and index 2 is deactivated.
			/// </summary>
			internal void BindFromZeroOutHiddenInShown(int index, GameObject itemObject)
			{
				if (index < 0 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromOneOutShownInShown.
			/// </summary>
			internal void BindFromOneOutShownInShownSecond(int index, GameObject itemObject)
			{
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(true);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromZeroOutHiddenInHidden, so every item ends inactive whether
			/// bound or not.
			/// </summary>
			internal void BindFromZeroOutHiddenInHiddenSecond(int index, GameObject itemObject)
			{
				if (index < 0 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(false);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromZeroOutHiddenInShown.
			/// </summary>
			internal void BindFromZeroOutHiddenInShownSecond(int index, GameObject itemObject)
			{
				if (index < 0 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Lower bound 0, shown in both cases, so out-of-range objects become visible without
			/// being rebound.
			/// </summary>
			internal void BindFromZeroOutShownInShown(int index, GameObject itemObject)
			{
				if (index < 0 || index >= CardParams.Count)
				{
					itemObject.SetActive(true);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromOneOutHiddenInHidden.
			/// </summary>
			internal void BindFromOneOutHiddenInHiddenThird(int index, GameObject itemObject)
			{
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(false);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromZeroOutHiddenInShown.
			/// </summary>
			internal void BindFromZeroOutHiddenInShownThird(int index, GameObject itemObject)
			{
				if (index < 0 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Lower bound 1, hidden when out of range, shown when bound. With 3 cards, indices 0
			/// and 3 are deactivated, and 1 and 2 are activated and filled.
			/// </summary>
			internal void BindFromOneOutHiddenInShown(int index, GameObject itemObject)
			{
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromOneOutShownInHidden.
			/// </summary>
			internal void BindFromOneOutShownInHiddenSecond(int index, GameObject itemObject)
			{
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(true);
					return;
				}
				itemObject.SetActive(false);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromZeroOutHiddenInShown.
			/// </summary>
			internal void BindFromZeroOutHiddenInShownFourth(int index, GameObject itemObject)
			{
				if (index < 0 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromOneOutShownInHidden.
			/// </summary>
			internal void BindFromOneOutShownInHiddenThird(int index, GameObject itemObject)
			{
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(true);
					return;
				}
				itemObject.SetActive(false);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromZeroOutShownInShown.
			/// </summary>
			internal void BindFromZeroOutShownInShownSecond(int index, GameObject itemObject)
			{
				if (index < 0 || index >= CardParams.Count)
				{
					itemObject.SetActive(true);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromZeroOutHiddenInHidden.
			/// </summary>
			internal void BindFromZeroOutHiddenInHiddenThird(int index, GameObject itemObject)
			{
				if (index < 0 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(false);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromOneOutHiddenInShown.
			/// </summary>
			internal void BindFromOneOutHiddenInShownSecond(int index, GameObject itemObject)
			{
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Lower bound 0, shown when out of range, hidden when bound, the reverse of
			/// BindFromZeroOutHiddenInShown. With 2 cards, indices 0 and 1 are filled and
			/// deactivated, while index 2 is activated unbound.
			/// </summary>
			internal void BindFromZeroOutShownInHidden(int index, GameObject itemObject)
			{
				if (index < 0 || index >= CardParams.Count)
				{
					itemObject.SetActive(true);
					return;
				}
				itemObject.SetActive(false);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromOneOutShownInShown.
			/// </summary>
			internal void BindFromOneOutShownInShownThird(int index, GameObject itemObject)
			{
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(true);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromZeroOutShownInHidden.
			/// </summary>
			internal void BindFromZeroOutShownInHiddenSecond(int index, GameObject itemObject)
			{
				if (index < 0 || index >= CardParams.Count)
				{
					itemObject.SetActive(true);
					return;
				}
				itemObject.SetActive(false);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}

			/// <summary>
			/// Same body as BindFromOneOutHiddenInShown: lower bound 1, hidden when out of range,
			/// shown when bound.
			/// </summary>
			internal void BindFromOneOutHiddenInShownThird(int index, GameObject itemObject)
			{
				if (index < 1 || index >= CardParams.Count)
				{
					itemObject.SetActive(false);
					return;
				}
				itemObject.SetActive(true);
				CardGridItem component = itemObject.GetComponent<CardGridItem>();
				Binder.Owner.UserListItemInit(component, index, CardParams[index], Binder.Owner.m_ThumnailDic.ContainsKey(CardParams[index].MstCardId) ? Binder.Owner.m_ThumnailDic[CardParams[index].MstCardId] : null, (InitCallbacks != null) ? InitCallbacks[index] : null, (ClickCallbacks != null) ? ClickCallbacks[index] : null);
				if (ItemBound != null)
				{
					ItemBound(index, component);
				}
			}
		}
	}
}
