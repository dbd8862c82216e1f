/*
 * Declares nested helper types of the static PurchaseFlow class that drive its coroutine steps and
 * callbacks. ConsumptionCancelIterator is an enumerator whose stepping methods all end it at once.
 * CheckSettlementIterator only declares state fields here. CoroutineIterator runs a small state
 * machine that starts popup and FinishPurchaseRoutine coroutines on the BillingManager singleton,
 * and passes methods of a LoopFlags object as callbacks so that popup responses set or clear a
 * ready flag and a shared static cancel flag. ApiRequestState lets a callback that takes one
 * object argument forward to a stored parameterless Action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public static partial class PurchaseFlow
{
	/// <summary>
	/// An enumerator that never yields an element: MoveNext moves straight to the finished state
	/// and returns false, so a foreach over it ends at once without reading Current.
	/// </summary>
	private sealed class ConsumptionCancelIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// The single value behind both Current properties and every ReadCurrent method. Nothing in
		/// this class assigns it, so it holds whatever an outside caller stored, or null by
		/// default.
		/// </summary>
		internal object CurrentValue;

		internal bool IsDisposed;

		/// <summary>
		/// -1 is the finished state. Every stepping method writes -1 before it returns, whatever
		/// the previous value was.
		/// </summary>
		internal int StateIndex;

		[DebuggerHidden]
		public void Dispose()
		{
		}

		[DebuggerHidden]
		public void Reset()
		{
			// Rewinding is not supported, so enumerating again needs a new instance.
			throw new NotSupportedException();
		}

		public bool MoveNext()
		{
			// Moves to the finished state even on the first call. Returning false means a caller
			// never gets an element.
			StateIndex = -1;
			return false;
		}

		[DebuggerHidden]
		object IEnumerator<object>.Current => CurrentValue;

		[DebuggerHidden]
		object IEnumerator.Current => CurrentValue;

		/// <summary>
		/// Returns the same CurrentValue as the Current properties. Every ReadCurrent method in
		/// this class does the same thing.
		/// </summary>
		private object ReadCurrent13()
		{
			return CurrentValue;
		}

		private object ReadCurrent15()
		{
			return CurrentValue;
		}

		private object ReadCurrent19()
		{
			return CurrentValue;
		}

		private object ReadCurrent18()
		{
			return CurrentValue;
		}

		/// <summary>
		/// Throws on every call, like Reset. The other ThrowNotSupported methods behave the same
		/// way.
		/// </summary>
		[DebuggerHidden]
		public void ThrowNotSupported8()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Has an empty body, like Dispose, so calling it changes no state.
		/// </summary>
		[DebuggerHidden]
		public void DoNothing2()
		{
		}

		[DebuggerHidden]
		public void DoNothing3()
		{
		}

		/// <summary>
		/// Behaves exactly like MoveNext: it sets the finished state and reports no element.
		/// </summary>
		public bool CheckEmptyRepeat()
		{
			StateIndex = -1;
			return false;
		}

		[DebuggerHidden]
		public void ThrowNotSupported6()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrent06()
		{
			return CurrentValue;
		}

		[DebuggerHidden]
		public void DoNothing5()
		{
		}

		[DebuggerHidden]
		public void ThrowNotSupported5()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrent11()
		{
			return CurrentValue;
		}

		[DebuggerHidden]
		public void ThrowNotSupported7()
		{
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public void ThrowNotSupported1()
		{
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public void DoNothing1()
		{
		}

		public bool CheckEmptyStart()
		{
			StateIndex = -1;
			return false;
		}

		/// <summary>
		/// Unlike the other Check methods, this one returns true while it still sets StateIndex to
		/// -1. A caller that then reads Current gets CurrentValue as it stands.
		/// </summary>
		public bool CheckEmptyHasNext()
		{
			StateIndex = -1;
			return true;
		}

		[DebuggerHidden]
		public void DoNothing4()
		{
		}

		private object ReadCurrent17()
		{
			return CurrentValue;
		}

		[DebuggerHidden]
		public void ThrowNotSupported4()
		{
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public void ThrowNotSupported9()
		{
			throw new NotSupportedException();
		}

		public bool CheckEmptyLoop()
		{
			StateIndex = -1;
			return false;
		}

		[DebuggerHidden]
		public void ThrowNotSupported3()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Same result as CheckEmptyStart: StateIndex becomes -1 and the method returns false.
		/// </summary>
		public bool CheckEmptyEnd()
		{
			StateIndex = -1;
			return false;
		}

		public void ThrowNotSupported2()
		{
			throw new NotSupportedException();
		}

		private object ReadCurrent01()
		{
			return CurrentValue;
		}

		private object ReadCurrent02()
		{
			return CurrentValue;
		}

		private object ReadCurrent03()
		{
			return CurrentValue;
		}

		private object ReadCurrent04()
		{
			return CurrentValue;
		}

		private object ReadCurrent05()
		{
			return CurrentValue;
		}

		private object ReadCurrent07()
		{
			return CurrentValue;
		}

		private object ReadCurrent08()
		{
			return CurrentValue;
		}

		private object ReadCurrent09()
		{
			return CurrentValue;
		}

		private object ReadCurrent10()
		{
			return CurrentValue;
		}

		private object ReadCurrent12()
		{
			return CurrentValue;
		}

		private object ReadCurrent14()
		{
			return CurrentValue;
		}

		private object ReadCurrent16()
		{
			return CurrentValue;
		}

		private object ReadCurrent20()
		{
			return CurrentValue;
		}

		private object ReadCurrent21()
		{
			return CurrentValue;
		}
	}

	private sealed partial class CheckSettlementIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Only fields are declared in this part of the class. The inputs are an untyped item list,
		/// a request id, a name-to-index map, a path array and a callback that receives a bool. The
		/// enumerator bookkeeping is CurrentValue, IsDisposed and State.
		/// </summary>
		internal ArrayList LoadedItems;

		internal ulong RequestId;

		internal Dictionary<string, int> IndexByName;

		internal string[] Paths;

		internal Action<bool> OnComplete;

		internal object CurrentValue;

		internal bool IsDisposed;

		internal int State;

		/// <summary>
		/// Private objects that hold the state of one run. They are kept apart from the internal
		/// input fields above.
		/// </summary>
		private PageLoadState context;

		private BundleLoadState bundleLoad;

		private InventoryCallbacks callbacks;
	}

	private sealed partial class CoroutineIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Holds the flag that CoroutineIterator polls. Its methods are passed as delegates to
		/// ShowErrorPopup and FinishPurchaseRoutine, so a response can change IsReady later. Writes
		/// to isUserCanceled go to a static field outside this class, so every LoopFlags instance
		/// sees the same value.
		/// </summary>
		private sealed class LoopFlags
		{
			/// <summary>
			/// Written by the callbacks below. MoveNext43 sets it directly in state 1 and reads it
			/// in states 2 and 3.
			/// </summary>
			internal bool IsReady;

			/// <summary>
			/// Every Show method follows this pattern: a popup built from two catalog texts, one of
			/// this object's methods as the callback, and null as the last argument. Only the texts
			/// and the chosen callback differ.
			/// </summary>
			internal void ShowStoryPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("storyID", "id"), TextCatalog.GetText("atk", "userID"), ClearFlag, null);
			}

			/// <summary>
			/// Clears IsReady and sets the shared cancel flag. The ClearFlagEnableGlobal methods,
			/// ClearFlagSetGlobal and ClearFlagAllowOverride do exactly the same.
			/// </summary>
			internal void ClearReadyAllowOverride()
			{
				IsReady = false;
				isUserCanceled = true;
			}

			internal void ShowLevelRewardPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("level", "presentType"), TextCatalog.GetText("\n", "first_rewards"), ClearFlag, null);
			}

			/// <summary>
			/// Touches only IsReady and leaves isUserCanceled as it was. The many other single-flag
			/// Clear and Set methods differ only in the value they write.
			/// </summary>
			internal void ClearReady()
			{
				IsReady = false;
			}

			internal void ShowDeletePurchasePopup()
			{
				ShowErrorPopup(TextCatalog.GetText("1", "cardstory_story_title"), TextCatalog.GetText("DeletePurchase Success", "criticalType"), MarkFlagSet, null);
			}

			internal void SetReady()
			{
				IsReady = true;
			}

			internal void ClearFlagEnableGlobalA()
			{
				IsReady = false;
				isUserCanceled = true;
			}

			internal void ShowResultPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("Base Layer.Result", "title"), TextCatalog.GetText("card_lv", "card_rate"), ClearFlagPlain, null);
			}

			internal void RaiseReady()
			{
				IsReady = true;
			}

			internal void ResetReady()
			{
				IsReady = false;
			}

			internal void ArmReady()
			{
				IsReady = true;
			}

			internal void ShowSkillNamePopup()
			{
				ShowErrorPopup(TextCatalog.GetText("card_skill_name", "end_datetime"), TextCatalog.GetText("skinship/breakawayCardList", "PopupShopAgeCheck"), ClearFlagAbort, null);
			}

			internal void ClearFlag()
			{
				IsReady = false;
			}

			/// <summary>
			/// Clears both flags, so code that later reads isUserCanceled sees no cancel even if an
			/// earlier callback set it.
			/// </summary>
			internal void ResetBothFlagsA()
			{
				IsReady = false;
				isUserCanceled = false;
			}

			internal void ClearFlagAllowOverride()
			{
				IsReady = false;
				isUserCanceled = true;
			}

			internal void ResetBothFlagsB()
			{
				IsReady = false;
				isUserCanceled = false;
			}

			internal void ShowBpErrorPopup()
			{
				ShowErrorPopup(TextCatalog.GetText(".", "beforeMaxBp"), TextCatalog.GetText("skinship/", "billing_useid_error_ttl"), ClearFlagQuiet, null);
			}

			internal void MarkFlagSet()
			{
				IsReady = true;
			}

			internal void ClearFlagOnly()
			{
				IsReady = false;
			}

			internal void ResetBothFlagsC()
			{
				IsReady = false;
				isUserCanceled = false;
			}

			internal void ShowBpConsumptionPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("battlemenu_troopselect_bp_consumption", "com_btn_s_gray"), TextCatalog.GetText("battle_result_eventpoint_point_format", "form"), SetFlagSignal, null);
			}

			internal void SetFlagTrue()
			{
				IsReady = true;
			}

			internal void ClearFlagPlain()
			{
				IsReady = false;
			}

			/// <summary>
			/// Marks the object ready and clears the shared cancel flag. MoveNext43 passes
			/// SetFlagClearGlobalE, which does the same, as a FinishPurchaseRoutine callback.
			/// </summary>
			internal void SetFlagClearGlobalA()
			{
				IsReady = true;
				isUserCanceled = false;
			}

			internal void ClearFlagQuiet()
			{
				IsReady = false;
			}

			internal void ClearFlagSilent()
			{
				IsReady = false;
			}

			internal void ClearFlagEnableGlobalB()
			{
				IsReady = false;
				isUserCanceled = true;
			}

			/// <summary>
			/// Sets both flags. The other SetBothFlags methods are identical.
			/// </summary>
			internal void SetBothFlagsA()
			{
				IsReady = true;
				isUserCanceled = true;
			}

			internal void ShowEventSelectPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("MenuEventSelect", "item_name"), TextCatalog.GetText("userID", "mstEventID"), ClearFlagAfterPopup, null);
			}

			internal void SetFlagClearGlobalB()
			{
				IsReady = true;
				isUserCanceled = false;
			}

			internal void ClearFlagSetGlobal()
			{
				IsReady = false;
				isUserCanceled = true;
			}

			internal void ShowQuestEmptyPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("クエストがありません。\n再度入りなおしてください。", "shop_minor_popup_content1"), TextCatalog.GetText("common_ask_use_really", "gachaResultList"), ClearFlagDeferred, null);
			}

			internal void ShowRaidBossPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("name", "mst_raid_boss_id"), TextCatalog.GetText("friendType", "wait"), SetFlagTrue, null);
			}

			internal void ShowUserBpPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("user_bp", "mstMainStoryID"), TextCatalog.GetText("）", "common_no"), SetFlagHandled, null);
			}

			internal void ResetBothFlagsD()
			{
				IsReady = false;
				isUserCanceled = false;
			}

			internal void ClearFlagDeferred()
			{
				IsReady = false;
			}

			internal void SetBothFlagsB()
			{
				IsReady = true;
				isUserCanceled = true;
			}

			internal void SetFlagClearGlobalC()
			{
				IsReady = true;
				isUserCanceled = false;
			}

			internal void ShowCardStoryPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("mstCardStoryID", "skinshipPoint3"), TextCatalog.GetText("unit_skill_name", "利用規約・プライバシーポリシー"), SetReady, null);
			}

			internal void ClearFlagLate()
			{
				IsReady = false;
			}

			internal void ResetBothFlagsE()
			{
				IsReady = false;
				isUserCanceled = false;
			}

			internal void SetBothFlagsC()
			{
				IsReady = true;
				isUserCanceled = true;
			}

			internal void ShowOptionMenuPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("option_menu_popuptitel", "user_nickname"), TextCatalog.GetText("back_menu", "effect_param"), ArmReady, null);
			}

			internal void ShowBackDataPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("back_data", "file_name"), TextCatalog.GetText("Base Layer.Start", "In"), SetReady, null);
			}

			internal void ShowCharaDebugPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("charaName", "senburadebug"), TextCatalog.GetText("mstCardID", "mstCardID"), SetFlagLast, null);
			}

			internal void ClearFlagEnableGlobalC()
			{
				IsReady = false;
				isUserCanceled = true;
			}

			internal void SetBothFlagsD()
			{
				IsReady = true;
				isUserCanceled = true;
			}

			internal void ShowBackDataTextPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("backData", "getBefPointText"), TextCatalog.GetText("0000", "voice/main/"), ArmReady, null);
			}

			internal void SetBothFlagsE()
			{
				IsReady = true;
				isUserCanceled = true;
			}

			internal void SetFlagClearGlobalD()
			{
				IsReady = true;
				isUserCanceled = false;
			}

			internal void ClearFlagLatest()
			{
				IsReady = false;
			}

			internal void SetFlagOnly()
			{
				IsReady = true;
			}

			internal void ClearFlagEnableGlobalD()
			{
				IsReady = false;
				isUserCanceled = true;
			}

			internal void ClearFlagFinal()
			{
				IsReady = false;
			}

			internal void ShowBackMenuPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("back_menu", "beforeMaxBp"), TextCatalog.GetText("common_item_count_ko", "start_datetime"), ClearFlagFinal, null);
			}

			internal void ResetBothFlagsF()
			{
				IsReady = false;
				isUserCanceled = false;
			}

			internal void SetFlagSignal()
			{
				IsReady = true;
			}

			internal void ClearFlagAbort()
			{
				IsReady = false;
			}

			internal void SetFlagReady()
			{
				IsReady = true;
			}

			internal void ShowBillingFinishPopup()
			{
				// Its callback is ClearFlagFinal, so dismissing this popup leaves IsReady false.
				ShowErrorPopup(TextCatalog.GetText("billing_finish", "購入完了"), TextCatalog.GetText("billing_untreated_finish_message", "未処理の戦刻石を購入しました"), ClearFlagFinal, null);
			}

			internal void ClearFlagEnableGlobalE()
			{
				IsReady = false;
				isUserCanceled = true;
			}

			internal void ShowTakeOverPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("PopupTakeOver", "mst_personal_status"), TextCatalog.GetText("_", "common_no"), SetFlagDone, null);
			}

			internal void ClearFlagAfterPopup()
			{
				IsReady = false;
			}

			internal void ClearFlagGuard()
			{
				IsReady = false;
			}

			internal void SetFlagHandled()
			{
				IsReady = true;
			}

			internal void SetFlagClearGlobalE()
			{
				IsReady = true;
				isUserCanceled = false;
			}

			internal void ShowEvolutionPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("evolutionDetail", "profile_name_change_popup_title"), TextCatalog.GetText("id_token", "[{0}]{1}"), ClearFlagOnly, null);
			}

			internal void ShowLoginBonusPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("eventLoginBonusDataList", "userID"), TextCatalog.GetText("battle_raidlose_title", "title"), ClearFlagStop, null);
			}

			internal void SetFlagOn()
			{
				IsReady = true;
			}

			internal void ShowVideoErrorPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("limit_time", "！！！動画再生エラー！！！\nコールバックを実行します"), TextCatalog.GetText("back_data", "PopupNews"), ArmReady, null);
			}

			internal void SetFlagClearGlobalF()
			{
				IsReady = true;
				isUserCanceled = false;
			}

			internal void ClearFlagEnableGlobalF()
			{
				IsReady = false;
				isUserCanceled = true;
			}

			internal void ClearFlagEnableGlobalG()
			{
				IsReady = false;
				isUserCanceled = true;
			}

			internal void ShowCardFilePopup()
			{
				ShowErrorPopup(TextCatalog.GetText("card", "battleselect_pvp"), TextCatalog.GetText("file:///", "option_news_title"), ResetReady, null);
			}

			internal void ClearFlagEnableGlobalH()
			{
				IsReady = false;
				isUserCanceled = true;
			}

			internal void SetBothFlagsF()
			{
				IsReady = true;
				isUserCanceled = true;
			}

			/// <summary>
			/// Passes SetFlagOnly, so a response sets IsReady without touching the cancel flag.
			/// </summary>
			internal void ShowConnectionFailedPopup()
			{
				ShowErrorPopup(TextCatalog.GetText("通信に失敗しました\nタイトルに戻ります。", "limit_add_max_level"), TextCatalog.GetText("mst_raid_boss_id", "enemyUserID"), SetFlagOnly, null);
			}

			internal void ClearFlagEnd()
			{
				IsReady = false;
			}

			internal void SetFlagLast()
			{
				IsReady = true;
			}

			internal void ShowVoiceTypePopup()
			{
				ShowErrorPopup(TextCatalog.GetText("type", "unit_voice_type"), TextCatalog.GetText("All", "BpRecoverTime"), ClearFlagPlain, null);
			}

			internal void SetFlagDone()
			{
				IsReady = true;
			}

			internal void ClearFlagDone()
			{
				IsReady = false;
			}

			internal void ShowMegaBytePopup()
			{
				ShowErrorPopup(TextCatalog.GetText(" MB", "unionGachaList"), TextCatalog.GetText("百", "bg_new"), SetFlagLast, null);
			}

			internal void SetFlagClearGlobalG()
			{
				IsReady = true;
				isUserCanceled = false;
			}

			internal void ClearFlagStop()
			{
				IsReady = false;
			}

			internal void SetFlagStart()
			{
				IsReady = true;
			}

			internal void ResetBothFlagsG()
			{
				IsReady = false;
				isUserCanceled = false;
			}

			internal void SetBothFlagsG()
			{
				IsReady = true;
				isUserCanceled = true;
			}

			/// <summary>
			/// Same effect as SetFlagClearGlobalA: ready true, cancel false.
			/// </summary>
			internal void SetFlagClearGlobalH()
			{
				IsReady = true;
				isUserCanceled = false;
			}
		}

		/// <summary>
		/// Setting IsDisposed stops MoveNext43 from storing its next state after a yield. With
		/// state at -1, the following call returns false.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			state = -1;
		}

		/// <summary>
		/// Saves the state and sets -1 first, so a step that throws leaves the iterator finished.
		/// Trace: state 0 sets current to the popup coroutine, moves to 1 and returns true. The
		/// next call sets current to the FinishPurchaseRoutine coroutine, moves back to 0 and
		/// returns true, so the steps cycle 0, 1, 0.
		/// </summary>
		public bool MoveNext43()
		{
			int previousState = state;
			state = -1;
			switch (previousState)
			{
			case 0:
				// A fresh LoopFlags is made on each pass through state 0. Callbacks bound in an
				// earlier pass still point at the older object.
				flags = new LoopFlags();
				// The delegate is created once and reused on later passes. NoOpAction10 is empty,
				// so closing this popup triggers nothing.
				if (cachedAction == null)
				{
					cachedAction = NoOpAction10;
				}
				// Under Unity's coroutine scheduler, yielding the Coroutine returned by
				// StartCoroutine makes this iterator wait until the popup routine has finished.
				current = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(ShowErrorPopupRoutine(TextCatalog.GetText("option_sns_url_android_twitter", "00000"), TextCatalog.GetText("tutorial/helpList", "chara_new"), cachedAction, null));
				// After Dispose, state stays -1 and the iterator ends on its next call.
				if (!IsDisposed)
				{
					state = 1;
				}
				return true;
			case 1:
				// Set before FinishPurchaseRoutine starts. The routine's callbacks can then
				// overwrite it: ShowOptionMenuPopup's ArmReady sets it true, and
				// SetFlagClearGlobalE sets it true and clears the cancel flag.
				flags.IsReady = true;
				current = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(FinishPurchaseRoutine(flags.ShowOptionMenuPopup, flags.SetFlagClearGlobalE));
				if (!IsDisposed)
				{
					state = 0;
				}
				return true;
			case 2:
			case 3:
				// If ready, the iterator yields null, which a Unity coroutine treats as waiting
				// one frame, then restarts at state 0. If not ready, it falls through and ends.
				if (flags.IsReady)
				{
					current = null;
					if (!IsDisposed)
					{
						state = 0;
					}
					return true;
				}
				// State is already -1 here. The break leads to return false, which ends the
				// enumeration.
				state = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// Returns the same current value that MoveNext43 yields. ReadCurrent2 and ReadCurrent3 are
		/// identical.
		/// </summary>
		private object ReadCurrent1()
		{
			return current;
		}

		[DebuggerHidden]
		public void Reset43()
		{
			// Throws on every call, so this iterator cannot be rewound.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Empty static methods. Passing one as a callback means the response is ignored.
		/// </summary>
		private static void NoOpStaticA()
		{
		}

		private static void NoOpAction10()
		{
		}

		private object ReadCurrent2()
		{
			return current;
		}

		private object ReadCurrent3()
		{
			return current;
		}

		private static void NoOpStaticB()
		{
		}
	}

	/// <summary>
	/// Stores one Action so that a callback shape taking one object argument can run a
	/// parameterless action.
	/// </summary>
	private sealed class ApiRequestState
	{
		/// <summary>
		/// May be null. Every InvokeCallback method checks it first, so a missing callback is a
		/// silent no-op rather than a NullReferenceException.
		/// </summary>
		internal Action callback;

		/// <summary>
		/// The object argument is ignored. Every InvokeCallback method in this class has this same
		/// body.
		/// </summary>
		internal void InvokeCallback11(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback13(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback01(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback02(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback12(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback03(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback14(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback04(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback05(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback06(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback07(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback15(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback08(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback16(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback17(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback18(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback19(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback20(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback09(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		internal void InvokeCallback21(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// Behaves the same as InvokeCallback11: it runs callback once if set and ignores its
		/// argument.
		/// </summary>
		internal void InvokeCallback10(object IKBIJCEGAAI)
		{
			if (callback != null)
			{
				callback();
			}
		}
	}
}
