/*
 * Loads a card thumbnail sprite as a hand-written coroutine that falls back to card index 1 when
 * the requested thumbnail is unavailable. Step 0 builds the key and path and checks that the file
 * exists when loadType is Downloaded. It then starts LoadSprite with a holder that records the
 * result. Step 1 retries with index 1 only for other load types and only when nothing was
 * recorded.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class SpriteLoader {
	private sealed partial class SpriteLoadEnumerator : IEnumerator, IDisposable, IEnumerator<object> {
		private sealed partial class SpriteCallbackHolder {
			internal Action<ulong, AssetHandle, Sprite> OnLoaded;
			internal Sprite LoadedSprite;
			internal SpriteLoadEnumerator Owner;
			/// <summary>
			/// Records the sprite even when it is null, so step 1 can detect a failed load; only
			/// non-null sprites are forwarded to OnLoaded.
			/// </summary>
			internal void OnCardThumbLoaded(ulong key, AssetHandle handle, Sprite sprite) {
				if (sprite != null) {
					this.OnLoaded(key, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
			public SpriteCallbackHolder() {
			}
		}
		public bool MoveNext() {
			int current = (int)State;
			// Setting -1 first ends the enumeration on any path that sets no new state; if
			// IsSuspended is true, the next call falls to default and returns false.
			this.State = -1;
			switch (current) {
			case 0:
				this.callbackHolder = new SpriteLoader.SpriteLoadEnumerator.SpriteCallbackHolder();
				this.callbackHolder.Owner = this;
				this.callbackHolder.OnLoaded = this.OnLoaded;
				this.AssetId = 0uL;
				this.AssetId = AssetHandle.PackKey(21u, 0u, this.CardIndex, 6u, 3u);
				// The index is padded to nine digits, so index 42 gives
				// "card_thum/ca_thum_000000042".
				this.AssetPath = "card_thum/ca_thum_" + this.CardIndex.ToString("000000000");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded) {
					string file = this.AssetPath;
					string empty = string.Empty;
					SpriteLoader.ResolvePath(this.AssetPath, ref file, ref empty);
					// A missing file is swapped for index 1 before any load starts.
					if (!ResourceManager.IsFileExists(file, this.AssetId, empty)) {
						this.CardIndex = 1u;
						this.AssetId = AssetHandle.PackKey(21u, 0u, this.CardIndex, 6u, 3u);
						this.AssetPath = "card_thum/ca_thum_" + this.CardIndex.ToString("000000000");
					}
				}
				// Cleared so that step 1 sees only this load's result.
				this.callbackHolder.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetId, new Action<ulong, AssetHandle, Sprite>(this.callbackHolder.OnCardThumbLoaded)));
				if (!this.IsSuspended) {
					this.State = 1;
				}
				return true;
			case 1:
				// Downloaded loads already fell back in step 0, so only other load types retry
				// here.
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && this.callbackHolder.LoadedSprite == null) {
					this.CardIndex = 1u;
					this.AssetId = AssetHandle.PackKey(21u, 0u, this.CardIndex, 6u, 3u);
					this.AssetPath = "card_thum/ca_thum_" + this.CardIndex.ToString("000000000");
					// The retry passes OnLoaded directly, so LoadedSprite is not updated, and
					// state 2 then returns false.
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetId, this.callbackHolder.OnLoaded));
					if (!this.IsSuspended) {
						this.State = 2;
					}
					return true;
				}
				return false;
			default:
				return false;
			}
		}
		[DebuggerHidden]
		public void Reset() {
			throw new NotSupportedException();
		}
	}
}
