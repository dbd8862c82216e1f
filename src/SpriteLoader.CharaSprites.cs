/*
 * Loads a character stand sprite through a one-step coroutine and relays loaded objects to a
 * callback. AssetLoadEnumerator, started in state 0, builds a packed request key and a zero-padded
 * asset path from TargetId. It then starts SpriteLoader.LoadSprite on the shared CoroutineRunner
 * and yields that coroutine, so a Unity runner resumes it only after the load ends, and the next
 * MoveNext finishes it. Every CallbackRelay method has one shape: it forwards a non-null object
 * with its key to OnLoaded, then records the object, null or not, in LoadedObject.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public static partial class SpriteLoader
{

	private sealed partial class AssetLoadStateMachine
	{
		private sealed partial class CallbackRelay
		{
			/// <summary>
			/// Must be assigned before any relay method receives a non-null object, because it is
			/// invoked directly with no null check.
			/// </summary>
			internal Action<ulong, UnityEngine.Object> OnLoaded;

			/// <summary>
			/// Holds the last object passed to any relay method, including null, so a null result
			/// replaces an earlier one.
			/// </summary>
			internal UnityEngine.Object LoadedObject;

			/// <summary>
			/// Calls OnLoaded before updating LoadedObject, so inside the callback LoadedObject
			/// still holds the previous result. Every relay method below behaves the same way.
			/// </summary>
			internal void RelayLoadedObject01(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject02(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject03(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject04(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject05(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject06(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject07(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject08(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject09(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject10(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject112(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject122(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject13(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject14(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject15(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject16(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject17(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject18(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}

			internal void RelayLoadedObject192(ulong key, UnityEngine.Object loaded)
			{
				if (loaded != null)
				{
					this.OnLoaded(key, loaded);
				}
				this.LoadedObject = loaded;
			}
		}
	}

	private sealed class AssetLoadEnumerator : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Computed in MoveNext from TargetId and handed to LoadSprite along with the path.
		/// </summary>
		internal ulong RequestId;

		internal uint TargetId;

		internal string AssetPath;

		/// <summary>
		/// Handed unchanged to LoadSprite together with AssetPath and RequestId.
		/// </summary>
		internal Action<ulong, AssetHandle, Sprite> OnSpriteLoaded;

		internal object CurrentCoroutine;

		internal bool IsDisposed;

		/// <summary>
		/// 0 means not yet started, 1 means waiting on the started coroutine, and -1 means finished
		/// or disposed.
		/// </summary>
		internal int State;

		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Dispose()
		{
			// IsDisposed lets MoveNext avoid moving to state 1 if disposal happens while the load
			// is being started.
			this.IsDisposed = true;
			this.State = -1;
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public AssetLoadEnumerator()
		{
		}

		[System.Diagnostics.DebuggerHiddenAttribute]
		public void Reset()
		{
			// The enumerator runs only once and cannot be rewound.
			throw new System.NotSupportedException();
		}

		public bool MoveNext()
		{
			// The cast to uint sends -1, like any other unknown value, to the fall-through path,
			// which returns false. Setting State to -1 first means an exception thrown in the case
			// leaves the enumerator finished.
			uint currentState = (uint)this.State;
			this.State = -1;
			switch (currentState)
			{
			case 0u:
				this.RequestId = ((ulong)0L);
				this.RequestId = AssetHandle.PackKey(8u, 0u, this.TargetId, 6u, 3u);
				// The format "0000" zero-pads to four digits, so TargetId 7 gives
				// chara_stand/chara_stand_0007. Values above 9999 keep all their digits.
				this.AssetPath = "chara_stand/chara_stand_" + this.TargetId.ToString("0000");
				this.CurrentCoroutine = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(this.AssetPath, this.RequestId, this.OnSpriteLoaded));
				if (!this.IsDisposed)
				{
					this.State = 1;
				}
				// Yields the started Coroutine through Current, so Unity's runner resumes this
				// enumerator only after LoadSprite completes.
				return true;
			case 1u:
				// On the second resume the load has finished, so the enumerator ends.
				this.State = -1;
				break;
			}
			return false;
		}

		object System.Collections.IEnumerator.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return this.CurrentCoroutine;
			}
		}

		object System.Collections.Generic.IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHiddenAttribute]
			get
			{
				return this.CurrentCoroutine;
			}
		}
	}
}
