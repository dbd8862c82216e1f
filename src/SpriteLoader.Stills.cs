/*
 * Loads a still sprite through a hand-written coroutine state machine. The enumerator takes a
 * numeric suffix from the requested path, packs a key from it, starts SpriteLoader.LoadSprite on
 * the shared CoroutineRunner and yields that coroutine. A callback holder passes any non-null
 * sprite to the caller and records what arrived. If nothing was recorded when the enumerator
 * resumes, it loads a fixed fallback still.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Diagnostics;
using System.Collections;
using Debug = UnityEngine.Debug;

public static partial class SpriteLoader {
	private sealed partial class AssetLoadEnumerator5 : IEnumerator, IDisposable, IEnumerator<object> {
		internal ulong KeyHash;

		internal uint SuffixNumber;

		internal string SpritePath;

		internal Action<ulong, AssetHandle, Sprite> OnLoaded;

		internal object CurrentValue;

		internal bool StopRequested;

		internal int State;

		private AssetLoadCallbacks PGMMIIAKAHF;

		[DebuggerHidden]
		public void Dispose() {
			// Once this is set, the yields in MoveNext leave State at -1, so the next MoveNext
			// returns false instead of resuming.
			StopRequested = true;
			State = -1;
		}

		[DebuggerHidden]
		public void Reset() {
			throw new NotSupportedException();
		}

		object IEnumerator<object>.Current => CurrentValue;

		object IEnumerator.Current => CurrentValue;

		private sealed class AssetLoadCallbacks {
			internal AssetLoadEnumerator5 Owner;

			internal Action<ulong, AssetHandle, Sprite> OnLoaded;

			internal Sprite LoadedSprite;

			/// <summary>
			/// The caller hears only about non-null sprites, but a null result is still stored so
			/// MoveNext can spot the failure and try the fallback.
			/// </summary>
			internal void ForwardSettlementSprite(ulong key, AssetHandle handle, Sprite sprite) {
				if ((UnityEngine.Object)sprite != (UnityEngine.Object)null) {
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}

		public bool MoveNext() {
			uint num = (uint)State;
			State = -1;
			switch (num) {
			case 0: {
				PGMMIIAKAHF = new AssetLoadCallbacks();
				PGMMIIAKAHF.Owner = this;
				PGMMIIAKAHF.OnLoaded = OnLoaded;
				KeyHash = 0uL;
				// Text after the last underscore must parse as an unsigned integer or uint.Parse
				// throws; for "abc_12" the suffix is 12. The "still/" prefix is added only after
				// this.
				SuffixNumber = uint.Parse(SpritePath.Substring(SpritePath.LastIndexOf("_") + 1));
				KeyHash = AssetHandle.PackKey(33u, 15u, SuffixNumber, 6u, 3u);
				SpritePath = "still/" + SpritePath;
				PGMMIIAKAHF.LoadedSprite = null;
				CurrentValue = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(SpritePath, KeyHash, PGMMIIAKAHF.ForwardSettlementSprite));
				if (!StopRequested) {
					State = 1;
				}
				return true;
			}
			case 1:
				break;
			case 2:
				State = -1;
				return false;
			default:
				return false;
			}
			// This runs when the enumerator resumes after the first load. The fallback passes
			// OnLoaded directly, without the non-null filter.
			if ((UnityEngine.Object)PGMMIIAKAHF.LoadedSprite == (UnityEngine.Object)null) {
				SpritePath = "still/st_k_010101";
				SuffixNumber = uint.Parse(SpritePath.Substring(SpritePath.LastIndexOf("_") + 1));
				KeyHash = AssetHandle.PackKey(33u, 15u, SuffixNumber, 6u, 3u);
				CurrentValue = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(SpritePath, KeyHash, PGMMIIAKAHF.OnLoaded));
				if (!StopRequested) {
					State = 2;
				}
				return true;
			}
			State = -1;
			return false;
		}
	}

	private sealed partial class CallbackCoroutine : IEnumerator, IDisposable, IEnumerator<object> {
		internal ulong KeyHash;

		internal uint SuffixNumber;

		internal string SpritePath;

		internal string BasePath;

		internal Action<ulong, AssetHandle, Sprite> OnLoaded;

		internal object CurrentValue;

		internal bool StopRequested;

		internal int State;

		private CallbackCapture PrefetchStateRef;

		[DebuggerHidden]
		public void Dispose() {
			StopRequested = true;
			State = -1;
		}
	}
}
