/*
 * Two enumerators each turn a numeric id into a packed asset key and a zero-padded asset path.
 * Each starts LoadSprite through CoroutineRunner with the caller's callback, then yields the
 * returned handle once before finishing. Disposing either enumerator ends it. Reset is not
 * supported, so a rerun needs a new instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class EnemySpriteBatch : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// The non-generic Current just forwards to Current.
		/// </summary>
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
			IsCancelled = true;
			State = -1;
		}

		[DebuggerHidden]
		public EnemySpriteBatch()
		{
		}
	}

	private sealed class RaidSpriteLoader : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong assetKey;

		internal uint slotId;

		internal string assetName;

		internal Action<ulong, AssetHandle, Sprite> onSpriteLoaded;

		internal object coroutineHandle;

		internal bool disposed;

		internal int state;

		/// <summary>
		/// State 0 starts the load and yields once. State 1 finishes, and any other state returns
		/// false at once.
		/// </summary>
		public bool MoveNext()
		{
			int step = state;
			// State drops to -1 before any work, so a throw or a Dispose mid-step leaves the
			// enumerator finished.
			state = -1;
			switch (step)
			{
			case 0:
				assetKey = 0uL;
				assetKey = AssetHandle.PackKey(15u, 1u, slotId, 6u, 3u);
				// For example, slotId 42 gives "raid/raid_00042".
				assetName = "raid/raid_" + slotId.ToString("00000");
				coroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(assetName, assetKey, onSpriteLoaded));
				// After a Dispose during this step, state stays -1, so the next MoveNext returns
				// false.
				if (!disposed)
				{
					state = 1;
				}
				return true;
			case 1:
				state = -1;
				break;
			}
			return false;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				// Current is the handle from the coroutine started in state 0, and null before
				// that step.
				return coroutineHandle;
			}
		}

		[DebuggerHidden]
		public void Reset()
		{
			// Reset always throws, so a rerun needs a new instance.
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public void Dispose()
		{
			disposed = true;
			state = -1;
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return coroutineHandle;
			}
		}

		[DebuggerHidden]
		public RaidSpriteLoader()
		{
		}
	}

	private sealed partial class ResourceSpriteLoader : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong assetKey;

		internal uint entryIndex;

		internal string assetName;

		internal Action<ulong, AssetHandle, Sprite> onSpriteLoaded;

		internal object coroutineHandle;

		internal bool disposed;

		internal int state;

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public ResourceSpriteLoader()
		{
		}

		[DebuggerHidden]
		public void Dispose()
		{
			disposed = true;
			state = -1;
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return coroutineHandle;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return coroutineHandle;
			}
		}

		public bool MoveNext()
		{
			int step = state;
			state = -1;
			switch (step)
			{
			case 0:
				assetKey = 0uL;
				// This key differs from the raid one only in its first argument, 11 rather than
				// 15.
				assetKey = AssetHandle.PackKey(11u, 1u, entryIndex, 6u, 3u);
				// For example, entryIndex 7 gives "raid_thum/raid_00007".
				assetName = "raid_thum/raid_" + entryIndex.ToString("00000");
				coroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(assetName, assetKey, onSpriteLoaded));
				if (!disposed)
				{
					state = 1;
				}
				return true;
			case 1:
				state = -1;
				break;
			}
			return false;
		}
	}
}
