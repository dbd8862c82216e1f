/*
 * Loads a sprite by parsing a numeric id from the tail of ResourceName, packing it into a key with
 * AssetHandle and starting a LoadSprite coroutine through CoroutineRunner. If that first attempt
 * records no sprite, a second coroutine with a fixed resource name and a second key is started.
 * Each MoveNext69/Load method is a two-step state machine on State: step 0 starts the first
 * attempt and step 1 checks Relay.LoadedSprite. The caller sets ResourceName, onLoaded and State =
 * 0 before the first call. The GetCurrent accessors return CoroutineHandle, and the dispose-style
 * methods set Disposed so later steps are not armed.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public static partial class SpriteLoader
{
	private sealed partial class AlbumTitleLoadEnumerator
	{
		/// <summary>
		/// Key handed to LoadSprite. Step 0 builds it from ParsedId, and step 1 overwrites it for
		/// the fallback attempt.
		/// </summary>
		internal ulong loadHandle;

		/// <summary>
		/// Before step 0 this holds a name ending in a numeric id. Step 0 replaces it with a prefix
		/// plus that name, and step 1 may replace it with a fixed fallback name, so the original
		/// text is not kept.
		/// </summary>
		internal string ResourceName;

		/// <summary>
		/// Set in step 0 and reused in step 1's key, so it is only meaningful once step 0 has run.
		/// </summary>
		internal uint ParsedId;

		/// <summary>
		/// Caller's callback, copied into Relay at step 0. The fallback attempt passes it to
		/// LoadSprite directly, without the relay's null check.
		/// </summary>
		internal Action<ulong, AssetHandle, UnityEngine.Sprite> onLoaded;

		/// <summary>
		/// Holds what StartCoroutine returned for the latest attempt, and every GetCurrent variant
		/// returns it. It is null until step 0 runs.
		/// </summary>
		internal object CoroutineHandle;

		/// <summary>
		/// When true, a step still starts its coroutine but leaves State at -1, so the next call
		/// falls to the default case.
		/// </summary>
		internal bool Disposed;

		/// <summary>
		/// 0 runs step 0 and 1 runs step 1. Every method resets it to -1 on entry, and values other
		/// than 0, 1 and 2 reach the default branch.
		/// </summary>
		internal int State;

		/// <summary>
		/// A new relay is created at every step 0, so a restarted sequence never reads a
		/// LoadedSprite left from an earlier run.
		/// </summary>
		private AlbumTitleCallbackRelay Relay;

		/// <summary>
		/// Sits between LoadSprite and the caller's callback: it forwards only non-null sprites and
		/// always records the sprite it was given, which step 1 uses to decide on the fallback.
		/// </summary>
		private sealed class AlbumTitleCallbackRelay
		{
			internal Action<ulong, AssetHandle, UnityEngine.Sprite> Callback;

			/// <summary>
			/// Cleared before the first attempt starts. Step 1 treats null as "no sprite yet",
			/// whether the callback ran with null or has not run at all.
			/// </summary>
			internal UnityEngine.Sprite LoadedSprite;

			internal AlbumTitleLoadEnumerator Owner;

			/// <summary>
			/// Callback runs before LoadedSprite is stored, so if Callback throws, the sprite is
			/// not recorded and step 1 will start the fallback.
			/// </summary>
			internal void OnSpriteLoadedF(ulong key, AssetHandle handle, UnityEngine.Sprite sprite)
			{
				if (sprite != null)
				{
					Callback(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}

		/// <summary>
		/// Example: ResourceName "x二42" gives LastIndexOf 1, so Substring(2) is "42" and ParsedId
		/// is 42. ResourceName then becomes "mission/dailyMissionList" plus "x二42".
		/// </summary>
		public bool MoveNext69()
		{
			int step = State;
			// State is cleared before any work, so if a step throws (for example in uint.Parse),
			// the machine is left ended and does not repeat the step.
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The digits after the marker are parsed. LastIndexOf returns -1 when the marker is
				// absent, so the whole name is parsed. uint.Parse throws on empty text, on
				// non-digits and on values above 4294967295.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("二") + 1));
				ResourceName = "mission/dailyMissionList" + ResourceName;
				loadHandle = 1uL;
				loadHandle = AssetHandle.PackKey(4294967255u, 67u, ParsedId, 1u, 2u);
				// Resetting here makes step 1 read only this attempt's outcome.
				Relay.LoadedSprite = null;
				// The relay method is passed rather than onLoaded so that a successful load is
				// recorded for step 1.
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				// After disposal State stays -1, so the coroutine just started is the last step
				// this enumerator takes.
				if (!Disposed)
				{
					State = 1;
				}
				return true;
			case 1:
				// A null here covers both a load that reported no sprite and a callback that has
				// not fired, and either one starts the fallback.
				if (Relay.LoadedSprite == null)
				{
					ResourceName = "unionGachaList";
					// Unlike step 0, this key is built with PackHeader. ParsedId is still the
					// third argument.
					loadHandle = AssetHandle.PackHeader(4294967203u, 4294967202u, ParsedId, 0u, 4u);
					// Relay.Callback goes in directly, so LoadedSprite is not updated by this
					// attempt.
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
					{
						State = 4;
					}
					return true;
				}
				// The first attempt produced a sprite, which was already forwarded to onLoaded, so
				// the sequence ends here.
				State = -1;
				return false;
			// Only reached if State was set to 2 from outside this method. It ends the sequence.
			case 2:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		[SpecialName]
		private object GetCurrent()
		{
			// Returns the handle of the coroutine started by the most recent step, or null before
			// step 0.
			return CoroutineHandle;
		}

		[SpecialName]
		private object GetCurrent2()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Same steps as MoveNext69, with its own marker, prefix, key parts and relay method. Step
		/// 0 parses the digits after the marker.
		/// </summary>
		public bool LoadWebviewPrefab()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The offset 19 is the marker's length. If the marker is absent, -1 + 19 starts
				// parsing at index 18, and a name shorter than 18 characters makes Substring
				// throw.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("com_frame_chara_top") + 19));
				ResourceName = "MenuPrefabs/WebviewBuiltIn" + ResourceName;
				loadHandle = 0uL;
				loadHandle = AssetHandle.PackKey(4294967191u, 7u, ParsedId, 2u, 7u);
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				if (!Disposed)
				{
					State = 1;
				}
				return true;
			case 1:
				if (Relay.LoadedSprite == null)
				{
					ResourceName = "battle_result_eventpoint_rate_text";
					loadHandle = AssetHandle.PackKey(4294967277u, 73u, ParsedId, 4u, 2u);
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
					{
						State = 7;
					}
					return true;
				}
				State = -1;
				return false;
			case 2:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		[SpecialName]
		private object GetCurrent3()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Throws every time it is called, whatever the state.
		/// </summary>
		public void ThrowNotSupported()
		{
			throw new NotSupportedException();
		}

		public void ThrowNotSupported2()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Stops further steps but does not stop a coroutine that is already running.
		/// CoroutineHandle still refers to that coroutine.
		/// </summary>
		public void Dispose2()
		{
			Disposed = true;
			State = -1;
		}

		/// <summary>
		/// Same sequence as MoveNext69 with different key parts.
		/// </summary>
		public bool LoadInteractLayer()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The offset 16 is the marker's length. With the marker absent, parsing starts at
				// index 15.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("PopupMultiSelect") + 16));
				ResourceName = "Base Layer.Interact_02" + ResourceName;
				loadHandle = 1uL;
				// Both attempts here use PackKey, and ParsedId is the third argument in each.
				loadHandle = AssetHandle.PackKey(120u, 4294967197u, ParsedId, 2u, 1u);
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				if (!Disposed)
				{
					State = 1;
				}
				return true;
			case 1:
				if (Relay.LoadedSprite == null)
				{
					ResourceName = "mst_unit_skill_id";
					loadHandle = AssetHandle.PackKey(4294967187u, 40u, ParsedId, 5u, 6u);
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
					{
						State = 2;
					}
					return true;
				}
				State = -1;
				return false;
			case 2:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Clearing Disposed does not resume anything because State is -1. Running the sequence
		/// again requires setting State to 0.
		/// </summary>
		public void ClearDisposed()
		{
			Disposed = false;
			State = -1;
		}

		public void ThrowNotSupported3()
		{
			throw new NotSupportedException();
		}

		public void ClearDisposed2()
		{
			Disposed = false;
			State = -1;
		}

		[SpecialName]
		private object GetCurrent4()
		{
			return CoroutineHandle;
		}

		[SpecialName]
		private object GetCurrent5()
		{
			return CoroutineHandle;
		}

		public void MarkDisposed()
		{
			Disposed = true;
			State = -1;
		}

		public void MarkDisposed2()
		{
			Disposed = true;
			State = -1;
		}

		public bool LoadBgmOption()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The offset 6 is the marker's length, so "abcuserID7" parses as 7. A marker-free
				// name is parsed from index 5.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("userID") + 6));
				ResourceName = "option_gameoption_section_bgm" + ResourceName;
				loadHandle = 1uL;
				// The first key uses PackHeader and the fallback key uses PackKey, the reverse of
				// MoveNext69.
				loadHandle = AssetHandle.PackHeader(4294967280u, 4294967256u, ParsedId, 1u, 1u);
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				if (!Disposed)
				{
					State = 1;
				}
				return false;
			case 1:
				if (Relay.LoadedSprite == null)
				{
					ResourceName = "raid_item_type";
					loadHandle = AssetHandle.PackKey(4294967234u, 42u, ParsedId, 5u, 3u);
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
					{
						State = 7;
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

		[SpecialName]
		private object GetCurrent6()
		{
			return CoroutineHandle;
		}

		[SpecialName]
		private object GetCurrent7()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Same sequence as LoadWebviewPrefab: digits after the marker, PackKey for both attempts.
		/// </summary>
		public bool LoadUnityPlayerButton()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The offset 15 is the marker's length. When the marker is missing, parsing starts
				// at index 14.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("common_decision") + 15));
				ResourceName = "com.unity3d.player.UnityPlayer" + ResourceName;
				loadHandle = 0uL;
				loadHandle = AssetHandle.PackKey(12u, 92u, ParsedId, 2u, 0u);
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				if (!Disposed)
				{
					State = 1;
				}
				return true;
			case 1:
				if (Relay.LoadedSprite == null)
				{
					ResourceName = "option_gameoption_button_low";
					loadHandle = AssetHandle.PackKey(4294967262u, 0u, ParsedId, 1u, 4u);
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
					{
						State = 7;
					}
					return true;
				}
				State = -1;
				return false;
			case 2:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		public void MarkDisposed3()
		{
			Disposed = true;
			State = -1;
		}

		[SpecialName]
		private object GetCurrent8()
		{
			return CoroutineHandle;
		}

		public bool LoadCoopRankDot()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The offset 20 is the marker's length. A name without it is parsed from index 19,
				// or throws if it is shorter than that.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("skill_condition_type") + 20));
				ResourceName = "coop_rank_dot_format" + ResourceName;
				loadHandle = 1uL;
				loadHandle = AssetHandle.PackKey(118u, 102u, ParsedId, 0u, 5u);
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				if (!Disposed)
				{
					State = 1;
				}
				return true;
			case 1:
				if (Relay.LoadedSprite == null)
				{
					// This fixed name is used only when the first attempt recorded no sprite.
					ResourceName = "は無効なデータです！";
					loadHandle = AssetHandle.PackKey(4294967262u, 108u, ParsedId, 7u, 4u);
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
					{
						State = 2;
					}
					return true;
				}
				State = -1;
				return false;
			case 2:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		[SpecialName]
		private object GetCurrent9()
		{
			return CoroutineHandle;
		}

		public bool LoadSkinshipCardStatus()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The offset 18 is the marker's length. Both keys in this method are built with
				// PackHeader.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("common_week_monday") + 18));
				ResourceName = "skinshipcardstatus" + ResourceName;
				loadHandle = 0uL;
				loadHandle = AssetHandle.PackHeader(4294967174u, 4294967263u, ParsedId, 7u, 8u);
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				if (!Disposed)
				{
					State = 1;
				}
				return false;
			case 1:
				if (Relay.LoadedSprite == null)
				{
					ResourceName = "stillstory_class";
					loadHandle = AssetHandle.PackHeader(4294967279u, 75u, ParsedId, 1u, 3u);
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
					{
						State = 2;
					}
					return false;
				}
				State = -1;
				return false;
			case 2:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		/// <summary>
		/// Same sequence.
		/// </summary>
		public bool LoadEventMovieData()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The offset 10 is the marker's length. The new name is the prefix "0.000"
				// followed by the full original name, marker included.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("story_name") + 10));
				ResourceName = "0.000" + ResourceName;
				loadHandle = 1uL;
				loadHandle = AssetHandle.PackKey(4294967265u, 4294967236u, ParsedId, 1u, 5u);
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				if (!Disposed)
				{
					State = 1;
				}
				return false;
			case 1:
				if (Relay.LoadedSprite == null)
				{
					ResourceName = "eventMovieData";
					loadHandle = AssetHandle.PackKey(2u, 98u, ParsedId, 1u, 0u);
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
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

		public bool LoadPopupUnionSelect()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The offset 9 is the marker's length. For "a listImage12", ParsedId is 12 and the
				// first load uses "PopupUnionSelect" plus that whole text.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("listImage") + 9));
				ResourceName = "PopupUnionSelect" + ResourceName;
				loadHandle = 0uL;
				loadHandle = AssetHandle.PackKey(35u, 4294967284u, ParsedId, 2u, 7u);
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				if (!Disposed)
				{
					State = 1;
				}
				return true;
			case 1:
				if (Relay.LoadedSprite == null)
				{
					ResourceName = ",";
					// The fallback uses the single-character name "," with a PackHeader key.
					loadHandle = AssetHandle.PackHeader(41u, 51u, ParsedId, 8u, 1u);
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
					{
						State = 5;
					}
					return true;
				}
				State = -1;
				return false;
			case 2:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		public bool LoadCurrentActivity()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The offset 12 is the marker's length. Both attempts pack their keys with
				// PackHeader.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("access_token") + 12));
				ResourceName = "currentActivity" + ResourceName;
				loadHandle = 0uL;
				loadHandle = AssetHandle.PackHeader(37u, 111u, ParsedId, 7u, 6u);
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				if (!Disposed)
				{
					State = 1;
				}
				return true;
			case 1:
				if (Relay.LoadedSprite == null)
				{
					ResourceName = "注意";
					loadHandle = AssetHandle.PackHeader(45u, 4294967221u, ParsedId, 5u, 6u);
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
					{
						State = 5;
					}
					return true;
				}
				State = -1;
				return false;
			case 2:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		[SpecialName]
		private object GetCurrent10()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Same effect as Dispose2: Disposed is set and State is cleared, so later calls take the
		/// default branch.
		/// </summary>
		public void MarkDisposed4()
		{
			Disposed = true;
			State = -1;
		}

		[SpecialName]
		private object GetCurrent11()
		{
			return CoroutineHandle;
		}

		public bool LoadBattleDetail()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The offset 21 is the marker's length. Digits that follow the last occurrence of
				// the marker become ParsedId.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("common_item_count_mai") + 21));
				ResourceName = "battleDetail" + ResourceName;
				loadHandle = 0uL;
				loadHandle = AssetHandle.PackHeader(21u, 42u, ParsedId, 0u, 4u);
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				if (!Disposed)
				{
					State = 1;
				}
				return false;
			case 1:
				if (Relay.LoadedSprite == null)
				{
					ResourceName = "rewardList";
					loadHandle = AssetHandle.PackKey(66u, 26u, ParsedId, 7u, 0u);
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
					{
						State = 8;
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
		/// The enumerator cannot be rewound this way. Restarting a sequence means setting State
		/// back to 0.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		[SpecialName]
		private object GetCurrent12()
		{
			return CoroutineHandle;
		}

		[SpecialName]
		private object GetCurrent13()
		{
			return CoroutineHandle;
		}

		[SpecialName]
		private object GetCurrent14()
		{
			return CoroutineHandle;
		}

		[SpecialName]
		private object GetCurrent15()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Same sequence using the battle_hispeed_button marker. Every path returns false.
		/// </summary>
		public bool LoadEnterButton()
		{
			int step = State;
			State = -1;
			switch (step)
			{
			case 0:
				Relay = new AlbumTitleCallbackRelay();
				Relay.Owner = this;
				Relay.Callback = onLoaded;
				// The offset 21 is the marker's length. The new name is "Enter" followed by the
				// original text.
				ParsedId = uint.Parse(ResourceName.Substring(ResourceName.LastIndexOf("battle_hispeed_button") + 21));
				ResourceName = "Enter" + ResourceName;
				loadHandle = 1uL;
				loadHandle = AssetHandle.PackHeader(4294967199u, 4294967169u, ParsedId, 2u, 0u);
				Relay.LoadedSprite = null;
				CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.OnSpriteLoadedF));
				if (!Disposed)
				{
					State = 1;
				}
				return false;
			case 1:
				if (Relay.LoadedSprite == null)
				{
					// The fallback name is passed as written, with its placeholder unfilled by
					// this method.
					ResourceName = "btl_icon_tipe_{0}";
					loadHandle = AssetHandle.PackKey(60u, 109u, ParsedId, 4u, 7u);
					CoroutineHandle = CoroutineRunner.StartCoroutine(LoadSprite(ResourceName, loadHandle, Relay.Callback));
					if (!Disposed)
					{
						State = 8;
					}
					return false;
				}
				State = -1;
				return false;
			case 2:
				State = -1;
				return false;
			default:
				return false;
			}
		}

		public void ThrowNotSupported4()
		{
			throw new NotSupportedException();
		}

		[SpecialName]
		private object GetCurrent16()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Clears Disposed but leaves State at -1, so the next Load call still ends immediately.
		/// </summary>
		public void ClearDisposed3()
		{
			Disposed = false;
			State = -1;
		}
	}
}
