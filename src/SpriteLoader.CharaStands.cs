public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadEnumerator2
	{
		private sealed partial class LoadContext
		{
			/// <summary>
			/// Hands the sprite and its handle to Callback only when the sprite is non-null.
			/// Unity's overloaded null test also filters out a destroyed sprite, so Callback never
			/// receives one.
			/// </summary>
			internal void ForwardSpriteToCallback(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				// This runs whether or not Callback fired, so a failed load (null sprite) replaces
				// any earlier LoadedSprite with null rather than leaving the old result in place.
				LoadedSprite = sprite;
			}

			internal void RelayLoadedSprite(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void NotifySpriteReady(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			/// <summary>
			/// Calls Callback every time, with null in place of the handle and a sprite that may be
			/// null, and never updates LoadedSprite. The other methods below that pass null for the
			/// handle work the same way.
			/// </summary>
			internal void InvokeCallbackWithoutKey(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				Callback(key, null, sprite);
			}

			internal void DispatchSpriteLoaded(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void InvokeOnSpriteReady(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void PublishSprite(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void RaiseSpriteNoKey(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				Callback(key, null, sprite);
			}

			internal void FireSpriteCallbackNullKey(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				Callback(key, null, sprite);
			}

			internal void SendSpriteWithoutKey(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				Callback(key, null, sprite);
			}

			internal void NotifyNullKeySprite(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				Callback(key, null, sprite);
			}

			internal void EmitLoadedSprite(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void CallbackForSprite(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ReportSpriteLoaded(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void SignalSpriteAvailable(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteNullKey(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				Callback(key, null, sprite);
			}

			internal void HandleSpriteLoaded(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ProcessLoadedSprite(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ResolveSpriteCallback(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void CompleteSpriteLoad(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void SetSpriteResult(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}
	}

	/// <summary>
	/// One-step iterator: the first MoveNext builds a key and an asset path from SourceId, starts
	/// LoadSprite through CoroutineRunner and exposes the result as Current. The next MoveNext ends
	/// the iteration.
	/// </summary>
	private sealed class AssetLoadEnumerator2 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		internal ulong KeyHash;

		internal uint SourceId;

		internal string AssetPath;

		/// <summary>
		/// Passed unchanged to LoadSprite; this class never invokes it itself.
		/// </summary>
		internal System.Action<ulong, AssetHandle, UnityEngine.Sprite> SpriteCallback;

		/// <summary>
		/// Holds whatever StartCoroutine returned, and both Current properties return it. It is
		/// null until the first MoveNext.
		/// </summary>
		internal object CoroutineHandle;

		/// <summary>
		/// Set by Dispose and checked after the load starts, so a disposed iterator does not move
		/// on to state 1.
		/// </summary>
		internal bool StopRequested;

		/// <summary>
		/// 0 means not started, 1 means the load has started and been yielded, and -1 means
		/// finished or disposed.
		/// </summary>
		internal int StepState;

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		object System.Collections.IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		public bool MoveNext()
		{
			uint step = (uint)StepState;
			// The iterator is marked finished before the step runs, so if the step throws, the
			// iterator stays ended instead of repeating step 0.
			StepState = -1;
			switch (step)
			{
			case 0:
				KeyHash = 0uL;
				KeyHash = AssetHandle.PackKey(13u, 0u, SourceId, 6u, 3u);
				// The "0000" format pads to at least four digits: SourceId 7 gives
				// chara_stand/chara_al_0007, while 12345 stays as 12345.
				AssetPath = "chara_stand/chara_al_" + SourceId.ToString("0000");
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, KeyHash, SpriteCallback));
				// If StopRequested is already true, StepState stays -1. This step still yields
				// once, but the next MoveNext returns false.
				if (!StopRequested)
				{
					StepState = 1;
				}
				return true;
			case 1:
				StepState = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			// An instance cannot be rewound; loading again needs a fresh iterator.
			throw new System.NotSupportedException();
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			// The coroutine already held in CoroutineHandle is left running; this only stops the
			// iterator from advancing.
			StopRequested = true;
			StepState = -1;
		}
	}

	private sealed partial class SpriteLoadIterator2 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		internal ulong KeyHash;

		internal uint SourceId;

		internal string resourcePath;

		internal System.Action<ulong, AssetHandle, UnityEngine.Sprite> onLoaded;

		internal object CoroutineHandle;

		internal bool StopRequested;

		internal int state;

		/// <summary>
		/// This field is private, so only code inside SpriteLoadIterator2's own partial
		/// declarations can read or set it.
		/// </summary>
		private SpriteLoadContext Owner;
	}
}
