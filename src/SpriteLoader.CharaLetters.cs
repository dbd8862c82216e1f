using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadIterator : IDisposable, IEnumerator<object>, IEnumerator
	{
		private sealed class CallbackScope
		{
			internal Action<ulong, AssetHandle, Sprite> Callback;

			internal Sprite LoadedSprite;

			internal SpriteLoadIterator Owner;

			/// <summary>
			/// Only a non-null sprite reaches the caller, but the result is stored even when null
			/// so the next step can tell a failed load and retry with the default asset.
			/// </summary>
			internal void HandleSpriteLoaded18(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded15(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded16(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded17(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded14(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded19(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded20(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded21(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded2(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded3(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded4(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded5(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded6(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded22(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded7(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded8(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded9(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded10(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded11(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded12(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded13(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}

			internal void HandleSpriteLoaded1(ulong id, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(id, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}

		/// <summary>
		/// Yielding the running coroutine's handle makes Unity wait for that nested load to finish
		/// before calling MoveNext again.
		/// </summary>
		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		public bool TryLoadPlayerSprite()
		{
			// State is set to -1 before anything runs, so if a step throws, the next MoveNext
			// finds no matching case and ends the iteration.
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				// A fresh relay per run stops a callback from an earlier run from writing into
				// this run's result.
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackKey(4294967209u, 4294967188u, ItemIndex, 7u, 1u);
				AssetKey = "playerID" + ItemIndex.ToString("]");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetKey;
					string fileSuffix = string.Empty;
					ResolvePath(AssetKey, ref filePath, ref fileSuffix);
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileSuffix))
					{
						ItemIndex = 1u;
						AssetHash = AssetHandle.PackKey(74u, 126u, ItemIndex, 4u, 7u);
						AssetKey = "selected_card_param" + ItemIndex.ToString("start");
					}
				}
				// This is cleared before the load starts so that the next step reads only this
				// load's result and never a sprite left over from before.
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded2));
				// While aborted, State stays -1, so the next call falls through and the sequence
				// does not continue.
				if (!IsAborted)
				{
					State = 0;
				}
				return true;
			case 1:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && Relay.LoadedSprite == null)
				{
					ItemIndex = 1u;
					AssetHash = AssetHandle.PackHeader(4294967271u, 99u, ItemIndex, 1u, 1u);
					AssetKey = "charaDataList" + ItemIndex.ToString("eventMovieData");
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(AssetKey, AssetHash, Relay.Callback));
					if (!IsAborted)
					{
						State = 5;
					}
					return true;
				}
				break;
			}
			return true;
		}

		/// <summary>
		/// Leaving State at -1 ends the sequence, because no case handles it.
		/// </summary>
		public void ResetLoadState()
		{
			IsAborted = false;
			State = -1;
		}

		/// <summary>
		/// This is a three-step load. Step 0 loads the wanted letter, or the default one if the
		/// downloaded file is missing. Step 1 retries with the default when the first load gave no
		/// sprite. Step 2 finishes.
		/// </summary>
		public bool MoveNext()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				// The relay captures the callback and records the result so that step 1 can
				// inspect it after the yield.
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 0uL;
				// The hash is rebuilt whenever ItemIndex changes, because the key and the hash
				// must describe the same asset for the load to match.
				AssetHash = AssetHandle.PackKey(37u, 20u, ItemIndex, 6u, 3u);
				// The index is zero-padded to four digits. For example, 42 gives
				// "chara_letter/chara_letter_0042" and 12345 gives
				// "chara_letter/chara_letter_12345".
				AssetKey = "chara_letter/chara_letter_" + ItemIndex.ToString("0000");
				// The existence check runs only for downloaded assets. Other load types go
				// straight to the load and rely on the retry in step 1.
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetKey;
					string fileSuffix = string.Empty;
					// The key is split into a path and a suffix because the file lookup takes them
					// separately.
					ResolvePath(AssetKey, ref filePath, ref fileSuffix);
					// A missing downloaded file switches to index 1 before loading, so the caller
					// gets the default letter ("chara_letter/chara_letter_0001") rather than no
					// sprite.
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileSuffix))
					{
						ItemIndex = 1u;
						AssetHash = AssetHandle.PackKey(37u, 20u, ItemIndex, 6u, 3u);
						AssetKey = "chara_letter/chara_letter_" + ItemIndex.ToString("0000");
					}
				}
				Relay.LoadedSprite = null;
				// The handler forwards only a non-null sprite, so a failed first load stays hidden
				// from the caller until the retry below.
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded11));
				if (!IsAborted)
				{
					State = 1;
				}
				return true;
			case 1:
				State = -1;
				// Downloaded mode already swapped to the default before loading, so a retry is
				// attempted only for other load types and only when nothing loaded.
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded || Relay.LoadedSprite != null)
				{
					break;
				}
				ItemIndex = 1u;
				AssetHash = AssetHandle.PackKey(37u, 20u, ItemIndex, 6u, 3u);
				AssetKey = "chara_letter/chara_letter_" + ItemIndex.ToString("0000");
				// The retry passes the caller's callback directly, without the null filter, so the
				// caller sees this second result whether or not it loaded.
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(AssetKey, AssetHash, Relay.Callback));
				if (!IsAborted)
				{
					State = 2;
				}
				return true;
			// This is reached after the retry coroutine finishes. Returning false ends the
			// sequence.
			case 2:
				State = -1;
				break;
			}
			return false;
		}

		private object CurrentHandle1()
		{
			return CoroutineHandle;
		}

		private object CurrentHandle2()
		{
			return CoroutineHandle;
		}

		private object CurrentHandle3()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// This only returns the iterator to its finished state. It does not stop a coroutine that
		/// is already running.
		/// </summary>
		public void DisposeLoadState()
		{
			IsAborted = false;
			State = -1;
		}

		private object CurrentHandle4()
		{
			return CoroutineHandle;
		}

		public void ResetNotSupported()
		{
			throw new NotSupportedException();
		}

		public bool TryLoadTargetSprite()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackKey(4294967289u, 4294967283u, ItemIndex, 8u, 2u);
				AssetKey = "voice_manage_menu_title" + ItemIndex.ToString("eventRaid/allReward");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetKey;
					string fileSuffix = string.Empty;
					ResolvePath(AssetKey, ref filePath, ref fileSuffix);
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileSuffix))
					{
						ItemIndex = 0u;
						AssetHash = AssetHandle.PackKey(4294967200u, 4294967233u, ItemIndex, 2u, 5u);
						AssetKey = "targetID" + ItemIndex.ToString("userCardParamData");
					}
				}
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded22));
				if (!IsAborted)
				{
					State = 1;
				}
				return true;
			case 1:
				State = -1;
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					break;
				}
				if (Relay.LoadedSprite == null)
				{
					ItemIndex = 1u;
					AssetHash = AssetHandle.PackKey(4294967274u, 4294967263u, ItemIndex, 8u, 7u);
					AssetKey = "option_gameoption_section_sound" + ItemIndex.ToString("cardNo");
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(AssetKey, AssetHash, Relay.Callback));
					if (!IsAborted)
					{
						State = 0;
					}
					return true;
				}
				break;
			}
			return false;
		}

		private object CurrentHandle5()
		{
			return CoroutineHandle;
		}

		public void CancelLoadState()
		{
			IsAborted = false;
			State = -1;
		}

		/// <summary>
		/// A finished load cannot be rewound. A new iterator is needed to run the load again.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		public bool TryLoadLimitColor()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackKey(85u, 4294967173u, ItemIndex, 4u, 4u);
				AssetKey = "last_login_time" + ItemIndex.ToString("https://dev-cdn.example");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetKey;
					string fileSuffix = string.Empty;
					ResolvePath(AssetKey, ref filePath, ref fileSuffix);
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileSuffix))
					{
						ItemIndex = 0u;
						AssetHash = AssetHandle.PackHeader(126u, 87u, ItemIndex, 1u, 2u);
						AssetKey = "back_data" + ItemIndex.ToString("common_stamina_recovery_title");
					}
				}
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded9));
				if (!IsAborted)
				{
					State = 1;
				}
				return false;
			case 1:
				State = -1;
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded || Relay.LoadedSprite != null)
				{
					break;
				}
				ItemIndex = 1u;
				AssetHash = AssetHandle.PackKey(93u, 68u, ItemIndex, 2u, 8u);
				AssetKey = "limit_time_color" + ItemIndex.ToString("tipsType");
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(AssetKey, AssetHash, Relay.Callback));
				if (!IsAborted)
				{
					State = 0;
				}
				return false;
			case 2:
				State = -1;
				break;
			}
			return true;
		}

		private object CurrentHandle6()
		{
			return CoroutineHandle;
		}

		private object CurrentHandle7()
		{
			return CoroutineHandle;
		}
	}

	private sealed partial class SpriteLoadEnumerator : IDisposable, IEnumerator<object>, IEnumerator
	{
		internal ulong AssetId;

		internal uint CardIndex;

		internal string AssetPath;

		internal Action<ulong, AssetHandle, Sprite> OnLoaded;

		internal object CoroutineHandle;

		internal bool IsSuspended;

		internal int State;

		private SpriteCallbackHolder callbackHolder;

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return CoroutineHandle;
			}
		}

		[DebuggerHidden]
		public void Dispose()
		{
			IsSuspended = true;
			State = -1;
		}

		/// <summary>
		/// This follows the same two-attempt pattern: load, then retry with a default when the
		/// first result is null.
		/// </summary>
		public bool TryLoadIcon()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				// The holder keeps the result of the first load for the null check in step 1.
				callbackHolder = new SpriteCallbackHolder();
				callbackHolder.Owner = this;
				callbackHolder.OnLoaded = OnLoaded;
				AssetId = 1uL;
				AssetId = AssetHandle.PackHeader(4294967211u, 0u, CardIndex, 0u, 7u);
				AssetPath = "appIdToken" + CardIndex.ToString("IDToken");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string filePath = AssetPath;
					string fileSuffix = string.Empty;
					ResolvePath(AssetPath, ref filePath, ref fileSuffix);
					if (!ResourceManager.IsFileExists(filePath, AssetId, fileSuffix))
					{
						CardIndex = 0u;
						AssetId = AssetHandle.PackKey(66u, 1u, CardIndex, 6u, 6u);
						AssetPath = "common_no" + CardIndex.ToString("deckFlg");
					}
				}
				// This is cleared first so the check in step 1 sees only the result of this load.
				callbackHolder.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId, callbackHolder.OnCardThumbLoaded));
				if (!IsSuspended)
				{
					State = 0;
				}
				return false;
			case 1:
				State = -1;
				// A retry is attempted only for load types other than Resources, and only when no
				// sprite was recorded.
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					break;
				}
				if (callbackHolder.LoadedSprite == null)
				{
					CardIndex = 1u;
					AssetId = AssetHandle.PackKey(26u, 1u, CardIndex, 7u, 5u);
					AssetPath = "btl_icon_s_mission_star_{0}" + CardIndex.ToString("story_id");
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(AssetPath, AssetId, callbackHolder.OnLoaded));
					if (!IsSuspended)
					{
						State = 6;
					}
					return false;
				}
				break;
			case 6:
				State = -1;
				break;
			}
			return true;
		}

		private object CurrentHandle8()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Setting State to -1 leaves no case to resume, so the sequence is treated as finished.
		/// </summary>
		public void ResetIconLoadState()
		{
			IsSuspended = false;
			State = -1;
		}

		private object CurrentHandle9()
		{
			return CoroutineHandle;
		}

		private object CurrentHandle10()
		{
			return CoroutineHandle;
		}

		public void ResetIconNotSupported()
		{
			throw new NotSupportedException();
		}
	}
}
