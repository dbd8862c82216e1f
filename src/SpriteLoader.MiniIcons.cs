public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadEnumerator2 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Current is the coroutine started by the latest MoveNext step, so a caller iterating this
		/// enumerator waits on that load before resuming it.
		/// </summary>
		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return this.Coroutine;
			}
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose()
		{
			// With State at -1, any later MoveNext falls to the default case and returns false.
			this.IsRepeating = true;
			this.State = -1;
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset()
		{
			throw new System.NotSupportedException();
		}

		public bool MoveNext()
		{
			uint num = (uint)this.State;
			// State is cleared before dispatch, so a step that sets no new state ends the sequence
			// on the next call.
			this.State = -1;
			switch (num)
			{
			case 0u:
				this.Closure = new SpriteLoader.SpriteLoadEnumerator2.LoadContext();
				this.Closure.Owner = this;
				this.Closure.Callback = this.onLoaded;
				this.AssetId2 = 0UL;
				this.AssetId2 = AssetHandle.PackKey(12u, 21u, this.AssetId, 6u, 3u);
				this.AssetPath = "chara_mini/chara_mini_" + this.AssetId.ToString("0000");
				// In downloaded mode the fallback to asset 101 is chosen up front, from a
				// file-existence check, instead of after a failed load.
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string text = this.AssetPath;
					string text2 = string.Empty;
					SpriteLoader.ResolvePath(this.AssetPath, ref text, ref text2);
					if (!ResourceManager.IsFileExists(text, this.AssetId2, text2))
					{
						this.AssetId = 101u;
						this.AssetId2 = AssetHandle.PackKey(12u, 21u, this.AssetId, 6u, 3u);
						this.AssetPath = "chara_mini/chara_mini_" + this.AssetId.ToString("0000");
					}
				}
				this.Closure.LoadedSprite = null;
				// The closure stores the loaded sprite, which step 1 checks.
				this.Coroutine = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetId2, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Closure.StoreAndForwardSprite31)));
				// When IsRepeating is set, State stays -1, so this load is yielded but the next
				// MoveNext returns false.
				if (!this.IsRepeating)
				{
					this.State = 1;
				}
				return true;
			case 1u:
				// A null sprite outside downloaded mode triggers one retry with asset 101,
				// forwarding through InvokeCallbackWithoutKey instead.
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && this.Closure.LoadedSprite == null)
				{
					this.AssetId = 101u;
					this.AssetId2 = AssetHandle.PackKey(12u, 21u, this.AssetId, 6u, 3u);
					this.AssetPath = "chara_mini/chara_mini_" + this.AssetId.ToString("0000");
					this.Coroutine = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.AssetId2, new System.Action<ulong, AssetHandle, UnityEngine.Sprite>(this.Closure.InvokeCallbackWithoutKey)));
					if (!this.IsRepeating)
					{
						this.State = 2;
					}
					return true;
				}
				break;
			// Step 2 only ends the sequence after the fallback load.
			case 2u:
				break;
			default:
				return false;
			}
			this.State = -1;
			return false;
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public SpriteLoadEnumerator2()
		{
		}
	}
}
