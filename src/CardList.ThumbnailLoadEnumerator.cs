/*
 * Loads card thumbnails one card at a time, as an enumerator that a Unity coroutine can drive.
 * Starting at StartIndex, it walks Owner.m_CardParamList and skips cards whose MstCardId is
 * already in m_ThumnailDic. For the first card without a thumbnail, it starts a
 * SpriteLoader.LoadCardThum coroutine and yields it, so the caller waits for that load. When
 * resumed, it raises ThumnailUpdateEvent and moves on to the next card. The nested callback scope
 * holds the current index and stores each loaded sprite and its resource key back on the owner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CardList : MonoBehaviour
{
	private sealed partial class ThumbnailLoadEnumerator : IDisposable, IEnumerator, IEnumerator<object>
	{
		private sealed partial class ThumbnailCallbackScope
		{
			/// <summary>
			/// The scope reads this back-reference to reach the owning CardList's dictionary and
			/// lists.
			/// </summary>
			internal ThumbnailLoadEnumerator Parent;
			/// <summary>
			/// Position in m_CardParamList that the enumerator is working on; the callbacks read it
			/// when they run to choose which card the sprite belongs to.
			/// </summary>
			internal int Index;

			/// <summary>
			/// Stores the loaded sprite under the current card's MstCardId and records its resource
			/// key. If the id already has an entry, neither the sprite nor the key is recorded, so
			/// Dictionary.Add never throws on a duplicate.
			/// </summary>
			internal void OnThumbnailLoaded01(ulong _resourceKey, AssetHandle _resourceType, Sprite _texture)
			{
				if (!Parent.Owner.m_ThumnailDic.ContainsKey(Parent.Owner.m_CardParamList[Index].MstCardId))
				{
					Parent.Owner.m_ThumnailDic.Add(Parent.Owner.m_CardParamList[Index].MstCardId, _texture);
					Parent.Owner.m_CardListThumResourceKeyList.Add(_resourceKey);
				}
			}

			/// <summary>
			/// Same body as OnThumbnailLoaded01, and likewise for the numbered callbacks below it.
			/// </summary>
			internal void OnThumbnailLoaded02(ulong _resourceKey, AssetHandle _resourceType, Sprite _texture)
			{
				if (!Parent.Owner.m_ThumnailDic.ContainsKey(Parent.Owner.m_CardParamList[Index].MstCardId))
				{
					Parent.Owner.m_ThumnailDic.Add(Parent.Owner.m_CardParamList[Index].MstCardId, _texture);
					Parent.Owner.m_CardListThumResourceKeyList.Add(_resourceKey);
				}
			}

			internal void OnThumbnailLoaded03(ulong _resourceKey, AssetHandle _resourceType, Sprite _texture)
			{
				if (!Parent.Owner.m_ThumnailDic.ContainsKey(Parent.Owner.m_CardParamList[Index].MstCardId))
				{
					Parent.Owner.m_ThumnailDic.Add(Parent.Owner.m_CardParamList[Index].MstCardId, _texture);
					Parent.Owner.m_CardListThumResourceKeyList.Add(_resourceKey);
				}
			}

			internal void OnThumbnailLoaded04(ulong _resourceKey, AssetHandle _resourceType, Sprite _texture)
			{
				if (!Parent.Owner.m_ThumnailDic.ContainsKey(Parent.Owner.m_CardParamList[Index].MstCardId))
				{
					Parent.Owner.m_ThumnailDic.Add(Parent.Owner.m_CardParamList[Index].MstCardId, _texture);
					Parent.Owner.m_CardListThumResourceKeyList.Add(_resourceKey);
				}
			}

			internal void OnThumbnailLoaded05(ulong _resourceKey, AssetHandle _resourceType, Sprite _texture)
			{
				if (!Parent.Owner.m_ThumnailDic.ContainsKey(Parent.Owner.m_CardParamList[Index].MstCardId))
				{
					Parent.Owner.m_ThumnailDic.Add(Parent.Owner.m_CardParamList[Index].MstCardId, _texture);
					Parent.Owner.m_CardListThumResourceKeyList.Add(_resourceKey);
				}
			}

			internal void OnThumbnailLoaded06(ulong _resourceKey, AssetHandle _resourceType, Sprite _texture)
			{
				if (!Parent.Owner.m_ThumnailDic.ContainsKey(Parent.Owner.m_CardParamList[Index].MstCardId))
				{
					Parent.Owner.m_ThumnailDic.Add(Parent.Owner.m_CardParamList[Index].MstCardId, _texture);
					Parent.Owner.m_CardListThumResourceKeyList.Add(_resourceKey);
				}
			}

			internal void OnThumbnailLoaded07(ulong _resourceKey, AssetHandle _resourceType, Sprite _texture)
			{
				if (!Parent.Owner.m_ThumnailDic.ContainsKey(Parent.Owner.m_CardParamList[Index].MstCardId))
				{
					Parent.Owner.m_ThumnailDic.Add(Parent.Owner.m_CardParamList[Index].MstCardId, _texture);
					Parent.Owner.m_CardListThumResourceKeyList.Add(_resourceKey);
				}
			}

			internal void OnThumbnailLoaded08(ulong _resourceKey, AssetHandle _resourceType, Sprite _texture)
			{
				if (!Parent.Owner.m_ThumnailDic.ContainsKey(Parent.Owner.m_CardParamList[Index].MstCardId))
				{
					Parent.Owner.m_ThumnailDic.Add(Parent.Owner.m_CardParamList[Index].MstCardId, _texture);
					Parent.Owner.m_CardListThumResourceKeyList.Add(_resourceKey);
				}
			}

			internal void OnThumbnailLoaded09(ulong _resourceKey, AssetHandle _resourceType, Sprite _texture)
			{
				if (!Parent.Owner.m_ThumnailDic.ContainsKey(Parent.Owner.m_CardParamList[Index].MstCardId))
				{
					Parent.Owner.m_ThumnailDic.Add(Parent.Owner.m_CardParamList[Index].MstCardId, _texture);
					Parent.Owner.m_CardListThumResourceKeyList.Add(_resourceKey);
				}
			}

			internal void OnThumbnailLoaded10(ulong _resourceKey, AssetHandle _resourceType, Sprite _texture)
			{
				if (!Parent.Owner.m_ThumnailDic.ContainsKey(Parent.Owner.m_CardParamList[Index].MstCardId))
				{
					Parent.Owner.m_ThumnailDic.Add(Parent.Owner.m_CardParamList[Index].MstCardId, _texture);
					Parent.Owner.m_CardListThumResourceKeyList.Add(_resourceKey);
				}
			}

			internal void OnThumbnailLoaded11(ulong _resourceKey, AssetHandle _resourceType, Sprite _texture)
			{
				if (!Parent.Owner.m_ThumnailDic.ContainsKey(Parent.Owner.m_CardParamList[Index].MstCardId))
				{
					Parent.Owner.m_ThumnailDic.Add(Parent.Owner.m_CardParamList[Index].MstCardId, _texture);
					Parent.Owner.m_CardListThumResourceKeyList.Add(_resourceKey);
				}
			}
		}
	}

	private sealed partial class ThumbnailLoadEnumerator : IDisposable, IEnumerator, IEnumerator<object>
	{
		/// <summary>
		/// First index of m_CardParamList to check; cards before it are never visited.
		/// </summary>
		internal int StartIndex;

		internal CardList Owner;

		/// <summary>
		/// Holds the Coroutine returned by StartCoroutine, which the driving coroutine yields on
		/// until that load finishes.
		/// </summary>
		internal object CurrentItem;

		internal bool IsDisposed;

		/// <summary>
		/// 0 means not started, 1 means waiting on a load, and -1 means finished or disposed.
		/// </summary>
		internal int State;

		private ThumbnailCallbackScope request;

		object IEnumerator<object>.Current
		{
			get
			{
				return CurrentItem;
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return CurrentItem;
			}
		}

		public void Dispose()
		{
			IsDisposed = true;
			// Forcing -1 makes any later MoveNext fall to the default case and return false.
			State = -1;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// State is reset to -1 before the switch, so if anything below throws, later calls end the
		/// enumeration instead of repeating a step.
		/// </summary>
		public bool MoveNext()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			// First call: creates the callback scope once, and every later load reuses it.
			case 0U:
				request = new ThumbnailCallbackScope();
				request.Parent = this;
				request.Index = StartIndex;
				break;
			case 1U:
				// Resumed after a load: notifies listeners that a thumbnail was added, then steps
				// past the card just loaded.
				if (Owner.ThumnailUpdateEvent != null)
				{
					Owner.ThumnailUpdateEvent();
				}
				request.Index++;
				break;
			default:
				return false;
			}
			// Example: with three cards, StartIndex 0 and card 0 already cached, the loop skips
			// card 0, starts a load for card 1 and returns true. The next call raises the event
			// and moves to card 2.
			while (request.Index < Owner.m_CardParamList.Count)
			{
				if (!Owner.m_ThumnailDic.ContainsKey(Owner.m_CardParamList[request.Index].MstCardId))
				{
					CurrentItem = Owner.StartCoroutine(SpriteLoader.LoadCardThum(Owner.m_CardParamList[request.Index].MstCardId, request.OnThumbnailLoaded05));
					// State becomes 1 only if Dispose was not called meanwhile, so a disposed
					// enumerator stops after this yield.
					if (!IsDisposed)
					{
						State = 1;
					}
					return true;
				}
				request.Index++;
			}
			// Reached once every remaining card has a thumbnail, or the list is empty from
			// StartIndex on.
			return false;
		}
	}
}
