/*
 * Enumerators that run sprite loads as Unity coroutines, plus a helper that passes each loaded
 * sprite on to a callback. SpriteLoadIterator3 builds a packed asset key and a zero-padded
 * resource path from Index. It then starts LoadSprite on the shared CoroutineRunner and yields
 * that coroutine once, so the enclosing coroutine waits for the load. State records where to
 * resume, and IsStopped lets Dispose end the run early. LoadContext's notify methods hand non-null
 * sprites to Callback and keep the latest result, even when it is null.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public static partial class SpriteLoader
{
	private sealed class SpriteLoadIterator3 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		internal ulong AssetId;
		internal int Index;
		internal string AssetPath;
		internal System.Action<ulong, AssetHandle, UnityEngine.Sprite> Callback;
		internal object CurrentValue;
		internal bool IsStopped;
		/// <summary>
		/// 0 means not started, 1 means waiting after the single yield, and -1 means finished or
		/// currently inside MoveNext.
		/// </summary>
		internal int State;

		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// State is cleared before any work so that a reentrant MoveNext, or one made after an
			// exception here, falls through and returns false.
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.AssetId = 0uL;
				// The key depends only on Index, with every other packed field fixed, so the same
				// Index always yields the same key.
				this.AssetId = AssetHandle.PackKey(42u, 11u, (uint)this.Index, 6u, 3u);
				// "000" pads to at least three digits: Index 7 gives "present/present_thum_007",
				// and 1234 stays "present/present_thum_1234".
				this.AssetPath = "present/present_thum_" + this.Index.ToString("000");
				// Handing the started Coroutine back as Current makes Unity suspend the enclosing
				// coroutine until LoadSprite has finished.
				this.CurrentValue = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetId, this.Callback));
				// If Dispose ran while this step was in progress, State stays -1, so the next
				// MoveNext returns false instead of resuming.
				if (!this.IsStopped)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				// The second MoveNext, made once the load coroutine has finished, arrives here and
				// ends the enumeration without further work.
				this.State = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public SpriteLoadIterator3()
		{
		}

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			// After Dispose, MoveNext always returns false because State -1 matches no case.
			this.IsStopped = true;
			this.State = -1;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			// The sequence cannot be replayed; to load again, create a new instance with fresh
			// Index and Callback.
			throw new System.NotSupportedException();
		}

		object System.Collections.IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}
	}

	private sealed partial class SpriteLoadIterator4 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		internal ulong AssetId;
		internal uint Revision;
		internal string AssetPath;
		internal System.Action<ulong, AssetHandle, UnityEngine.Sprite> Callback;
		internal object CurrentValue;
		/// <summary>
		/// This flag plays the same stop role for this enumerator that IsStopped plays in
		/// SpriteLoadIterator3.
		/// </summary>
		internal bool IsDisposed;
		internal int State;

		object System.Collections.IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new System.NotSupportedException();
		}

		[System.Diagnostics.DebuggerHidden]
		public SpriteLoadIterator4()
		{
		}

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}
	}

	private sealed partial class SpriteCallbackHolder : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		private sealed partial class LoadContext
		{
			internal System.Action<ulong, global::AssetHandle, UnityEngine.Sprite> Callback;

			/// <summary>
			/// This holds the sprite from the most recent notification, so after a failed load it
			/// holds null.
			/// </summary>
			internal UnityEngine.Sprite LoadedSprite;

			internal SpriteCallbackHolder owner;

			/// <summary>
			/// A null sprite skips Callback but is still stored in LoadedSprite.
			/// NotifySpriteLoaded2 through NotifySpriteLoaded13 below behave identically to this
			/// one.
			/// </summary>
			internal void NotifySpriteLoaded1(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					// Callback is invoked with no null check, so it must be set before any notify
					// method runs with a loaded sprite.
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded2(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded3(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded4(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded5(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded6(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded7(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded8(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded9(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded10(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded11(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded12(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}

			internal void NotifySpriteLoaded13(ulong assetId, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					this.Callback(assetId, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
		}
	}
}
