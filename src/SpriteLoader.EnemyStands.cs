public static partial class SpriteLoader {
	private sealed partial class EnemySpriteBatch : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object> {
		internal ulong KeyHash;

		internal uint Index;

		internal string AssetKey;

		internal System.Action<ulong, AssetHandle, UnityEngine.Sprite> OnLoaded;

		internal object Current;

		internal bool IsCancelled;

		/// <summary>
		/// State 0 starts the load, 1 means the load was yielded, and -1 means finished or
		/// currently running.
		/// </summary>
		internal int State;

		public bool MoveNext() {
			var a = (uint)State;
			State = -1;
			switch (a) {
			case 0:
				KeyHash = 0uL;
				// The packed key and the path built from the same Index go into LoadSprite
				// together.
				KeyHash = AssetHandle.PackKey(15u, 1u, Index, 6u, 3u);
				AssetKey = "en_stand/enemy_" + Index;
				// Yielding the started coroutine makes Unity resume this enumerator only after the
				// load finishes.
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, KeyHash, OnLoaded));
				// Cancelled or not, the next MoveNext returns false: State -1 matches no case, and
				// State 1 ends in case 1.
				if (!IsCancelled) {
					State = 1;
				}
				return true;
			case 1:
				State = -1;
				break;
			}
			return false;
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset() {
			// A new batch is needed to enumerate again.
			throw new System.NotSupportedException();
		}

		object System.Collections.Generic.IEnumerator<System.Object>.Current {
			[System.Diagnostics.DebuggerHiddenAttribute]
			get {
				return Current;
			}
		}
	}
}
