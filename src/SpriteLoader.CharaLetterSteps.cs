#pragma warning disable 414, 219, 168

using System;

using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal ulong AssetHash;

		internal uint ItemIndex;

		internal string AssetKey;

		internal Action<ulong, AssetHandle, Sprite> OnLoaded;

		internal object CoroutineHandle;

		internal bool IsAborted;

		internal int State;

		private CallbackScope Relay;

		/// <summary>
		/// This is a step of a two-stage load. State 0 builds the key and starts the first load.
		/// State 1 retries with a second key if no sprite was stored, unless the load type is
		/// Downloaded. Any other state ends the sequence.
		/// </summary>
		public bool MoveNext49()
		{
			// State is read once and set to -1 before the switch. A call made while this step is
			// still running then lands in the default branch and does no work twice.
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				// A new relay is made on every first step, so a sprite stored by an earlier run
				// can't satisfy the state 1 check.
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 1uL;
				// The hash is packed from the current ItemIndex, so it must be computed before any
				// fallback changes the index.
				AssetHash = AssetHandle.PackKey(4294967224u, 73u, ItemIndex, 3u, 3u);
				AssetKey = "status_total_power" + ItemIndex.ToString("user_name");
				// The existence check runs only for this load type. For other load types the first
				// key is used even if its file is missing.
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					// filePath starts as the whole key, so if ResolvePath leaves it unchanged
					// the check still receives a usable path.
					string filePath = AssetKey;
					string fileName = string.Empty;
					SpriteLoader.ResolvePath(AssetKey, ref filePath, ref fileName);
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileName))
					{
						// The index is reset first because both the fallback hash and the fallback
						// key below are built from it.
						ItemIndex = 0u;
						AssetHash = AssetHandle.PackKey(4294967234u, 4294967277u, ItemIndex, 2u, 8u);
						AssetKey = "selected_card_param" + ItemIndex.ToString("questListType");
					}
				}
				// This is cleared before the load starts, so in state 1 a null means this load
				// delivered nothing.
				Relay.LoadedSprite = null;
				// The first load reports through the relay's handler, which fills LoadedSprite.
				// The retry below passes the caller's callback directly, so it never updates
				// LoadedSprite.
				CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded22));
				// State moves forward only when the run was not aborted. An abort during
				// StartCoroutine leaves State at -1, so the next step ends the run.
				if (!IsAborted)
				{
					State = 1;
				}
				return true;
			case 1u:
				// The retry happens only when no sprite arrived. For example, if the first load
				// stored a sprite, this falls through and the sequence ends with no second load.
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && Relay.LoadedSprite == null)
				{
					ItemIndex = 1u;
					AssetHash = AssetHandle.PackKey(111u, 4294967240u, ItemIndex, 0u, 2u);
					AssetKey = "back_menu" + ItemIndex.ToString("name");
					// The retry handle replaces the first one, so GetCurrent from now on returns
					// the second coroutine.
					CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.Callback));
					if (!IsAborted)
					{
						State = 4;
					}
					return true;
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
		/// This clears the abort flag but also sets State to -1, so it does not restart a load. The
		/// next step ends the sequence.
		/// </summary>
		public void ResumeLoad()
		{
			IsAborted = false;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent()
		{
			// This returns the handle of the most recent StartCoroutine call. It is null until the
			// first step runs.
			return CoroutineHandle;
		}

		/// <summary>
		/// Same two-stage flow as MoveNext49, but it returns true on completion and false while a
		/// load is pending.
		/// </summary>
		public bool LoadErrorRetrySprite()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 0uL;
				AssetHash = AssetHandle.PackHeader(11u, 122u, ItemIndex, 2u, 6u);
				AssetKey = "error_connect_retry_title" + ItemIndex.ToString("chara_name/chara_name_0101");
				// Only the Resources load type checks that the file exists before choosing the
				// first key.
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string filePath = AssetKey;
					string fileName = string.Empty;
					SpriteLoader.ResolvePath(AssetKey, ref filePath, ref fileName);
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileName))
					{
						ItemIndex = 1u;
						AssetHash = AssetHandle.PackKey(4294967251u, 4294967212u, ItemIndex, 1u, 3u);
						AssetKey = "Movie not Playing" + ItemIndex.ToString("PopupSkinShipBreakAwayConfirm");
					}
				}
				Relay.LoadedSprite = null;
				// The first load goes through HandleSpriteLoaded16, which fills the relay's
				// LoadedSprite that state 1 inspects.
				CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded16));
				if (!IsAborted)
				{
					State = 1;
				}
				return false;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && Relay.LoadedSprite == null)
				{
					ItemIndex = 0u;
					AssetHash = AssetHandle.PackKey(4294967211u, 4294967170u, ItemIndex, 6u, 6u);
					AssetKey = "00" + ItemIndex.ToString("present_type");
					CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.Callback));
					if (!IsAborted)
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
		/// Abort sets State to -1 at once, so any further step goes to the default branch. Even if
		/// a load is already running, it will not trigger the retry.
		/// </summary>
		public void AbortLoad()
		{
			IsAborted = true;
			State = -1;
		}

		/// <summary>
		/// In this variant the file-existence fallback runs only when the load type is Downloaded.
		/// The retry in state 1 runs only when it is not Downloaded, so a run never takes both
		/// paths.
		/// </summary>
		public bool LoadBannerSprite()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackHeader(4294967240u, 4294967217u, ItemIndex, 3u, 5u);
				AssetKey = "banner_type" + ItemIndex.ToString("result_reward_title_reward");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetKey;
					string fileName = string.Empty;
					SpriteLoader.ResolvePath(AssetKey, ref filePath, ref fileName);
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileName))
					{
						ItemIndex = 1u;
						AssetHash = AssetHandle.PackKey(4294967185u, 107u, ItemIndex, 4u, 5u);
						AssetKey = "result_busho_plus_lv" + ItemIndex.ToString(" ");
					}
				}
				Relay.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded21));
				if (!IsAborted)
				{
					State = 1;
				}
				return false;
			case 1u:
				// With loadType Downloaded this branch is skipped, and the sequence ends even if
				// no sprite was loaded.
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && Relay.LoadedSprite == null)
				{
					ItemIndex = 0u;
					AssetHash = AssetHandle.PackHeader(15u, 60u, ItemIndex, 2u, 0u);
					AssetKey = "cardParam" + ItemIndex.ToString("albumListIndex");
					CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.Callback));
					if (!IsAborted)
					{
						State = 5;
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

		public void ResumeLoad2()
		{
			IsAborted = false;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent2()
		{
			return CoroutineHandle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent3()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Here the retry is gated on the load type not being Resources, and the method returns
		/// true while a load is pending.
		/// </summary>
		public bool LoadGachaListSprite()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackKey(4294967261u, 44u, ItemIndex, 5u, 7u);
				AssetKey = "gachaListParam" + ItemIndex.ToString("https://stg-app.example");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string filePath = AssetKey;
					string fileName = string.Empty;
					SpriteLoader.ResolvePath(AssetKey, ref filePath, ref fileName);
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileName))
					{
						ItemIndex = 0u;
						AssetHash = AssetHandle.PackKey(4294967263u, 4294967188u, ItemIndex, 8u, 5u);
						AssetKey = "#,0" + ItemIndex.ToString("00");
					}
				}
				Relay.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded17));
				if (!IsAborted)
				{
					State = 1;
				}
				return true;
			case 1u:
				// The existence check above runs only under Resources, and this retry runs only
				// outside it, so each path covers the other load type.
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && Relay.LoadedSprite == null)
				{
					ItemIndex = 1u;
					AssetHash = AssetHandle.PackKey(112u, 81u, ItemIndex, 6u, 5u);
					AssetKey = "option_itemlist_date_limit" + ItemIndex.ToString("common_week_monday");
					CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.Callback));
					if (!IsAborted)
					{
						State = 5;
					}
					return true;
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

		public void ResumeLoad3()
		{
			IsAborted = false;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent4()
		{
			return CoroutineHandle;
		}

		public void ResumeLoad4()
		{
			IsAborted = false;
			State = -1;
		}

		public void ResumeLoad5()
		{
			IsAborted = false;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent5()
		{
			return CoroutineHandle;
		}

		public void AbortLoad2()
		{
			IsAborted = true;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent6()
		{
			return CoroutineHandle;
		}

		public void ResumeLoad6()
		{
			IsAborted = false;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent7()
		{
			return CoroutineHandle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent8()
		{
			return CoroutineHandle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent9()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// The fallback check runs only under Downloaded, and the retry only when the load type is
		/// not Downloaded.
		/// </summary>
		public bool LoadPopupSkinSprite()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackKey(4294967196u, 8u, ItemIndex, 5u, 0u);
				AssetKey = "PopupSkinShipBreakAwayConfirm" + ItemIndex.ToString(" ");
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetKey;
					string fileName = string.Empty;
					SpriteLoader.ResolvePath(AssetKey, ref filePath, ref fileName);
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileName))
					{
						ItemIndex = 1u;
						AssetHash = AssetHandle.PackKey(52u, 119u, ItemIndex, 4u, 3u);
						AssetKey = "shop_age_confirm_billing_over_popup1_content" + ItemIndex.ToString("MoveFile");
					}
				}
				Relay.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded11));
				if (!IsAborted)
				{
					State = 1;
				}
				return false;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && Relay.LoadedSprite == null)
				{
					ItemIndex = 1u;
					AssetHash = AssetHandle.PackKey(4294967277u, 4294967178u, ItemIndex, 3u, 5u);
					AssetKey = "receipt" + ItemIndex.ToString("/");
					CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.Callback));
					if (!IsAborted)
					{
						State = 4;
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

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent10()
		{
			return CoroutineHandle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent11()
		{
			return CoroutineHandle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent12()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Returns true while a load is pending and false once the sequence ends.
		/// </summary>
		public bool LoadStartTimeSprite()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackKey(68u, 18u, ItemIndex, 6u, 6u);
				AssetKey = "startTime" + ItemIndex.ToString("card_rate");
				// Only the Downloaded load type checks for the file before loading.
				if (ResourceManager.loadType == ResourceManager.LoadType.Downloaded)
				{
					string filePath = AssetKey;
					string fileName = string.Empty;
					SpriteLoader.ResolvePath(AssetKey, ref filePath, ref fileName);
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileName))
					{
						ItemIndex = 0u;
						AssetHash = AssetHandle.PackKey(35u, 61u, ItemIndex, 3u, 6u);
						AssetKey = "mstCardID" + ItemIndex.ToString("日");
					}
				}
				Relay.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded10));
				if (!IsAborted)
				{
					State = 1;
				}
				return true;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Downloaded && Relay.LoadedSprite == null)
				{
					ItemIndex = 0u;
					AssetHash = AssetHandle.PackKey(4294967290u, 72u, ItemIndex, 4u, 2u);
					AssetKey = "userAp" + ItemIndex.ToString("_MainTex");
					CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.Callback));
					if (!IsAborted)
					{
						State = 2;
					}
					return true;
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

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent13()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// The first key's existence is checked only under Resources, and the retry is tried only
		/// under other load types.
		/// </summary>
		public bool LoadPlaySprite()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackHeader(41u, 113u, ItemIndex, 1u, 4u);
				AssetKey = "Play" + ItemIndex.ToString("- 所持戦刻石を消費してコンティニューしますか？\n所持戦刻石：{0}個 → <color=#ff3c3c>{1}個</color>");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string filePath = AssetKey;
					string fileName = string.Empty;
					SpriteLoader.ResolvePath(AssetKey, ref filePath, ref fileName);
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileName))
					{
						ItemIndex = 1u;
						AssetHash = AssetHandle.PackKey(50u, 108u, ItemIndex, 2u, 2u);
						AssetKey = "unionSelectIndex" + ItemIndex.ToString("sub_color");
					}
				}
				Relay.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded3));
				if (!IsAborted)
				{
					State = 1;
				}
				return true;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && Relay.LoadedSprite == null)
				{
					ItemIndex = 0u;
					AssetHash = AssetHandle.PackHeader(94u, 4294967219u, ItemIndex, 7u, 2u);
					AssetKey = "]" + ItemIndex.ToString("chapter_list_image");
					CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.Callback));
					if (!IsAborted)
					{
						State = 5;
					}
					return true;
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
		/// It returns false while a load is pending and true when done. The retry is gated on the
		/// load type not being Resources.
		/// </summary>
		public bool LoadEffectSprite()
		{
			uint currentState = (uint)State;
			State = -1;
			switch (currentState)
			{
			case 0u:
				Relay = new CallbackScope();
				Relay.Owner = this;
				Relay.Callback = OnLoaded;
				AssetHash = 0uL;
				AssetHash = AssetHandle.PackKey(4294967249u, 80u, ItemIndex, 6u, 7u);
				AssetKey = "ef_020000001_01" + ItemIndex.ToString("quest_mission_title");
				if (ResourceManager.loadType == ResourceManager.LoadType.Resources)
				{
					string filePath = AssetKey;
					string fileName = string.Empty;
					SpriteLoader.ResolvePath(AssetKey, ref filePath, ref fileName);
					if (!ResourceManager.IsFileExists(filePath, AssetHash, fileName))
					{
						ItemIndex = 1u;
						AssetHash = AssetHandle.PackHeader(4294967196u, 5u, ItemIndex, 6u, 6u);
						AssetKey = "back" + ItemIndex.ToString("mRegisterationId");
					}
				}
				Relay.LoadedSprite = null;
				CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.HandleSpriteLoaded8));
				if (!IsAborted)
				{
					State = 1;
				}
				return false;
			case 1u:
				if (ResourceManager.loadType != ResourceManager.LoadType.Resources && Relay.LoadedSprite == null)
				{
					ItemIndex = 0u;
					AssetHash = AssetHandle.PackHeader(4294967280u, 73u, ItemIndex, 7u, 8u);
					AssetKey = "data_takeover_popup_data_set_btn" + ItemIndex.ToString("<size=42>{0}</size>");
					CoroutineHandle = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetKey, AssetHash, Relay.Callback));
					if (!IsAborted)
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

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent14()
		{
			return CoroutineHandle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent15()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Rewinding is not supported. A new run needs a fresh instance with State 0.
		/// </summary>
		public void Reset48()
		{
			throw new NotSupportedException();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent16()
		{
			return CoroutineHandle;
		}

		public void ResumeLoad7()
		{
			IsAborted = false;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent17()
		{
			return CoroutineHandle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent18()
		{
			return CoroutineHandle;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent19()
		{
			return CoroutineHandle;
		}

		public void ResumeLoad8()
		{
			IsAborted = false;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent20()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// This throws for the same reason as Reset48: there is no way to rewind to state 0.
		/// </summary>
		public void ThrowOnReset()
		{
			throw new NotSupportedException();
		}

		public void AbortLoad3()
		{
			IsAborted = true;
			State = -1;
		}

		public void AbortLoad4()
		{
			IsAborted = true;
			State = -1;
		}

		/// <summary>
		/// Dispose has the same effect as an abort, so no pending step can start a retry
		/// afterwards.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			IsAborted = true;
			State = -1;
		}

		[System.Runtime.CompilerServices.SpecialName]
		private object GetCurrent21()
		{
			return CoroutineHandle;
		}

		public void AbortLoad5()
		{
			IsAborted = true;
			State = -1;
		}

		public void AbortLoad6()
		{
			IsAborted = true;
			State = -1;
		}
	}
}
