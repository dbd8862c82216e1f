/*
 * Loads an item thumbnail sprite for a slot as a hand-written coroutine state machine, falling
 * back to slot 999999 if the handler holds no sprite afterwards. MoveNext starts LoadSprite on the
 * shared coroutine runner and yields its handle, then checks the handler on the next call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
	private sealed partial class AssetLoadEnumerator4
	{
		[DebuggerHidden]
		public AssetLoadEnumerator4()
		{
		}
	}

	private sealed partial class SpriteBatchIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong AssetId;

		internal uint Slot;

		internal string AssetPath;

		internal Action<ulong, AssetHandle, Sprite> OnLoaded;

		internal object CoroutineHandle;

		internal bool Disposed;

		internal int State;

		private SpriteLoader.SpriteBatchIterator.SpriteCallbackHandler ClosureContext;

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CoroutineHandle;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CoroutineHandle;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			this.Disposed = true;
			// With State at -1, the next MoveNext falls through and returns false.
			this.State = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		public bool MoveNext()
		{
			// State is cleared before dispatch, so any state without a case ends the iteration.
			uint num = (uint)this.State;
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.ClosureContext = new SpriteLoader.SpriteBatchIterator.SpriteCallbackHandler();
				this.ClosureContext.Owner = this;
				this.ClosureContext.Callback = this.OnLoaded;
				this.AssetId = 0uL;
				this.AssetId = AssetHandle.PackKey(30u, 11u, this.Slot, 6u, 3u);
				// The slot is zero-padded to six digits, e.g. slot 42 gives
				// "item/item_thum_000042".
				this.AssetPath = "item/item_thum_" + this.Slot.ToString("000000");
				this.ClosureContext.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetId, new Action<ulong, AssetHandle, Sprite>(this.ClosureContext.OnSpriteLoaded2)));
				// After Dispose the state stays -1, so the following MoveNext ends the iteration.
				if (!this.Disposed)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				if (this.ClosureContext.LoadedSprite == null)
				{
					this.Slot = 999999u;
					this.AssetId = AssetHandle.PackKey(30u, 11u, this.Slot, 6u, 3u);
					this.AssetPath = "item/item_thum_" + this.Slot.ToString("000000");
					// The fallback passes the caller's callback straight through, so its result is
					// not checked, and state 2 ends on the next call.
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetId, this.ClosureContext.Callback));
					if (!this.Disposed)
					{
						this.State = 2;
					}
					return true;
				}
				break;
			}
			this.State = -1;
			return false;
		}

		[DebuggerHidden]
		public SpriteBatchIterator()
		{
		}
	}
}
