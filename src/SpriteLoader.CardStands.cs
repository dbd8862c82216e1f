/*
 * Loads a card-stand sprite for ResourceId and falls back to resource 1 when the requested one is
 * unavailable. In downloaded mode, the fallback is chosen before loading by checking whether the
 * file exists. Otherwise the requested sprite is loaded first, and the load is retried with id 1
 * if no sprite came back. Each step starts a coroutine through CoroutineRunner and exposes it as
 * Current; State tracks progress, with -1 meaning finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class AssetLoadEnumerator3 : IEnumerator, IDisposable, IEnumerator<object>
	{
		public bool MoveNext()
		{
			uint num = (uint)State;
			// State is set to -1 before dispatch, so an exception or an unmatched state leaves the
			// enumerator finished.
			State = -1;
			switch (num)
			{
			case 0u:
				CallbackHolder = new CallbackCapture();
				CallbackHolder.Owner = this;
				CallbackHolder.OnLoaded = OnLoaded;
				AssetHash = 0uL;
				AssetHash = AssetHandle.PackKey(25u, 6u, ResourceId, 6u, 3u);
				// The id is zero-padded to nine digits; for example, ResourceId 42 gives
				// card_stand/ca_stand_000000042.
				AssetPath = "card_stand/ca_stand_" + ResourceId.ToString("000000000");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string text = AssetPath;
					string empty = string.Empty;
					// ResolvePath may rewrite both values, and the existence check uses the
					// rewritten ones.
					ResolvePath(AssetPath, ref text, ref empty);
					if (!ResourceManager.IsFileExists(text, AssetHash, empty))
					{
						// The key and path are rebuilt together so that they keep naming the same
						// resource.
						ResourceId = 1u;
						AssetHash = AssetHandle.PackKey(25u, 6u, ResourceId, 6u, 3u);
						AssetPath = "card_stand/ca_stand_" + ResourceId.ToString("000000000");
					}
				}
				CallbackHolder.LoadedSprite = null;
				// The relay records the result even when it is null, which lets step 1 detect a
				// failed load; OnLoaded is called only for a non-null sprite.
				CurrentYield = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHash, CallbackHolder.RelaySprite17));
				// After Dispose, State stays at -1, so the next MoveNext returns false.
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				// Only non-downloaded mode retries here, because downloaded mode has already
				// chosen its fallback before loading.
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && CallbackHolder.LoadedSprite == null)
				{
					ResourceId = 1u;
					AssetHash = AssetHandle.PackKey(25u, 6u, ResourceId, 6u, 3u);
					AssetPath = "card_stand/ca_stand_" + ResourceId.ToString("000000000");
					// The retry passes OnLoaded directly, bypassing the relay, so LoadedSprite is
					// not updated by this load.
					CurrentYield = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHash, CallbackHolder.OnLoaded));
					if (!IsDisposed)
					{
						State = 2;
					}
					return true;
				}
				State = -1;
				return false;
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				// The caller waits on the coroutine that was started most recently.
				return CurrentYield;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentYield;
			}
		}

		private sealed class CallbackCapture
		{
			internal Action<ulong, AssetHandle, Sprite> OnLoaded;

			internal Sprite LoadedSprite;

			internal AssetLoadEnumerator3 Owner;

			internal void RelaySprite17(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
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
	}
}
