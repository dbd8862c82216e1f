/*
 * Loads enemy thumbnail sprites through Unity coroutines. A hand-written iterator turns its Index
 * into a packed asset key and a resource path. It starts SpriteLoader.LoadSprite on the shared
 * coroutine runner with its OnLoaded callback, and yields the started coroutine once before
 * finishing. The nested context has relay methods with identical bodies: each forwards a sprite to
 * SpriteCallback only when it is non-null, then stores the result, null included, in LoadedSprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadIterator2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class SpriteLoadContext
		{
			/// <summary>
			/// The null check guards only the callback. LoadedSprite is overwritten even when the
			/// sprite is null, so a null here clears any sprite stored by an earlier relay.
			/// </summary>
			internal void RelaySprite01(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			/// <summary>
			/// Same body as RelaySprite01, so whichever relay runs last decides LoadedSprite.
			/// </summary>
			internal void RelaySprite02(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite03(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite04(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite06(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite07(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite08(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite09(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite10(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite11(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite12(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite13(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite14(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite15(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite16(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite17(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite18(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite19(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite20(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite21(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite22(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite23(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite24(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite25(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RelaySprite26(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			/// <summary>
			/// Like the others, it passes id and handle to SpriteCallback unchanged.
			/// </summary>
			internal void RelaySprite27(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					SpriteCallback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}
	}

	private sealed partial class CardSpriteBatch : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Overwritten in state 0 from Index, so a value set beforehand is not used.
		/// </summary>
		internal ulong AssetHash;
		/// <summary>
		/// Must be set before the first MoveNext, since both the packed key and the path are
		/// derived from it.
		/// </summary>
		internal uint Index;
		internal string AssetKey;
		/// <summary>
		/// Handed to LoadSprite unchanged; this iterator never invokes it itself.
		/// </summary>
		internal Action<ulong, AssetHandle, Sprite> OnLoaded;
		/// <summary>
		/// Null until the first MoveNext starts the coroutine, so Current returns null before that.
		/// </summary>
		internal object CoroutineHandle;
		/// <summary>
		/// Read only after StartCoroutine has been called, so it can stop the iterator's second
		/// step but not a load that has already begun.
		/// </summary>
		internal bool IsCancelled;
		/// <summary>
		/// 0 means not started, 1 means one more MoveNext remains, and -1 means finished.
		/// </summary>
		internal int State;

		object IEnumerator<object>.Current
		{
			get
			{
				return CoroutineHandle;
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return CoroutineHandle;
			}
		}

		public bool MoveNext()
		{
			uint state = (uint)State;
			// Marking the iterator finished before doing the work means an exception thrown in
			// state 0 leaves it at -1 instead of re-running the load on a later call.
			State = -1;
			switch (state)
			{
			case 0:
				// Only Index varies here; the other four PackKey arguments are fixed for every
				// thumbnail.
				AssetHash = AssetHandle.PackKey(11u, 1u, Index, 6u, 3u);
				// For example, Index 12 gives the path "en_thum/en_btl_thum_12".
				AssetKey = "en_thum/en_btl_thum_" + Index.ToString();
				CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, OnLoaded));
				// If IsCancelled is already set, State stays -1 and the next MoveNext returns
				// false. True is still returned this once, so the caller sees the started
				// coroutine in Current.
				if (!IsCancelled)
				{
					State = 1;
				}
				return true;
			// The second call ends the sequence; any other state, including -1, also falls through
			// to false.
			case 1:
				State = -1;
				break;
			}
			return false;
		}

		public void Dispose()
		{
			// Setting State to -1 alone makes later MoveNext calls return false. IsCancelled also
			// keeps a step in progress from moving to state 1.
			IsCancelled = true;
			State = -1;
		}

		public void Reset()
		{
			// The iterator cannot restart; a new instance is needed to load again.
			throw new NotSupportedException();
		}
	}
}
