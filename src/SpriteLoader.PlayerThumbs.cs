/*
 * Loads a battle thumbnail sprite for a card id as a hand-written coroutine state machine, falling
 * back to id 1 when that asset is absent. In downloaded mode the fallback is chosen up front by a
 * file-existence check. Otherwise the first load is started, the iterator yields once, and a null
 * recorded result triggers a second load for id 1. A context object relays each sprite to the
 * caller's callback and records it for that check.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class SpriteLoader {

	private sealed partial class SpriteLoadIterator2 : IEnumerator, IDisposable, IEnumerator<object> {

		public bool MoveNext() {
			int currentState = this.state;
			this.state = -1;
			switch (currentState) {
			case 0:
				this.Owner = new SpriteLoadIterator2.SpriteLoadContext();
				this.Owner.owner = this;
				this.Owner.SpriteCallback = this.onLoaded;
				this.KeyHash = AssetHandle.PackKey(10u, 0u, this.SourceId, 6u, 3u);
				// The id is zero-padded to nine digits, so id 42 gives ca_btl_thum_000000042.
				this.resourcePath = "card_btl_thum/ca_btl_thum_" + this.SourceId.ToString("000000000");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded) {
					string bundleName = this.resourcePath;
					string value = string.Empty;
					SpriteLoader.ResolvePath(this.resourcePath, ref bundleName, ref value);
					if (!ResourceManager.IsFileExists(bundleName, this.KeyHash, value)) {
						this.SourceId = 1u;
						this.KeyHash = AssetHandle.PackKey(10u, 0u, this.SourceId, 6u, 3u);
						this.resourcePath = "card_btl_thum/ca_btl_thum_" + this.SourceId.ToString("000000000");
					}
				}
				this.Owner.LoadedSprite = null;
				this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, new Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Owner.RelaySprite05)));
				// State advances only while Dispose has not been called; otherwise it stays -1 and
				// the next MoveNext returns false.
				if (!this.StopRequested) {
					this.state = 1;
				}
				return true;
			case 1:
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && this.Owner.LoadedSprite == null) {
					this.SourceId = 1u;
					this.KeyHash = AssetHandle.PackKey(10u, 0u, this.SourceId, 6u, 3u);
					this.resourcePath = "card_btl_thum/ca_btl_thum_" + this.SourceId.ToString("000000000");
					// The retry passes the caller's callback directly, so LoadedSprite is not
					// updated by this load.
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.resourcePath, this.KeyHash, this.Owner.SpriteCallback));
					if (!this.StopRequested) {
						this.state = 2;
					}
					return true;
				}
				break;
			}
			return false;
		}

		[DebuggerHidden]
		public void Dispose() {
			this.StopRequested = true;
			this.state = -1;
		}

		[DebuggerHidden]
		public void Reset() {
			throw new NotSupportedException();
		}

		private sealed partial class SpriteLoadContext {
			internal Action<ulong, AssetHandle, UnityEngine.Sprite> SpriteCallback;

			internal UnityEngine.Sprite LoadedSprite;

			internal SpriteLoadIterator2 owner;

			/// <summary>
			/// Forwards only non-null sprites but always records the result, so a null left in
			/// LoadedSprite marks the first load as failed for state 1.
			/// </summary>
			internal void RelaySprite05(ulong id, AssetHandle handle, UnityEngine.Sprite sprite) {
				if (sprite != null) {
					this.SpriteCallback(id, handle, sprite);
				}
				this.LoadedSprite = sprite;
			}
		}
	}
}
