/*
 * Forwards sprite-load results to a caller's callback, and runs a sprite load in steps as a
 * hand-written enumerator state machine. Each load method of SpriteLoadEnumerator2 starts in State
 * 0. It builds a packed key and a path from AssetId, switches to an alternate asset when Resources
 * loading reports the file missing, and starts LoadSprite through CoroutineRunner with a callback
 * on a fresh LoadContext. On the next call, in State 1, it tests LoadContext.LoadedSprite and,
 * depending on the load type, may start one fallback load. The coroutine in flight is what Current
 * and the ReadCurrent methods return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class SpriteLoader
{
	#region    Internal

	private sealed partial class SpriteCallbackScope
	{
		private sealed partial class SpriteCallbackRelay
		{
			/// <summary>
			/// Receives every forwarded result. No relay method checks it for null, so it must be
			/// assigned before any of them runs.
			/// </summary>
			internal Action<ulong, AssetHandle, Sprite> onLoaded;

			/// <summary>
			/// Only the RelaySprite methods write this. It holds the sprite passed to the latest of
			/// those calls, even when that sprite was null.
			/// </summary>
			internal Sprite loadedSprite;

			/// <summary>
			/// Forwards id, handle and sprite only for a non-null sprite, then records the sprite.
			/// The callback runs before loadedSprite changes, so during the callback it still holds
			/// the previous value.
			/// </summary>
			internal void RelaySprite1(ulong id, AssetHandle handle, Sprite sprite)
			{
				// The casts send the comparison through UnityEngine.Object's equality operator,
				// which also treats a destroyed sprite as null. A destroyed sprite is therefore
				// not forwarded.
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				// The sprite is stored even when null, so a load with no result clears any earlier
				// sprite.
				loadedSprite = sprite;
			}

			/// <summary>
			/// Forwards every result, null sprites included, with the handle replaced by null. It
			/// leaves loadedSprite unchanged.
			/// </summary>
			internal void RelayNullKey1(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			/// <summary>
			/// Same behaviour as RelaySprite1: forward a non-null sprite with its handle, then
			/// record it.
			/// </summary>
			internal void RelaySprite2(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			/// <summary>
			/// Same behaviour as RelayNullKey1: forward unconditionally with a null handle.
			/// </summary>
			internal void RelayNullKey2(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelaySprite3(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			internal void RelayNullKey3(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelaySprite4(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			internal void RelayNullKey4(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelaySprite5(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			internal void RelaySprite6(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			internal void RelayNullKey5(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelaySprite7(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			internal void RelaySprite8(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			internal void RelaySprite9(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			internal void RelayNullKey6(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelayNullKey7(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelaySprite10(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			internal void RelayNullKey8(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelayNullKey9(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelayNullKey10(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelayNullKey11(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelayNullKey12(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelayNullKey13(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}

			internal void RelaySprite11(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			internal void RelaySprite12(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			internal void RelaySprite13(ulong id, AssetHandle handle, Sprite sprite)
			{
				if ((Object)(object)sprite != (Object)null)
				{
					onLoaded(id, handle, sprite);
				}
				loadedSprite = sprite;
			}

			internal void RelayNullKey14(ulong id, AssetHandle handle, Sprite sprite)
			{
				onLoaded(id, null, sprite);
			}
		}
	}

	private sealed partial class SpriteLoadEnumerator2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Packed 64-bit key from AssetHandle.PackHeader or PackKey. It is rebuilt in every branch
		/// that changes AssetId, so the key and the path stay in step.
		/// </summary>
		internal ulong AssetId2;

		/// <summary>
		/// Input asset number, read as given by the first load step. The alternate and fallback
		/// branches overwrite it before rebuilding AssetId2 and AssetPath.
		/// </summary>
		internal uint AssetId;

		/// <summary>
		/// Path passed to LoadSprite, built from a fixed prefix followed by AssetId formatted as
		/// text.
		/// </summary>
		internal string AssetPath;

		/// <summary>
		/// Caller's callback, copied into LoadContext.Callback when a run starts.
		/// </summary>
		internal Action<ulong, AssetHandle, Sprite> onLoaded;

		/// <summary>
		/// Object returned by CoroutineRunner.StartCoroutine for the load in flight. It is exposed
		/// as Current so an outer coroutine can wait on it before stepping again.
		/// </summary>
		internal object Coroutine;

		/// <summary>
		/// When true, a step that starts a coroutine leaves State at -1, so the following call
		/// takes the default branch. Dispose2 sets it and the reset methods clear it.
		/// </summary>
		internal bool IsRepeating;

		/// <summary>
		/// -1 means finished or not running. 0 means the first load has not started yet. 1 means
		/// the first load was started and its result is still to be checked.
		/// </summary>
		internal int State;

		/// <summary>
		/// Per-run context holding the owner, the callback and the LoadedSprite value that State 1
		/// tests.
		/// </summary>
		private LoadContext Closure;

		/// <summary>
		/// Throws unconditionally, as do the other ThrowNotSupported methods.
		/// </summary>
		public void ThrowNotSupported1()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Puts the machine in the not-running state; ResetState and ResetFlags do exactly the
		/// same. Because State becomes -1 rather than 0, a later step call goes to the default
		/// branch instead of starting a new load.
		/// </summary>
		public void Reset3()
		{
			IsRepeating = false;
			State = -1;
		}

		public void ResetState()
		{
			IsRepeating = false;
			State = -1;
		}

		public void ResetFlags()
		{
			IsRepeating = false;
			State = -1;
		}

		/// <summary>
		/// Each ReadCurrent method returns the coroutine in flight, the same value as
		/// IEnumerator.Current.
		/// </summary>
		private object ReadCurrent19()
		{
			return Coroutine;
		}

		public void ThrowNotSupported2()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported3()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported4()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrent2()
		{
			return Coroutine;
		}

		public void ThrowNotSupported5()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported6()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrent32()
		{
			return Coroutine;
		}

		/// <summary>
		/// Returns true after starting a coroutine and false when done. State 0 starts the first
		/// load and moves to 1. State 1 either starts a fallback or ends. Any other state ends at
		/// once.
		/// </summary>
		public bool MoveNext2()
		{
			// State is read and then set to -1 before the switch, so any path that does not set it
			// again finishes the machine.
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
				default:
					return false;
				case 0u:
					// A new LoadContext per run keeps a sprite or callback from an earlier run out
					// of this one.
					Closure = new LoadContext();
					Closure.Owner = this;
					Closure.Callback = onLoaded;
					AssetId2 = 1uL;
					AssetId2 = AssetHandle.PackHeader(4294967278u, 32u, AssetId, 0u, 2u);
					AssetPath = "option_gameoption_section_staging" + AssetId.ToString("raid_boss_type");
					// Only Resources loading checks for the file in advance. ResolvePath splits
					// AssetPath into a bundle name and a second string for IsFileExists. A missing
					// file switches to an alternate id, key and path before any load starts.
					if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
					{
						string bundleName = AssetPath;
						string text = string.Empty;
						ResolvePath(AssetPath, ref bundleName, ref text);
						if (!ResourceManager.IsFileExists(bundleName, AssetId2, text))
						{
							AssetId = 4294967290u;
							AssetId2 = AssetHandle.PackHeader(90u, 4294967186u, AssetId, 8u, 4u);
							AssetPath = " to " + AssetId.ToString("common_yes");
						}
					}
					// Cleared before the load so the State 1 check reflects only this run.
					Closure.LoadedSprite = null;
					Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.StoreAndForwardSprite7));
					// With IsRepeating false the machine moves to 1; otherwise it stays at -1 and
					// the next call ends it.
					if (!IsRepeating)
					{
						State = 1;
					}
					return true;
				case 1u:
					// Falls back only when the first load left LoadedSprite null and the load type
					// is not Downloaded. For example, a Resources run that got no sprite starts a
					// second load here.
					if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && (Object)(object)Closure.LoadedSprite == (Object)null)
					{
						AssetId = 4294967250u;
						AssetId2 = AssetHandle.PackHeader(54u, 8u, AssetId, 8u, 6u);
						AssetPath = "file://" + AssetId.ToString("mst_personal_status_id");
						// The fallback reports through a different closure callback than the first
						// load.
						Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.SendSpriteWithoutKey));
						if (!IsRepeating)
						{
							// 6 matches no case, so the call after the fallback takes the default
							// branch and returns false.
							State = 6;
						}
						return true;
					}
					break;
				case 2u:
					break;
			}
			// Reached when no fallback was needed or State was 2, and the machine ends.
			State = -1;
			return false;
		}

		private object ReadCurrent4()
		{
			return Coroutine;
		}

		/// <summary>
		/// Same two-step flow as MoveNext2 but with the return values swapped: false after starting
		/// a load, true when finished or in an unknown state.
		/// </summary>
		public bool LoadUserData()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
				default:
					return true;
				case 0u:
					Closure = new LoadContext();
					Closure.Owner = this;
					Closure.Callback = onLoaded;
					AssetId2 = 1uL;
					AssetId2 = AssetHandle.PackKey(65u, 4294967279u, AssetId, 6u, 1u);
					AssetPath = "userID" + AssetId.ToString("cardstory_title");
					if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
					{
						string bundleName = AssetPath;
						string text = string.Empty;
						ResolvePath(AssetPath, ref bundleName, ref text);
						if (!ResourceManager.IsFileExists(bundleName, AssetId2, text))
						{
							AssetId = 89u;
							AssetId2 = AssetHandle.PackKey(4294967223u, 74u, AssetId, 4u, 6u);
							AssetPath = "get_type" + AssetId.ToString("color");
						}
					}
					Closure.LoadedSprite = null;
					Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.DispatchSpriteLoaded));
					if (!IsRepeating)
					{
						State = 1;
					}
					return false;
				case 1u:
					// Here the fallback condition excludes Resources loading, so a Resources run
					// whose first load produced nothing ends without a second attempt.
					if (ResourceManager.loadType != ResourceManager.LoadType.Resources && (Object)(object)Closure.LoadedSprite == (Object)null)
					{
						AssetId = 4294967277u;
						AssetId2 = AssetHandle.PackHeader(92u, 4294967284u, AssetId, 7u, 0u);
						AssetPath = "personal" + AssetId.ToString("00");
						Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.ForwardSpriteWithoutKey4));
						if (!IsRepeating)
						{
							// With State 2, the next call breaks out of the switch and returns
							// true.
							State = 2;
						}
						return false;
					}
					break;
				case 2u:
					break;
			}
			State = -1;
			return true;
		}

		private object ReadCurrent52()
		{
			return Coroutine;
		}

		/// <summary>
		/// Marks the machine as repeating and finished, so every later step call goes straight to
		/// the default branch.
		/// </summary>
		public void Dispose2()
		{
			IsRepeating = true;
			State = -1;
		}

		/// <summary>
		/// Non-generic Current. Like the ReadCurrent methods, it returns the coroutine started by
		/// the last step.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return Coroutine;
			}
		}

		/// <summary>
		/// Same flow as LoadUserData: false after starting a load, true at the end. The fallback
		/// runs when the load type is not Downloaded.
		/// </summary>
		public bool LoadBattleMenuTroopSelect()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
				default:
					return true;
				case 0u:
					Closure = new LoadContext();
					Closure.Owner = this;
					Closure.Callback = onLoaded;
					AssetId2 = 1uL;
					AssetId2 = AssetHandle.PackHeader(4294967211u, 4294967220u, AssetId, 7u, 1u);
					AssetPath = "battlemenu_troopselect_bp" + AssetId.ToString("loginHash");
					if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
					{
						string bundleName = AssetPath;
						string text = string.Empty;
						ResolvePath(AssetPath, ref bundleName, ref text);
						if (!ResourceManager.IsFileExists(bundleName, AssetId2, text))
						{
							AssetId = 18u;
							AssetId2 = AssetHandle.PackKey(102u, 4294967277u, AssetId, 5u, 7u);
							AssetPath = "buttonTxt" + AssetId.ToString("text/");
						}
					}
					Closure.LoadedSprite = null;
					Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.StoreAndForwardSprite16));
					if (!IsRepeating)
					{
						State = 1;
					}
					return false;
				case 1u:
					if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && (Object)(object)Closure.LoadedSprite == (Object)null)
					{
						AssetId = 4294967245u;
						AssetId2 = AssetHandle.PackHeader(4294967253u, 4294967237u, AssetId, 0u, 0u);
						AssetPath = "battle/recovery" + AssetId.ToString("deckID");
						Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.ForwardSpriteWithoutKey20));
						if (!IsRepeating)
						{
							// 5 matches no case, so the next call takes the default branch and
							// returns true.
							State = 5;
						}
						return false;
					}
					break;
				case 2u:
					break;
			}
			State = -1;
			return true;
		}

		private object ReadCurrent62()
		{
			return Coroutine;
		}

		private object ReadCurrent7()
		{
			return Coroutine;
		}

		private object ReadCurrent8()
		{
			return Coroutine;
		}

		private object ReadCurrent9()
		{
			return Coroutine;
		}

		public void ThrowNotSupported7()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrent102()
		{
			return Coroutine;
		}

		private object ReadCurrent11()
		{
			return Coroutine;
		}

		/// <summary>
		/// Same flow again. The first key comes from PackKey, while the alternate and fallback keys
		/// come from PackHeader.
		/// </summary>
		public bool LoadCharaForm()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
				default:
					return true;
				case 0u:
					Closure = new LoadContext();
					Closure.Owner = this;
					Closure.Callback = onLoaded;
					AssetId2 = 1uL;
					AssetId2 = AssetHandle.PackKey(108u, 58u, AssetId, 1u, 6u);
					AssetPath = "chara_form" + AssetId.ToString("{0}{1}{2}{3}");
					if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
					{
						string bundleName = AssetPath;
						string text = string.Empty;
						ResolvePath(AssetPath, ref bundleName, ref text);
						if (!ResourceManager.IsFileExists(bundleName, AssetId2, text))
						{
							AssetId = 2u;
							AssetId2 = AssetHandle.PackHeader(4294967191u, 117u, AssetId, 4u, 4u);
							AssetPath = "https://game.example" + AssetId.ToString("<ERj4Ib}P>");
						}
					}
					Closure.LoadedSprite = null;
					Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.CallbackForSprite));
					if (!IsRepeating)
					{
						State = 1;
					}
					return false;
				case 1u:
					if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && (Object)(object)Closure.LoadedSprite == (Object)null)
					{
						AssetId = 4294967197u;
						AssetId2 = AssetHandle.PackHeader(4294967201u, 27u, AssetId, 4u, 1u);
						AssetPath = "cardDataList" + AssetId.ToString(" ");
						Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.ForwardSpriteWithoutKey5));
						if (!IsRepeating)
						{
							// State 2 makes the following call end the run and return true.
							State = 2;
						}
						return false;
					}
					break;
				case 2u:
					break;
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// Same flow as LoadUserData. The fallback is tried only when the load type is not
		/// Resources and no sprite was loaded.
		/// </summary>
		public bool LoadCharaMessageList()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
				default:
					return true;
				case 0u:
					Closure = new LoadContext();
					Closure.Owner = this;
					Closure.Callback = onLoaded;
					AssetId2 = 0uL;
					AssetId2 = AssetHandle.PackKey(121u, 16u, AssetId, 4u, 6u);
					AssetPath = "charaMessageList" + AssetId.ToString("simpleUserData");
					if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
					{
						string bundleName = AssetPath;
						string text = string.Empty;
						ResolvePath(AssetPath, ref bundleName, ref text);
						if (!ResourceManager.IsFileExists(bundleName, AssetId2, text))
						{
							AssetId = 4294967193u;
							AssetId2 = AssetHandle.PackHeader(28u, 109u, AssetId, 1u, 1u);
							AssetPath = "en_stand/enemy_" + AssetId.ToString("levelUpRewardCount");
						}
					}
					Closure.LoadedSprite = null;
					Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.PublishSprite));
					if (!IsRepeating)
					{
						State = 1;
					}
					return false;
				case 1u:
					// For a Downloaded run with a null LoadedSprite, this starts the single
					// fallback load.
					if (ResourceManager.loadType != ResourceManager.LoadType.Resources && (Object)(object)Closure.LoadedSprite == (Object)null)
					{
						AssetId = 4294967211u;
						AssetId2 = AssetHandle.PackHeader(4294967265u, 4294967290u, AssetId, 7u, 7u);
						AssetPath = "_OutlineColor" + AssetId.ToString("UseID={0}");
						Coroutine = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId2, Closure.ForwardSpriteWithoutKey13));
						if (!IsRepeating)
						{
							// 8 matches no case, so the next call returns true through the default
							// branch.
							State = 8;
						}
						return false;
					}
					break;
				case 2u:
					break;
			}
			// Every path that started no new load ends here, leaving State at -1.
			State = -1;
			return true;
		}
	}

	#endregion
}
