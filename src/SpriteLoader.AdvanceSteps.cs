/*
 * Runs sprite loads as step methods that an outer enumerator calls one step at a time. Each step
 * reads the shared state field and sets it to -1 before it branches. From state 0, a step starts a
 * load on SpriteLoader.CoroutineRunner, keeps the started coroutine in Current, and stores the
 * next state. SpriteLoadEnumerator5 picks one loader by Category and routes its result through a
 * CallbackClosure relay to OnLoaded. SpriteLoadIterator5 first tries a path built from CharaId;
 * only if no sprite comes back does its next step start a load of a fixed path. IsDisposed blocks
 * the state from advancing, so a disposed instance returns false on its next step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public static partial class SpriteLoader
{
	private sealed partial class SpriteLoadEnumerator5 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Only state 0 does any work, because state is read and then set to -1 before the switch.
		/// Example: a first call with Category Card starts LoadCardSprite and stores 1. The second
		/// call hits case 1 and returns false, so the caller yields Current exactly once.
		/// </summary>
		public bool MoveNext2()
		{
			int num = state;
			state = -1;
			switch (num)
			{
			case 0:
				break;
			case 1:
			case 2:
			case 3:
				state = -1;
				return false;
			default:
				return false;
			}
			// A new closure per run copies the current OnLoaded reference. If the field is
			// reassigned later, the relay given to the loader still calls the delegate captured
			// here.
			Captured = new CallbackClosure();
			Captured.Owner = this;
			Captured.OnLoaded = OnLoaded;
			// Card, and Item or Billing, go to dedicated loaders keyed by Id. Every other category
			// falls to LoadCategorySprite, which gets the enum's numeric value.
			switch (Category)
			{
			case AppStrings.ItemCategory.Card:
				// Current holds the Unity Coroutine. When an outer coroutine yields it, that
				// coroutine waits until the load finishes before it asks for the next step.
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadCardSprite(Id, Captured.RelayFriendSprite));
				// After Dispose the state stays -1, so the next call returns false even though a
				// load was already started.
				if (!IsDisposed)
				{
					state = 1;
				}
				break;
			case AppStrings.ItemCategory.Item:
			case AppStrings.ItemCategory.Billing:
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadItemSprite(Id, Captured.RelayItemSprite));
				if (!IsDisposed)
				{
					state = 2;
				}
				break;
			default:
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, Captured.RelayAppearSprite));
				if (!IsDisposed)
				{
					state = 4;
				}
				break;
			}
			// Returns true for every category once a load has started. Each state stored above (1,
			// 2 or 4) makes the next call return false.
			return true;
		}

		/// <summary>
		/// Same single-step flow as MoveNext2. It hands RelayBattleSprite to the card loader and
		/// RelayLabelSprite to the default loader, and it stores 6 rather than 4 after a default
		/// load. The next call returns false in every case.
		/// </summary>
		public bool AdvanceCardLoad()
		{
			int num = state;
			state = -1;
			switch (num)
			{
			case 0:
				break;
			case 1:
			case 2:
			case 3:
				state = -1;
				return false;
			default:
				return false;
			}
			Captured = new CallbackClosure();
			Captured.Owner = this;
			Captured.OnLoaded = OnLoaded;
			switch (Category)
			{
			case AppStrings.ItemCategory.Card:
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadCardSprite(Id, Captured.RelayBattleSprite));
				if (!IsDisposed)
				{
					state = 1;
				}
				break;
			case AppStrings.ItemCategory.Item:
			case AppStrings.ItemCategory.Billing:
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadItemSprite(Id, Captured.RelayItemSprite));
				if (!IsDisposed)
				{
					state = 2;
				}
				break;
			default:
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadCategorySprite((int)Category, Captured.RelayLabelSprite));
				if (!IsDisposed)
				{
					state = 6;
				}
				break;
			}
			return true;
		}

		/// <summary>
		/// Every Relay method passes key, handle and sprite to OnLoaded unchanged, null sprites
		/// included. Which relay a step picks therefore does not change what the caller receives.
		/// OnLoaded is called without a null check, so it must be set before any load reports back.
		/// </summary>
		private sealed class CallbackClosure
		{
			internal Action<ulong, AssetHandle, Sprite> OnLoaded;

			internal SpriteLoadEnumerator5 Owner;

			internal void RelayBillingSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayItemSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayStorySprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayFriendSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayEventSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayRaidSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayMenuSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayVoiceSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayCardSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayUnitSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayAppearSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayLabelSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayTitleSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayBattleSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayPvpSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayStageSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayFlagSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}

			internal void RelayPortraitSprite(ulong key, AssetHandle handle, Sprite sprite)
			{
				OnLoaded(key, handle, sprite);
			}
		}
	}

	private sealed partial class SpriteLoadIterator5
	{
		/// <summary>
		/// Key for the current attempt, rewritten for the CharaId path and again for the fallback
		/// path.
		/// </summary>
		internal ulong AssetHash;

		/// <summary>
		/// Input for every Advance method: it is formatted into the first path and passed as the
		/// third argument to both key builders.
		/// </summary>
		internal uint CharaId;

		internal string AssetPath;

		/// <summary>
		/// Caller's callback. A first-path load reaches it only through LoadClosure's null filter;
		/// a fallback load receives it directly.
		/// </summary>
		internal Action<ulong, AssetHandle, Sprite> OnLoaded;

		/// <summary>
		/// Last coroutine started. It stays null until a step starts a load.
		/// </summary>
		internal object Current;

		/// <summary>
		/// Set by Dispose and the MarkDisposed methods, cleared by the ResetLoadState methods.
		/// While it is true, a step still starts its load but leaves State at -1.
		/// </summary>
		internal bool IsDisposed;

		/// <summary>
		/// 0 starts the first load and 1 checks its result. Every other value, including the -1
		/// written at the start of each step, makes a step return false.
		/// </summary>
		internal int State;

		private LoadClosure Holder;

		/// <summary>
		/// Per-run state shared between a step and the callback it hands to LoadSprite. The step in
		/// state 1 reads the result the callback left in LoadedSprite.
		/// </summary>
		private sealed class LoadClosure
		{
			internal Action<ulong, AssetHandle, Sprite> OnLoaded;

			internal Sprite LoadedSprite;

			internal SpriteLoadIterator5 Owner;

			/// <summary>
			/// A missing sprite is kept from the caller, but LoadedSprite is always written, null
			/// included, so state 1 can tell a miss from a hit. Example: if the CharaId path yields
			/// null, OnLoaded is not called and the next step starts the fallback.
			/// </summary>
			internal void ForwardSpriteLoaded03(ulong key, AssetHandle handle, Sprite sprite)
			{
				if (sprite != null)
				{
					OnLoaded(key, handle, sprite);
				}
				LoadedSprite = sprite;
			}
		}

		/// <summary>
		/// Rewinding is not supported. The ResetLoadState methods clear IsDisposed but set State to
		/// -1, so they do not rewind either.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Ends the sequence: State -1 makes the next step return false. IsDisposed stops later
		/// steps from storing a new state.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		public void ThrowUnsupportedA()
		{
			throw new NotSupportedException();
		}

		public void ThrowUnsupportedB()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Clears only the disposed flag. With State at -1, every Advance method still returns
		/// false until State is set back to 0.
		/// </summary>
		public void ResetLoadStateA()
		{
			IsDisposed = false;
			State = -1;
		}

		public void ThrowUnsupportedC()
		{
			throw new NotSupportedException();
		}

		public void ResetLoadStateB()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// Two-step load. Trace: the first call starts the CharaId path and returns true with State
		/// 1. If that load produced a sprite, the second call returns false. Otherwise the second
		/// call starts the fallback and returns true, and the third call returns false because
		/// State is 6.
		/// </summary>
		public bool AdvanceFriendFollow()
		{
			int num = State;
			State = -1;
			switch (num)
			{
			case 0:
				Holder = new LoadClosure();
				Holder.Owner = this;
				Holder.OnLoaded = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackKey(4294967189u, 93u, CharaId, 4u, 3u);
				AssetPath = "friendUserID" + CharaId.ToString("friend_follow_success_title");
				// Starts as null, so the check in state 1 sees only what this load stores.
				Holder.LoadedSprite = null;
				// The closure method is passed instead of OnLoaded, so a miss is recorded rather
				// than reported.
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.ForwardSpriteLoaded03));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1:
				// The == here is UnityEngine.Object's overload, so a destroyed sprite counts as
				// missing, just like a null reference.
				UnityEngine.Object loadedSprite = Holder.LoadedSprite;
				if (loadedSprite == null)
				{
					// The fallback path is the integer zero formatted as text.
					AssetPath = 0.ToString();
					AssetHash = AssetHandle.PackHeader(4294967259u, 4294967281u, CharaId, 5u, 5u);
					// The fallback reports straight to OnLoaded, so its result, even a null
					// sprite, reaches the caller and is not checked again.
					Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.OnLoaded));
					if (!IsDisposed)
					{
						State = 6;
					}
					return true;
				}
				// The sprite was found and already forwarded by ForwardSpriteLoaded03, so nothing
				// else is loaded.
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
		/// Same two steps. The CharaId path is keyed with PackHeader and the fixed fallback with
		/// PackKey. After the fallback starts, State becomes 2, whose case returns false on the
		/// next call.
		/// </summary>
		public bool AdvancePvpMenu()
		{
			int num = State;
			State = -1;
			switch (num)
			{
			case 0:
				Holder = new LoadClosure();
				Holder.Owner = this;
				Holder.OnLoaded = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackHeader(37u, 71u, CharaId, 0u, 0u);
				AssetPath = "pvpmenu_title" + CharaId.ToString("MenuPrefabs/WebviewCommon");
				Holder.LoadedSprite = null;
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.ForwardSpriteLoaded03));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1:
				UnityEngine.Object loadedSprite = Holder.LoadedSprite;
				if (loadedSprite == null)
				{
					AssetPath = "battle_num";
					AssetHash = AssetHandle.PackKey(113u, 122u, CharaId, 0u, 0u);
					Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.OnLoaded));
					if (!IsDisposed)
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
		/// Same two steps, with both keys built by PackHeader. A started fallback leaves State 2,
		/// so the third call returns false.
		/// </summary>
		public bool AdvanceSingleKey()
		{
			int num = State;
			State = -1;
			switch (num)
			{
			case 0:
				Holder = new LoadClosure();
				Holder.Owner = this;
				Holder.OnLoaded = OnLoaded;
				AssetHash = 0uL;
				AssetHash = AssetHandle.PackHeader(4294967170u, 83u, CharaId, 0u, 8u);
				AssetPath = "00" + CharaId.ToString("single");
				Holder.LoadedSprite = null;
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.ForwardSpriteLoaded03));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1:
				UnityEngine.Object loadedSprite = Holder.LoadedSprite;
				if (loadedSprite == null)
				{
					AssetPath = "raid_boss_type";
					AssetHash = AssetHandle.PackHeader(4294967255u, 4294967183u, CharaId, 1u, 3u);
					Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.OnLoaded));
					if (!IsDisposed)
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
		/// Same two steps. The fallback is keyed with PackKey and leaves State at 6, which falls to
		/// the default case and returns false next time.
		/// </summary>
		public bool AdvanceStoryEvent()
		{
			int num = State;
			State = -1;
			switch (num)
			{
			case 0:
				Holder = new LoadClosure();
				Holder.Owner = this;
				Holder.OnLoaded = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackHeader(4294967198u, 4294967210u, CharaId, 8u, 1u);
				AssetPath = "newflag" + CharaId.ToString("appVersion");
				Holder.LoadedSprite = null;
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.ForwardSpriteLoaded03));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1:
				UnityEngine.Object loadedSprite = Holder.LoadedSprite;
				if (loadedSprite == null)
				{
					AssetPath = "story/selectEvent";
					AssetHash = AssetHandle.PackKey(54u, 67u, CharaId, 6u, 6u);
					Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.OnLoaded));
					if (!IsDisposed)
					{
						State = 6;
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

		public void ThrowUnsupportedE()
		{
			throw new NotSupportedException();
		}

		public void ResetLoadStateC()
		{
			IsDisposed = false;
			State = -1;
		}

		public void ThrowUnsupportedF()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// This uses the same two-step pattern for the unit edit key, and returns true after
		/// starting each load.
		/// </summary>
		public bool AdvanceUnitEdit()
		{
			int num = State;
			State = -1;
			switch (num)
			{
			case 0:
				Holder = new LoadClosure();
				Holder.Owner = this;
				Holder.OnLoaded = OnLoaded;
				AssetHash = 1uL;
				AssetHash = AssetHandle.PackHeader(4294967202u, 4294967257u, CharaId, 8u, 2u);
				AssetPath = "unitedit_addalbum_popup_title" + CharaId.ToString("mstMainStoryID");
				Holder.LoadedSprite = null;
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.ForwardSpriteLoaded03));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1:
				UnityEngine.Object loadedSprite = Holder.LoadedSprite;
				if (loadedSprite == null)
				{
					AssetPath = "mainChara";
					// Both keys in this method come from PackHeader. The fallback stores State 2,
					// which ends the sequence on the next call.
					AssetHash = AssetHandle.PackHeader(36u, 68u, CharaId, 5u, 0u);
					Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.OnLoaded));
					if (!IsDisposed)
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
		/// Same two steps. A started fallback stores State 4, so the following call reaches the
		/// default case and returns false.
		/// </summary>
		public bool AdvanceSceneWait()
		{
			int num = State;
			State = -1;
			switch (num)
			{
			case 0:
				Holder = new LoadClosure();
				Holder.Owner = this;
				Holder.OnLoaded = OnLoaded;
				AssetHash = 0uL;
				AssetHash = AssetHandle.PackHeader(4294967172u, 4294967271u, CharaId, 8u, 4u);
				AssetPath = "wait" + CharaId.ToString("load_scene");
				Holder.LoadedSprite = null;
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.ForwardSpriteLoaded03));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1:
				UnityEngine.Object loadedSprite = Holder.LoadedSprite;
				if (loadedSprite == null)
				{
					AssetPath = "Appear_armys";
					AssetHash = AssetHandle.PackKey(27u, 4294967278u, CharaId, 5u, 7u);
					Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.OnLoaded));
					if (!IsDisposed)
					{
						State = 4;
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
		/// Fields start at their defaults, so State is 0 and the first Advance call starts a load.
		/// CharaId and OnLoaded must be set before that call.
		/// </summary>
		[DebuggerHidden]
		public SpriteLoadIterator5()
		{
		}

		/// <summary>
		/// Each GetCurrentValue method returns the last started coroutine, or null before any step
		/// has run.
		/// </summary>
		private object GetCurrentValueC()
		{
			return Current;
		}

		private object GetCurrentValueI()
		{
			return Current;
		}

		private object GetCurrentValueF()
		{
			return Current;
		}

		private object GetCurrentValueA()
		{
			return Current;
		}

		private object GetCurrentValueD()
		{
			return Current;
		}

		private object GetCurrentValueB()
		{
			return Current;
		}

		private object GetCurrentValueK()
		{
			return Current;
		}

		private object GetCurrentValueJ()
		{
			return Current;
		}

		private object GetCurrentValueE()
		{
			return Current;
		}

		private object GetCurrentValueM()
		{
			return Current;
		}

		private object GetCurrentValueL()
		{
			return Current;
		}

		private object GetCurrentValueO()
		{
			return Current;
		}

		private object GetCurrentValueG()
		{
			return Current;
		}

		private object GetCurrentValueH()
		{
			return Current;
		}

		private object GetCurrentValueN()
		{
			return Current;
		}

		public void ThrowUnsupportedD()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same effect as Dispose: the instance is marked disposed and its next step returns false.
		/// </summary>
		public void MarkDisposedA()
		{
			IsDisposed = true;
			State = -1;
		}

		/// <summary>
		/// Like the other ResetLoadState methods, this allows state changes again but does not
		/// restart a load by itself.
		/// </summary>
		public void ResetLoadStateD()
		{
			IsDisposed = false;
			State = -1;
		}

		public void ThrowUnsupportedG()
		{
			throw new NotSupportedException();
		}

		public void ResetLoadStateE()
		{
			IsDisposed = false;
			State = -1;
		}

		public void MarkDisposedB()
		{
			IsDisposed = true;
			State = -1;
		}

		public void ThrowUnsupportedH()
		{
			throw new NotSupportedException();
		}

		public void MarkDisposedC()
		{
			IsDisposed = true;
			State = -1;
		}

		public void MarkDisposedD()
		{
			IsDisposed = true;
			State = -1;
		}

		public void ThrowUnsupportedI()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// This uses the same two-step pattern for the voice key. The fallback is a fixed effect
		/// path, and both loads return true after they start.
		/// </summary>
		public bool AdvanceVoiceEffect()
		{
			int num = State;
			State = -1;
			switch (num)
			{
			case 0:
				Holder = new LoadClosure();
				Holder.Owner = this;
				Holder.OnLoaded = OnLoaded;
				AssetHash = 0uL;
				// The CharaId path is keyed with PackHeader. The fallback in state 1 uses PackKey
				// and stores State 8, which ends the sequence on the next call.
				AssetHash = AssetHandle.PackHeader(4294967278u, 7u, CharaId, 7u, 6u);
				AssetPath = "voice/main/" + CharaId.ToString("deviceCd");
				Holder.LoadedSprite = null;
				Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.ForwardSpriteLoaded03));
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1:
				UnityEngine.Object loadedSprite = Holder.LoadedSprite;
				if (loadedSprite == null)
				{
					AssetPath = "ef_020000001_01";
					AssetHash = AssetHandle.PackKey(70u, 4294967182u, CharaId, 0u, 0u);
					// As with every fallback here, the result goes to OnLoaded without the null
					// filter.
					Current = SpriteLoader.CoroutineRunner.StartCoroutine(SpriteLoader.LoadSprite(AssetPath, AssetHash, Holder.OnLoaded));
					if (!IsDisposed)
					{
						State = 8;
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
	}
}
