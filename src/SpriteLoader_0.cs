/*
 * Loads effect assets through small hand-written coroutine iterators nested in SpriteLoader. On
 * its first MoveNext, each loader packs a lookup key with AssetHandle.PackKey and builds a
 * resource path. It then starts SpriteLoader.LoadAsset on CoroutineRunner and yields the returned
 * Coroutine, so a Unity coroutine driving it waits for the load before the second MoveNext ends
 * it. The shared state is State: 0 before the first step, 1 after yielding, and -1 once finished
 * or disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class AssetLoadStateMachineB : IEnumerator<object>, IEnumerator, IDisposable
	{
		internal ulong AssetHash;

		internal uint Number;

		internal string AssetPath;

		internal Action<ulong, UnityEngine.Object> Callback;

		internal object Current;

		internal bool IsDisposed;

		internal int State;

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return Current;
			}
		}

		object IEnumerator<object>.Current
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
			// With State at -1, any later MoveNext takes no case and returns false.
			State = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			// Each iterator runs once, so restarting is not supported.
			throw new NotSupportedException();
		}

		public bool MoveNext()
		{
			// State is cleared before running a step so a step never runs twice, even if it
			// throws.
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				AssetHash = 0uL;
				AssetHash = AssetHandle.PackKey(38u, 24u, Number, 3u, 2u);
				// Number is padded to three digits, so 7 becomes "007"; values above 999 keep all
				// their digits.
				AssetPath = "battle_effect/ef_battle_cardskill_op_" + Number.ToString("000");
				// LoadAsset passes the key and the loaded object to Callback; yielding the
				// Coroutine makes the caller's coroutine wait until that happens.
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadAsset(AssetPath, AssetHash, Callback));
				// If Dispose ran during this step, State stays -1 so the next MoveNext returns
				// false.
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				State = -1;
				break;
			}
			return false;
		}
	}

	private sealed class FrameWaitRoutine : IEnumerator<object>, IEnumerator, IDisposable
	{
		internal uint FrameIndex;

		internal object LoadedObject;

		internal bool IsDisposed;

		internal int State;

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return LoadedObject;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return LoadedObject;
			}
		}

		[DebuggerHidden]
		public FrameWaitRoutine()
		{
		}

		public bool MoveNext()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				FrameIndex = 0u;
				AssetHandle.PackKey(39u, 22u, FrameIndex, 3u, 2u);
				// Yielding null once makes a Unity coroutine resume on the next frame, after which
				// this iterator ends.
				LoadedObject = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				State = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	private sealed class PathLoadRoutine : IEnumerator<object>, IEnumerator, IDisposable
	{
		internal ulong AssetHash;

		internal uint ResourceId;

		internal string PathSuffix;

		internal Action<ulong, UnityEngine.Object> OnLoaded;

		internal object LoadedObject;

		internal bool IsDisposed;

		internal int State;

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return LoadedObject;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return LoadedObject;
			}
		}

		[DebuggerHidden]
		public PathLoadRoutine()
		{
		}

		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		public bool MoveNext()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				AssetHash = 0uL;
				AssetHash = AssetHandle.PackKey(38u, 28u, ResourceId, 3u, 2u);
				// The creator must set PathSuffix before the first MoveNext; it is replaced here
				// with the prefixed path.
				PathSuffix = "adv_effect/" + PathSuffix;
				LoadedObject = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadAsset(PathSuffix, AssetHash, OnLoaded));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				State = -1;
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	private sealed partial class AssetLoadEnumerator3 : IEnumerator<object>, IEnumerator, IDisposable
	{
		internal ulong AssetHash;

		internal uint ResourceId;

		internal string AssetPath;

		internal Action<ulong, AssetHandle, Sprite> OnLoaded;

		internal object CurrentYield;

		internal bool IsDisposed;

		internal int State;

		private CallbackCapture CallbackHolder;

		[DebuggerHidden]
		public AssetLoadEnumerator3()
		{
		}
	}
}
