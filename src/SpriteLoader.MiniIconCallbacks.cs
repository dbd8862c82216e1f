/*
 * Runs a two-step sprite load as a hand-driven coroutine. In the first step it builds a packed key
 * and a path from AssetId. In the Downloaded load mode it first checks that the file exists, and
 * if not it switches to a substitute id and path. It then starts the load on CoroutineRunner, with
 * a LoadContext relay that records the sprite it gets back. The next step reads that record:
 * outside the Resources mode, an empty result starts a second load whose relay forwards without
 * the handle. LoadContext carries the caller's callback and the last sprite between the steps, and
 * its many relay methods come in just two shapes.
 */
using UnityEngine;
using System.Collections;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadEnumerator2 : System.Collections.IEnumerator, System.IDisposable, System.Collections.Generic.IEnumerator<object>
	{
		/// <summary>
		/// Each call runs one step chosen by State. The fields AssetId and onLoaded must be set
		/// before the first call, because step 0 reads them.
		/// </summary>
		public bool MoveNext3()
		{
			int step = State;
			// State is cleared before the switch, so an exception or an unknown state leaves it at
			// -1. Each step sets the next state only while IsRepeating is false.
			State = -1;
			switch (step)
			{
			case 0:
				// A fresh LoadContext is made on each run. It captures onLoaded so that every
				// relay method can forward to it without going back through the enumerator.
				Closure = new LoadContext();
				Closure.Owner = this;
				Closure.Callback = onLoaded;
				AssetId2 = 0uL;
				// The key comes from AssetId plus four fixed values packed by
				// AssetHandle.PackHeader. A different AssetId gives a different key and a
				// different path.
				AssetId2 = AssetHandle.PackHeader(4294967222u, 95u, AssetId, 1u, 7u);
				// The path is a fixed prefix followed by AssetId formatted with a custom format
				// string.
				AssetPath = "common_yameru" + AssetId.ToString("battle_retire_title");
				// The existence check runs only in the Downloaded mode. In any other mode the load
				// starts straight away with the path built above.
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string bundlePath = AssetPath;
					string fileName = string.Empty;
					// Both locals are given values first because C# requires ref arguments to be
					// definitely assigned. ResolvePath then fills them from AssetPath.
					SpriteLoader.ResolvePath(AssetPath, ref bundlePath, ref fileName);
					// When the file is absent, AssetId becomes 118 and the key and path are
					// rebuilt from it with different packing constants. Step 1 and later reads of
					// AssetId therefore see the substitute id, not the requested one.
					if (!ResourceManager.IsFileExists(bundlePath, AssetId2, fileName))
					{
						AssetId = 118u;
						AssetId2 = AssetHandle.PackHeader(24u, 40u, AssetId, 6u, 3u);
						AssetPath = "user_name" + AssetId.ToString("friend_search_result_popup_myId");
					}
				}
				// LoadedSprite is cleared before the load so that step 1 judges only this load's
				// result and not a sprite left from an earlier run.
				Closure.LoadedSprite = null;
				// The relay forwards a non-null sprite to the caller and always records the
				// result, null included. Step 1 reads that record.
				Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.StoreAndForwardSprite26));
				// When IsRepeating is true, State stays at -1 and the next call falls to the
				// default case.
				if (!IsRepeating)
				{
					State = 1;
				}
				return false;
			case 1:
				// The second load runs only when both conditions hold. In the Resources mode, or
				// once a sprite has arrived, the sequence ends here.
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && Closure.LoadedSprite == null)
				{
					AssetId = 4294967292u;
					// This key is packed with PackKey rather than PackHeader, with its own
					// constants and with AssetId already replaced.
					AssetId2 = AssetHandle.PackKey(4294967174u, 117u, AssetId, 3u, 2u);
					AssetPath = "〜" + AssetId.ToString("beginnerMissionFlg");
					// ForwardSpriteWithoutKey10 calls the caller even with a null sprite, passes a
					// null handle, and leaves LoadedSprite unchanged.
					Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.ForwardSpriteWithoutKey10));
					if (!IsRepeating)
					{
						State = 2;
					}
					return false;
				}
				State = -1;
				return true;
			case 2:
				State = -1;
				return true;
			default:
				return true;
			}
		}

		/// <summary>
		/// A run cannot be restarted: its state and captured callback are spent, so a new instance
		/// is needed for another load.
		/// </summary>
		public void Reset2()
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// All three getters return the handle from the most recent StartCoroutine. An outer
		/// coroutine that yields it waits on the load that step started.
		/// </summary>
		private object GetCurrent()
		{
			return Coroutine;
		}

		private object GetGenericCurrent()
		{
			return Coroutine;
		}

		private object GetNonGenericCurrent()
		{
			return Coroutine;
		}

		private sealed partial class LoadContext
		{
			/// <summary>
			/// This holds the caller's callback, copied from onLoaded in step 0. It must be
			/// non-null before any relay runs, because every relay calls it without a check.
			/// </summary>
			internal System.Action<ulong, AssetHandle, Sprite> Callback;

			/// <summary>
			/// This is the last result recorded by a StoreAndForward relay. Null means the load
			/// produced nothing or has not reported yet.
			/// </summary>
			internal Sprite LoadedSprite;

			internal SpriteLoadEnumerator2 Owner;

			/// <summary>
			/// A failed load records null and never calls the caller, so the caller hears only
			/// about successes from this relay.
			/// </summary>
			internal void StoreAndForwardSprite26(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				// The field is written after the callback returns, so code running inside the
				// callback still sees the previous value.
				LoadedSprite = sprite;
			}

			/// <summary>
			/// Unlike the Store relays, this one forwards every result, null sprites included, and
			/// always replaces the handle with null. Callers wired to it must accept both nulls.
			/// </summary>
			internal void ForwardSpriteWithoutKey10(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey2(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey1(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			/// <summary>
			/// Same body as StoreAndForwardSprite26: forward only a non-null sprite, then record
			/// whatever arrived.
			/// </summary>
			internal void StoreAndForwardSprite1(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite2(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			/// <summary>
			/// Same body as ForwardSpriteWithoutKey10: unconditional forward with a null handle and
			/// no record.
			/// </summary>
			internal void ForwardSpriteWithoutKey3(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite3(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey4(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey5(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite4(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey6(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey7(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite5(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey8(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite6(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite7(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey9(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite8(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite9(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite10(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite11(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite12(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite13(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite14(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite15(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite16(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey11(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey12(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey13(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey14(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey15(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey16(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite17(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite18(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite19(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey17(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite20(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite21(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey18(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey19(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey20(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey21(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite22(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite23(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey22(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite24(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey23(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey24(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite25(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey25(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey26(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey27(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			/// <summary>
			/// StoreAndForwardSprite27 through StoreAndForwardSprite32 repeat the same null check,
			/// forward and record order. A change to one shape has to be made in each copy.
			/// </summary>
			internal void StoreAndForwardSprite27(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey28(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey29(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite28(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			/// <summary>
			/// The handle parameter is accepted only to match the Action signature; this relay
			/// never passes it on.
			/// </summary>
			internal void ForwardSpriteWithoutKey30(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey31(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void ForwardSpriteWithoutKey32(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite29(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite30(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void ForwardSpriteWithoutKey33(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				Callback(requestId, null, sprite);
			}

			internal void StoreAndForwardSprite31(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void StoreAndForwardSprite32(ulong requestId, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(requestId, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}
	}
}
