/*
 * Loads an item's mini thumbnail sprite through a hand-driven enumerator, and makes a second
 * request when the first records no sprite. SpriteCallbackHolder.MoveNext does the work. In state
 * 0 it creates a fresh LoadContext, packs a key from ItemId, builds the path and starts LoadSprite
 * through CoroutineRunner, exposing the result as Current. In state 1 it checks
 * context.LoadedSprite and, if that is still null, repeats the request with ItemId 999999.
 * SpriteCallbackHandler forwards only non-null sprites to its Callback but records every result in
 * LoadedSprite, and Dispose or CancelLoading ends the sequence by setting State to -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class SpriteBatchIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		private sealed partial class SpriteCallbackHandler
		{
			/// <summary>
			/// Receives only non-null sprites, so a load that produced nothing never reaches it and
			/// it cannot be used to detect failures.
			/// </summary>
			internal Action<ulong, AssetHandle, UnityEngine.Sprite> Callback;

			/// <summary>
			/// Overwritten on every notification, including with null, so a later empty result
			/// replaces an earlier sprite.
			/// </summary>
			internal UnityEngine.Sprite LoadedSprite;

			internal SpriteBatchIterator Owner;

			/// <summary>
			/// Forwards the sprite when it is non-null, then records it. Callback must be assigned
			/// before a non-null notification arrives, or invoking it throws
			/// NullReferenceException.
			/// </summary>
			internal void OnSpriteLoaded(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			/// <summary>
			/// Same body as OnSpriteLoaded; each numbered variant below behaves identically, so any
			/// of them can be subscribed.
			/// </summary>
			internal void OnSpriteLoaded2(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded3(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded4(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded5(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded6(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded7(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded8(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded9(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded10(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded11(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded12(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded13(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded14(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded15(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded16(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded17(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded18(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded19(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded20(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded21(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded22(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded23(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded24(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void OnSpriteLoaded25(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}
	}

	private sealed partial class SpriteCallbackHolder : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Packed key of the request in flight. It is rebuilt for every request and passed together
		/// with the path to LoadSprite.
		/// </summary>
		internal ulong AssetHandle;

		/// <summary>
		/// Formatted into the path and packed into the key. MoveNext overwrites it with 999999
		/// before the second request, so after a miss it no longer holds the caller's id.
		/// </summary>
		internal uint ItemId;

		/// <summary>
		/// Rebuilt before each LoadSprite call. For ItemId 42, MoveNext builds
		/// item/mini/item_thum_mini_000042; ids above 999999 print with more digits because the
		/// 000000 format only pads.
		/// </summary>
		internal string AssetPath;

		/// <summary>
		/// Set by the caller before the first MoveNext. It is copied into the context in state 0
		/// and passed directly as the second request's callback.
		/// </summary>
		internal Action<ulong, AssetHandle, UnityEngine.Sprite> OnLoaded;

		/// <summary>
		/// Holds what CoroutineRunner.StartCoroutine returned for the load just started; the
		/// Current properties and the CurrentValueN helpers all return it.
		/// </summary>
		internal object CurrentValue;

		/// <summary>
		/// Checked right after a load is started; when it is set, State stays at -1, so the next
		/// step ends the sequence.
		/// </summary>
		internal bool Disposed;

		/// <summary>
		/// In MoveNext, 0 starts the first load, 1 checks its result, 2 follows the second load,
		/// and -1 means finished.
		/// </summary>
		internal int State;

		/// <summary>
		/// Replaced in every state 0, so a new run never sees the previous run's LoadedSprite.
		/// </summary>
		private LoadContext context;

		/// <summary>
		/// State starts at its default of 0, so the first MoveNext issues the first request.
		/// </summary>
		[DebuggerHidden]
		public SpriteCallbackHolder()
		{
		}

		/// <summary>
		/// Starts a load in state 0; in state 1 it issues a second load with a replaced ItemId, key
		/// and path when context.LoadedSprite is null. Every branch returns false.
		/// </summary>
		public bool LoadCharaMessageSprite()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				context = new LoadContext();
				context.owner = this;
				context.Callback = OnLoaded;
				AssetHandle = 1uL;
				AssetHandle = global::AssetHandle.PackKey(4294967206u, 58u, ItemId, 2u, 2u);
				AssetPath = "chara_message_type" + ItemId.ToString("prize_count");
				context.LoadedSprite = null;
				CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.NotifySpriteLoaded1));
				if (!Disposed)
				{
					State = 0;
				}
				return false;
			case 1u:
				if (context.LoadedSprite == null)
				{
					ItemId = 4294967134u;
					AssetHandle = global::AssetHandle.PackHeader(4294967235u, 113u, ItemId, 0u, 8u);
					AssetPath = "targetState" + ItemId.ToString("back_menu");
					CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.Callback));
					if (!Disposed)
					{
						State = 2;
					}
					return false;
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

		/// <summary>
		/// Returns the same field as both Current properties.
		/// </summary>
		private object CurrentValue2()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Advances the load sequence by one step. It returns true right after starting a load, and
		/// false once State is -1 or a sprite was recorded.
		/// </summary>
		public bool MoveNext()
		{
			// Casting to uint turns -1 into 4294967295, which no case matches, so a finished or
			// disposed holder falls to the default branch and returns false.
			uint num = (uint)State;
			// State is cleared before the work, so an exception or a Dispose during the step
			// leaves the holder finished.
			State = -1;
			switch (num)
			{
			case 0u:
				context = new LoadContext();
				context.owner = this;
				context.Callback = OnLoaded;
				AssetHandle = 0uL;
				AssetHandle = global::AssetHandle.PackKey(30u, 12u, ItemId, 6u, 3u);
				AssetPath = "item/mini/item_thum_mini_" + ItemId.ToString("000000");
				// Cleared before the load starts, so a null seen in state 1 means this request
				// recorded no sprite.
				context.LoadedSprite = null;
				// NotifySpriteLoaded8 is handed to LoadSprite as the completion callback; its
				// effect on the context is read in state 1 on the next MoveNext.
				CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.NotifySpriteLoaded8));
				if (!Disposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				// Example: item 42 records no sprite, so ItemId becomes 999999 and the second
				// request uses item/mini/item_thum_mini_999999 with a key packed from the same
				// other arguments.
				if (context.LoadedSprite == null)
				{
					ItemId = 999999u;
					AssetHandle = global::AssetHandle.PackKey(30u, 12u, ItemId, 6u, 3u);
					AssetPath = "item/mini/item_thum_mini_" + ItemId.ToString("000000");
					// The second request passes context.Callback, which is the caller's OnLoaded;
					// state 2 ends without checking this result.
					CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.Callback));
					if (!Disposed)
					{
						State = 2;
					}
					return true;
				}
				// A sprite was recorded, so no second request is made and the sequence ends.
				State = -1;
				return false;
			case 2u:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Uses the same switch shape with its own key, path and callback; every branch returns
		/// false.
		/// </summary>
		public bool LoadFallbackSceneSprite()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				context = new LoadContext();
				context.owner = this;
				context.Callback = OnLoaded;
				AssetHandle = 1uL;
				AssetHandle = global::AssetHandle.PackHeader(4294967258u, 4294967294u, ItemId, 0u, 0u);
				AssetPath = "none scene" + ItemId.ToString("lotsID");
				context.LoadedSprite = null;
				CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.NotifySpriteLoaded13));
				if (!Disposed)
				{
					State = 0;
				}
				return false;
			case 1u:
				if (context.LoadedSprite == null)
				{
					ItemId = 122u;
					AssetHandle = global::AssetHandle.PackHeader(4294967257u, 104u, ItemId, 4u, 5u);
					AssetPath = "[{0}]" + ItemId.ToString("=");
					CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.Callback));
					if (!Disposed)
					{
						State = 5;
					}
					return false;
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

		private object CurrentValue3()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Same effect as Dispose: it marks the holder disposed and finished. A load that has
		/// already started is not stopped here; only later steps are skipped.
		/// </summary>
		public void CancelLoading()
		{
			Disposed = true;
			State = -1;
		}

		private object CurrentValue4()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Returns false after starting either load, and true in state 1 once a sprite is recorded,
		/// in state 2, or in any other state.
		/// </summary>
		public bool LoadPersonalStatusSprite()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				context = new LoadContext();
				context.owner = this;
				context.Callback = OnLoaded;
				AssetHandle = 1uL;
				AssetHandle = global::AssetHandle.PackKey(56u, 88u, ItemId, 8u, 1u);
				AssetPath = "mst_personal_status" + ItemId.ToString("face");
				context.LoadedSprite = null;
				CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.NotifySpriteLoaded7));
				if (!Disposed)
				{
					State = 1;
				}
				return false;
			case 1u:
				if (context.LoadedSprite == null)
				{
					ItemId = 192u;
					AssetHandle = global::AssetHandle.PackKey(4294967264u, 75u, ItemId, 5u, 5u);
					AssetPath = "damage" + ItemId.ToString("mainstory_unlock_title");
					CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.Callback));
					if (!Disposed)
					{
						State = 3;
					}
					return false;
				}
				State = -1;
				return true;
			case 2u:
				State = -1;
				return true;
			default:
				return true;
			}
		}

		/// <summary>
		/// Throws NotSupportedException, like Reset.
		/// </summary>
		public void Reset58()
		{
			throw new NotSupportedException();
		}

		private object CurrentValue5()
		{
			return CurrentValue;
		}

		private object CurrentValue6()
		{
			return CurrentValue;
		}

		public void Reset2()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Follows the same return pattern as LoadPersonalStatusSprite: false after starting a
		/// load, true otherwise.
		/// </summary>
		public bool LoadEventSprite()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				context = new LoadContext();
				context.owner = this;
				context.Callback = OnLoaded;
				AssetHandle = 0uL;
				AssetHandle = global::AssetHandle.PackKey(4294967274u, 4294967261u, ItemId, 7u, 5u);
				AssetPath = "#,0" + ItemId.ToString("chara_spr");
				context.LoadedSprite = null;
				CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.NotifySpriteLoaded6));
				if (!Disposed)
				{
					State = 0;
				}
				return false;
			case 1u:
				if (context.LoadedSprite == null)
				{
					ItemId = 40u;
					AssetHandle = global::AssetHandle.PackKey(4294967271u, 4294967247u, ItemId, 5u, 8u);
					AssetPath = "eventID" + ItemId.ToString("0.00");
					CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.Callback));
					if (!Disposed)
					{
						State = 2;
					}
					return false;
				}
				State = -1;
				return true;
			case 2u:
				State = -1;
				return true;
			default:
				return true;
			}
		}

		/// <summary>
		/// Clears Disposed but also sets State to -1, so nothing restarts; MoveNext keeps returning
		/// false until State is set back to 0.
		/// </summary>
		public void ResumeIteration()
		{
			Disposed = false;
			State = -1;
		}

		public void Reset3()
		{
			throw new NotSupportedException();
		}

		private object CurrentValue7()
		{
			return CurrentValue;
		}

		public void ResumeIteration2()
		{
			Disposed = false;
			State = -1;
		}

		/// <summary>
		/// Every branch returns false. State 1 issues a second load with a replaced ItemId when no
		/// sprite was recorded.
		/// </summary>
		public bool LoadDebugCommandSprite()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				context = new LoadContext();
				context.owner = this;
				context.Callback = OnLoaded;
				AssetHandle = 1uL;
				AssetHandle = global::AssetHandle.PackHeader(0u, 83u, ItemId, 2u, 2u);
				AssetPath = "result_busho_exp_format" + ItemId.ToString("battlemenu_troopselect_bp_consumption");
				context.LoadedSprite = null;
				CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.NotifySpriteLoaded13));
				if (!Disposed)
				{
					State = 0;
				}
				return false;
			case 1u:
				if (context.LoadedSprite == null)
				{
					ItemId = 183u;
					AssetHandle = global::AssetHandle.PackHeader(21u, 4294967242u, ItemId, 8u, 7u);
					AssetPath = "DebugCommand" + ItemId.ToString("path.Length > 256");
					CurrentValue = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetHandle, context.Callback));
					if (!Disposed)
					{
						State = 5;
					}
					return false;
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

		private object CurrentValue8()
		{
			return CurrentValue;
		}

		private object CurrentValue9()
		{
			return CurrentValue;
		}

		private object CurrentValue10()
		{
			return CurrentValue;
		}

		public void Reset4()
		{
			throw new NotSupportedException();
		}

		private object CurrentValue11()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Returns the routine from the most recent step, or null before the first step.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}

		/// <summary>
		/// Rewinding is not supported; the sequence restarts only when State is set back to 0 or a
		/// new holder is used.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Identical to ResumeIteration: it does not restart the sequence.
		/// </summary>
		public void ResumeIteration3()
		{
			Disposed = false;
			State = -1;
		}

		public void ResumeIteration4()
		{
			Disposed = false;
			State = -1;
		}

		public void Reset5()
		{
			throw new NotSupportedException();
		}

		public void Reset6()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Ends the sequence, so the next MoveNext sees -1 and returns false. Nothing here releases
		/// the context or the coroutine already started.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			Disposed = true;
			State = -1;
		}

		/// <summary>
		/// Returns the same field as Current.
		/// </summary>
		private object CurrentValue12()
		{
			return CurrentValue;
		}

		private object CurrentValue13()
		{
			return CurrentValue;
		}

		private object CurrentValue14()
		{
			return CurrentValue;
		}
	}
}
