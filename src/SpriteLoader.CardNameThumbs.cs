/*
 * Loads the name-frame sprite for a card as a step-by-step coroutine: the numeric suffix of the
 * source key picks both a resource path and a packed asset key, and if that load leaves no sprite,
 * a fixed default frame is loaded instead. LoadStateIterator drives the sequence through its State
 * field. It yields each coroutine started on SpriteLoader.CoroutineRunner, so the caller waits for
 * that load to finish. The callback holders sit between LoadSprite and the caller's callback: they
 * pass on only non-null sprites and record the last result, which the iterator reads on its next
 * step to decide on the fallback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class SpriteLoader
{
	private sealed partial class AssetLoadIterator2
	{
		/// <summary>
		/// Keeps the caller's callback and the last sprite delivered. Every relay method has the
		/// same body: forward a non-null sprite to OnLoaded, then store the sprite, null included,
		/// in LoadedSprite.
		/// </summary>
		private sealed class BannerCallbackHolder
		{
			internal Action<ulong, AssetHandle, Sprite> OnLoaded;

			internal Sprite LoadedSprite;

			internal SpriteLoader.AssetLoadIterator2 owner;
			/// <summary>
			/// OnLoaded must be set before a non-null sprite arrives, or the call throws
			/// NullReferenceException. LoadedSprite is written after the forward, so a callback
			/// that reads it still sees the previous value.
			/// </summary>
			internal void RelayLoadedSprite01(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite02(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite03(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite04(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite05(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite06(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite07(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite08(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite09(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite10(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite11(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite12(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite13(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite14(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite15(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite16(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayLoadedSprite17(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
		}
	}

	private sealed partial class LoadStateIterator : System.Collections.IEnumerator, IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		internal ulong AssetId;
		internal string SourceKey;
		internal uint ParsedId;
		internal string ResourcePath;
		internal Action<ulong, AssetHandle, Sprite> OnLoaded;
		internal object CurrentYield;
		/// <summary>
		/// Set by Dispose. Once it is true, MoveNext stops advancing State, so the next call falls
		/// to the default case and returns false.
		/// </summary>
		internal bool IsDisposed;
		/// <summary>
		/// Resume point for MoveNext: 0 starts the primary load, 1 checks its result, and 2 ends
		/// after the fallback. -1, or any other value, means finished.
		/// </summary>
		internal int State;
		/// <summary>
		/// Created anew in state 0, so the check in state 1 sees only the primary load's result.
		/// </summary>
		private AssetCallbackHolder holder;
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentYield;
			}
		}
		[DebuggerHidden]
		public void Dispose()
		{
			this.IsDisposed = true;
			this.State = -1;
		}
		[DebuggerHidden]
		public LoadStateIterator()
		{
		}
		[DebuggerHidden]
		public void Reset()
		{
			// The sequence cannot be rewound; loading again needs a new iterator.
			throw new NotSupportedException();
		}
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentYield;
			}
		}
		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// State is cleared before the step runs. If the step throws, for instance while
			// parsing SourceKey, later calls return false instead of repeating it.
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.holder = new AssetCallbackHolder();
				this.holder.OnLoaded = this.OnLoaded;
				this.AssetId = 0UL;
				// Takes the digits after the last underscore: "ca_name_0100203" gives "0100203",
				// parsed as 100203. With no underscore, LastIndexOf returns -1, so the whole key
				// is parsed. A non-numeric or out-of-range suffix makes uint.Parse throw, and a
				// null SourceKey throws before that.
				this.ParsedId = uint.Parse(this.SourceKey.Substring(this.SourceKey.LastIndexOf("_") + 1));
				this.AssetId = AssetHandle.PackKey(26u, 7u, this.ParsedId, 6u, 3u);
				this.ResourcePath = "card_frame_name/" + this.SourceKey;
				// Cleared so that state 1 sees null unless the relay delivers a sprite.
				this.holder.LoadedSprite = null;
				// Yielding the started coroutine makes the caller resume this iterator only after
				// LoadSprite finishes. RelayAssetSprite12 records the result in the holder for
				// state 1.
				this.CurrentYield = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.ResourcePath, this.AssetId, new Action<ulong, AssetHandle, Sprite>(this.holder.RelayAssetSprite12)));
				// If Dispose ran during the step, State stays -1 and the next call ends the
				// iterator.
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				// Null means the primary load delivered no sprite or never called back. A sprite
				// found here ends the sequence without a fallback.
				if (this.holder.LoadedSprite == null)
				{
					this.ResourcePath = "card_frame_name/ca_name_0100101";
					// The fallback is keyed with the default frame's own number, so the default
					// sprite is loaded and reported under its own key.
					this.AssetId = AssetHandle.PackKey(26u, 7u, 100101u, 6u, 3u);
					// The caller's callback is passed directly rather than through a relay. Its
					// result therefore does not update holder.LoadedSprite and is not filtered for
					// null here, and state 2 ends the sequence whatever it delivers.
					this.CurrentYield = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.ResourcePath, this.AssetId, this.holder.OnLoaded));
					if (!this.IsDisposed)
					{
						this.State = 2;
					}
					return true;
				}
				break;
			case 2u:
				break;
			default:
				return false;
			}
			// Reached after a successful primary load or after the fallback; both end the
			// enumeration.
			this.State = -1;
			return false;
		}

		private sealed partial class AssetCallbackHolder
		{
			/// <summary>
			/// Copied from the iterator in state 0; the fallback load also calls it directly.
			/// </summary>
			internal Action<ulong, AssetHandle, Sprite> OnLoaded;

			internal Sprite LoadedSprite;
			/// <summary>
			/// Uses the same rule as the banner holder's relays: only a non-null sprite reaches
			/// OnLoaded, but LoadedSprite is overwritten on every call, so a failed load leaves it
			/// null. The iterator above passes RelayAssetSprite12.
			/// </summary>
			internal void RelayAssetSprite01(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite02(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite03(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite04(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite05(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite06(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite07(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite08(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite09(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite10(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite11(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite12(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite13(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite14(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			internal void RelayAssetSprite15(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
		}
	}
}
