/*
 * Loads a card's name-frame sprite through a coroutine-style state machine. The first step builds
 * the asset path and packed key from the card number and starts a load on the shared coroutine
 * runner. A callback holder records the loaded sprite and forwards only non-null sprites to the
 * caller's callback. On the next step, if no sprite was recorded, a fallback frame is loaded
 * instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class LoadStateIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class AssetCallbackHolder
		{
			/// <summary>
			/// Records the result even when it is null, so a later step can test whether the load
			/// succeeded.
			/// </summary>
			internal void InvokeIfLoaded(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}
	}

	private sealed class CardFrameIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong loadKey;

		internal uint cardId;

		internal string assetPath;

		internal Action<ulong, AssetHandle, Sprite> onLoaded;

		internal object current;

		internal bool disposed;

		internal int state;

		private FrameLoadCallbacks captures;

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		public bool MoveNext()
		{
			// State is cleared before the switch, so a throw inside a step leaves -1 and later
			// calls return false.
			int step = state;
			state = -1;
			switch (step)
			{
			case 0:
				captures = new FrameLoadCallbacks();
				captures.owner = this;
				captures.onLoaded = onLoaded;
				loadKey = 0uL;
				loadKey = AssetHandle.PackKey(27u, 8u, cardId, 6u, 3u);
				// The "000000000" format pads the number to nine digits, so card 1012001 gives
				// ca_name_s_001012001.
				assetPath = "card_frame_name/s_card/ca_name_s_" + cardId.ToString("000000000");
				captures.loadedSprite = null;
				// The callback stores the result in captures, which step 1 reads. Yielding the
				// started coroutine makes the caller wait for the load.
				current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(assetPath, loadKey, captures.RelaySpriteLoaded08));
				// After Dispose the state stays -1, so the next call ends the iteration.
				if (!disposed)
				{
					state = 1;
				}
				return true;
			case 1:
				// A null result means the card-specific image is missing; the fallback frame is
				// then loaded under the key of its own card number.
				if (captures.loadedSprite == null)
				{
					assetPath = "card_frame_name/s_card/ca_name_s_001012001";
					loadKey = AssetHandle.PackKey(27u, 8u, 1012001u, 6u, 3u);
					// The caller's callback is passed directly here, so this result is neither
					// recorded nor filtered for null.
					current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(assetPath, loadKey, captures.onLoaded));
					if (!disposed)
					{
						state = 2;
					}
					return true;
				}
				break;
			// Resuming after the fallback load only ends the iteration.
			case 2:
				break;
			default:
				return false;
			}
			state = -1;
			return false;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return current;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			disposed = true;
			state = -1;
		}

		[DebuggerHidden]
		public CardFrameIterator()
		{
		}

		private sealed class FrameLoadCallbacks
		{
			internal Action<ulong, AssetHandle, Sprite> onLoaded;

			internal Sprite loadedSprite;

			internal CardFrameIterator owner;

			/// <summary>
			/// Behaves like InvokeIfLoaded: it forwards only non-null sprites and always records
			/// the result for MoveNext.
			/// </summary>
			internal void RelaySpriteLoaded08(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					onLoaded(key, handle, sprite);
				}
				loadedSprite = sprite;
			}
		}
	}

	private sealed partial class CardNameIterator
	{
		internal ulong AssetHash;

		internal uint Index;

		internal string AssetPath;

		internal Action<ulong, AssetHandle, Sprite> OnLoaded;

		internal object Current;

		internal bool Disposed;

		internal int State;

		/// <summary>
		/// NameCaptureState declares no members in this part of the class.
		/// </summary>
		private NameCaptureState callbackHolder;

		private sealed class NameCaptureState
		{
		}
	}
}
