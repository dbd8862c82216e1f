public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadIterator6 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Disposing sets State to -1, so any later MoveNext hits the default case and returns
		/// false.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			this.SkipWait = true;
			this.State = -1;
		}

		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// State is reset before dispatch, so a state only lasts when a branch sets it again.
			this.State = -1;
			switch (num)
			{
			case 0u:
			{
				this.CallbackState = new SpriteLoader.SpriteLoadIterator6.SpriteCallbackRelay();
				this.CallbackState.Parent = this;
				this.CallbackState.OnLoaded = this.OnLoaded;
				this.CallbackState.RequestId = this.AssetHash;
				this.ResolvedPath = this.SourcePath;
				this.ResolvedSuffix = string.Empty;
				SpriteLoader.ResolvePath(this.SourcePath, ref this.ResolvedPath, ref this.ResolvedSuffix);
				this.CallbackState.Resource = null;
				// If the file exists, the load coroutine starts and the iterator yields once. With
				// SkipWait set, State stays -1, so the next MoveNext ends it just as case 1 does.
				if (ResourceManager.IsFileExists(this.ResolvedPath, this.CallbackState.RequestId, this.ResolvedSuffix))
				{
					this.CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(ResourceManager.LoadFormWWW(this.ResolvedPath, this.CallbackState.RequestId, this.ResolvedSuffix, new System.Action<AssetHandle>(this.CallbackState.RelaySpriteH0Step30)));
					if (!this.SkipWait)
					{
						this.State = 1;
					}
					return true;
				}
				// If the file is missing, the callback still fires with id 0 and null handle and
				// sprite, and iteration ends without yielding.
				if (this.CallbackState.OnLoaded != null)
				{
					this.CallbackState.OnLoaded(0uL, null, null);
				}
				break;
			}
			// Resuming after the single yield ends the iterator without further work.
			case 1u:
				break;
			default:
				return false;
			}
			return false;
		}

		private sealed partial class SpriteCallbackRelay
		{
			internal AssetHandle Resource;

			internal System.Action<ulong, AssetHandle, UnityEngine.Sprite> OnLoaded;

			/// <summary>
			/// Copied from AssetHash and passed as the id to both the existence check and the load.
			/// </summary>
			internal ulong RequestId;

			internal SpriteLoader.SpriteLoadIterator6 Parent;
		}
	}
}
