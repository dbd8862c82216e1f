/*
 * Two nested helpers of SpriteLoader that load sprites. DeckDataLoader keeps a disposal flag and a
 * state value, and its SpriteCallbackHolder forwards each non-null loaded sprite to a stored
 * callback. SpriteLoadEnumerator5 is a single-step enumerator: its first MoveNext picks a loader
 * coroutine from Category, starts it through CoroutineRunner and exposes the started coroutine as
 * Current. The loader's callbacks are routed through a CallbackClosure that holds the enumerator
 * and its OnLoaded delegate.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class SpriteLoader
{
	private sealed partial class DeckDataLoader
	{
		/// <summary>
		/// Only Dispose sets this to true.
		/// </summary>
		internal bool IsDisposed;

		/// <summary>
		/// Dispose sets this to -1.
		/// </summary>
		internal int State;

		/// <summary>
		/// All fourteen OnSpriteLoaded handlers have the same body, so any one of them can be
		/// passed wherever this callback signature is expected.
		/// </summary>
		private sealed class SpriteCallbackHolder
		{
			/// <summary>
			/// Invoked only for non-null sprites, so it must be assigned before a successful load
			/// completes.
			/// </summary>
			internal Action<ulong, AssetHandle, Sprite> Callback;

			/// <summary>
			/// Overwritten on every handler call, including with null after a failed load, so it
			/// always holds the latest result.
			/// </summary>
			internal Sprite LoadedSprite;

			internal void OnSpriteLoaded1(ulong key, AssetHandle handle, Sprite sprite)
			{
				// The null check means a failed load never reaches Callback; only LoadedSprite
				// records it.
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded2(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded3(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded4(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded5(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded6(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded7(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded8(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded9(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded10(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded11(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded12(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded13(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded14(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			// Setting State to -1 marks the loader as finished.
			IsDisposed = true;
			State = -1;
		}
	}

	private sealed partial class SpriteLoadEnumerator5 : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal AppStrings.ItemCategory Category;

		internal uint Id;

		/// <summary>
		/// Copied into the CallbackClosure on the first MoveNext, so it must be set before
		/// enumeration starts.
		/// </summary>
		internal Action<ulong, AssetHandle, Sprite> OnLoaded;

		internal object Current;

		internal bool IsDisposed;

		/// <summary>
		/// Only 0 makes MoveNext do work. 1, 2 and 3 record which loader was started, and -1 means
		/// finished or disposed.
		/// </summary>
		internal int state;

		private CallbackClosure Captured;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		public bool MoveNext()
		{
			// Reading the state and then resetting it to -1 means that any later call returns
			// false. For example, 0 with Card starts the coroutine and sets 1, and the next call
			// sees 1 and returns false.
			int step = state;
			state = -1;
			if (step != 0)
			{
				return false;
			}
			// A new closure is created on each run, so the relays capture this run's OnLoaded.
			Captured = new CallbackClosure();
			Captured.Owner = this;
			Captured.OnLoaded = OnLoaded;
			switch (Category)
			{
			case AppStrings.ItemCategory.Card:
				Current = CoroutineRunner.StartCoroutine(LoadCardSprite(Id, Captured.RelayFriendSprite));
				// If the enumerator was disposed while the coroutine was starting, state stays at
				// -1 and the enumerator stays finished.
				if (!IsDisposed)
				{
					state = 1;
				}
				return true;
			case AppStrings.ItemCategory.Billing:
			// Billing, Item and ItemRaid all share the item loader.
			case AppStrings.ItemCategory.Item:
			case AppStrings.ItemCategory.ItemRaid:
				Current = CoroutineRunner.StartCoroutine(LoadItemSprite(Id, Captured.RelayMenuSprite));
				if (!IsDisposed)
				{
					state = 2;
				}
				return true;
			default:
				// Every other category is passed to the loader as its integer value instead of Id.
				Current = CoroutineRunner.StartCoroutine(LoadCategorySprite((int)Category, Captured.RelayTitleSprite));
				if (!IsDisposed)
				{
					state = 3;
				}
				return true;
			}
		}
	}
}
