/*
 * Two coroutine state machines load background sprites by starting LoadSprite on CoroutineRunner
 * and yielding that coroutine as Current. One builds a zero-padded path and a packed key from a
 * revision number. The other turns an underscore-separated name into a decimal key, loads it, and
 * falls back to a fixed default background if no sprite arrived. After Dispose, the next MoveNext
 * returns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadIterator4 : IEnumerator, IDisposable, IEnumerator<object>
	{
		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		public bool MoveNext()
		{
			// Reading State and then setting it to -1 means any path that sets no new state ends
			// the iteration on the next call.
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				AssetId = 0uL;
				AssetId = AssetHandle.PackKey(32u, 13u, Revision, 6u, 3u);
				// The format pads the revision to seven digits, so revision 42 gives
				// bg/bg_0000042.
				AssetPath = "bg/bg_" + Revision.ToString("0000000");
				CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId, Callback));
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

	private sealed partial class ImageLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed class LoadCallbackHolder
		{
			public Action<ulong, AssetHandle, Sprite> onLoaded;

			public Sprite loadedSprite;

			public ImageLoadIterator owner;

			/// <summary>
			/// The callback is forwarded only for a non-null sprite, but loadedSprite is recorded
			/// either way so MoveNext can detect a miss.
			/// </summary>
			internal void OnSpriteLoaded33(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					onLoaded(requestId, handle, sprite);
				}
				loadedSprite = sprite;
			}
		}

		internal ulong AssetId;

		internal string AssetPath;

		internal string[] PathSegments;

		internal uint Key;

		internal Action<ulong, AssetHandle, Sprite> Callback;

		internal object CurrentValue;

		internal bool IsDisposed;

		internal int State;

		private LoadCallbackHolder Callback2;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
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

		public bool MoveNext()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				Callback2 = new LoadCallbackHolder();
				Callback2.owner = this;
				Callback2.onLoaded = Callback;
				AssetId = 0uL;
				PathSegments = AssetPath.Split(new char[1] { '_' });
				Key = 0u;
				// Segment i is weighted by 10^i, so "12_3" gives 12*1 + 3*10 = 42. A non-numeric
				// segment counts as 0 because TryParse leaves result at 0.
				for (int num2 = PathSegments.Length - 1; num2 >= 0; num2--)
				{
					uint result = 0u;
					uint.TryParse(PathSegments[num2], out result);
					Key += result * (uint)Mathf.Pow(10f, num2);
				}
				AssetId = AssetHandle.PackKey(32u, 14u, Key, 6u, 3u);
				AssetPath = "bg/" + AssetPath;
				Callback2.loadedSprite = null;
				CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId, Callback2.OnSpriteLoaded33));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				break;
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
			// The holder passes a found background on; only a missing one falls back to the
			// default background below.
			if (Callback2.loadedSprite == null)
			{
				AssetPath = "bg/adv_bg26_02";
				// This takes the digits after the last underscore, "02", giving key 2.
				Key = uint.Parse(AssetPath.Substring(AssetPath.LastIndexOf("_") + 1));
				AssetId = AssetHandle.PackKey(33u, 15u, Key, 6u, 3u);
				// The fallback hands over the caller's callback directly, so state 2 only ends the
				// iteration and never checks whether this load found a sprite.
				CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId, Callback2.onLoaded));
				if (!IsDisposed)
				{
					State = 2;
				}
				return true;
			}
			State = -1;
			return false;
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}
	}
}
