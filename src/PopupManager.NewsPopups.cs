/*
 * Opens popups on demand and records each one in the manager's shared open-popup list. Each Show
 * method of the news context builds a PopupNews through InstantiatePopup with a fixed key and
 * flag, opens it, attaches one close handler to its Closed event, and appends it to the static
 * openPopups list. Every numbered close handler ignores its popup argument and runs the context's
 * CloseCallback only when one is set, so the caller decides what follows a close by assigning that
 * callback. The recovery builder repeats the instantiate, open and register sequence for
 * PopupRecovery, but formats catalog text with its currency kind and hands its own Action<int> to
 * Open instead of hooking Closed.
 */
using System;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class NewsContext
	{
		/// <summary>
		/// Creates, opens and registers the enemyHP popup, with the key and the true flag passed
		/// straight to InstantiatePopup.
		/// </summary>
		internal void ShowEnemyHpPopup(PopupManager manager)
		{
			// NewsPopup is overwritten by every Show call, so it only refers to the most recently
			// created popup; earlier popups stay reachable only through openPopups.
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("enemyHP", manager, true);
			NewsPopup.Open();
			// This handler is shared with the damage list and billing popups, so closing any of
			// the three ends in the same CloseCallback call.
			NewsPopup.Closed += OnNewsPopupClosed26;
			// openPopups is static, so the popup is recorded in a list shared across managers
			// rather than one owned by the manager argument.
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// CloseCallback is read when the popup closes, not when it opens, so assigning a different
		/// callback between Show and close changes what runs.
		/// </summary>
		internal void OnNewsPopupClosed05(PopupBase popup)
		{
			// With no callback assigned, closing the popup does nothing further.
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Shared by the invalid-data popup and the PopupNews-key popup, so both closes lead to the
		/// same callback.
		/// </summary>
		internal void OnNewsPopupClosed06(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void ShowCode00Popup(PopupManager manager)
		{
			// Passes false as the flag, unlike the enemyHP popup's true; the rest of the sequence
			// is identical.
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("00", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed20;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void ShowNPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("N", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed04;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Creates, opens and registers the common-confirm popup.
		/// </summary>
		internal void ShowCommonConfirmPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("PopupCommonConfirmMessage", manager, true);
			NewsPopup.Open();
			// Closing this popup goes to HandleNewsOpened rather than a numbered handler, as do
			// the multi and chara ID popups.
			NewsPopup.Closed += HandleNewsOpened;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Shared by the N popup and the instance popup, which differ only in key and in the flag
		/// (true versus false).
		/// </summary>
		internal void OnNewsPopupClosed04(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the title popup with the false flag and routes its close to OnNewsPopupClosed23.
		/// </summary>
		internal void ShowTitlePopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("title", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed23;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Same sequence as the common-confirm popup, with the multi key.
		/// </summary>
		internal void ShowMultiPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("multi", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += HandleNewsOpened;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void ShowReadFilePopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("ReadFile", manager, true);
			NewsPopup.Open();
			// The ReadFile popup is the only Show method here that hooks OnNewsPopupClosed13.
			NewsPopup.Closed += OnNewsPopupClosed13;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Opens the All popup; ShowSpecialButtonPopup reuses the same close handler.
		/// </summary>
		internal void ShowAllPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("All", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed28;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void ShowCharaIdPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("mstCharaID", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += HandleNewsOpened;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Hooked by ShowSaveCorruptPopup, so after the save-data message closes, CloseCallback
		/// decides what happens next.
		/// </summary>
		internal void OnNewsPopupClosed01(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed02(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed03(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the invalid-data popup with the false flag and routes its close to
		/// OnNewsPopupClosed06.
		/// </summary>
		internal void ShowInvalidDataPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("は無効なデータです！", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed06;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Uses the same key and flag as ShowInvalidDataPopup; only the close handler differs,
		/// OnNewsPopupClosed40, which ShowPlusOptionPopup also uses.
		/// </summary>
		internal void ShowInvalidDataOpenPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("は無効なデータです！", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed40;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Shared by the takeover-success and idle-result popups.
		/// </summary>
		internal void OnNewsPopupClosed07(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the mstCardID2 popup with the false flag; its close goes to OnNewsPopupClosed18.
		/// </summary>
		internal void ShowCardId2Popup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("mstCardID2", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed18;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Hooked by the event story select popup.
		/// </summary>
		internal void OnNewsPopupClosed08(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Hooked by the banner popup.
		/// </summary>
		internal void OnNewsPopupClosed09(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Hooked by the item limit popup.
		/// </summary>
		internal void OnNewsPopupClosed10(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Shared by the enable popup (flag true) and the tab-character popup (flag false).
		/// </summary>
		internal void OnNewsPopupClosed11(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed12(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the popup keyed by the Japanese string with the true flag; the send popup shares
		/// its close handler.
		/// </summary>
		internal void ShowYesPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("はい", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed31;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Hooked only by the ReadFile popup in this file.
		/// </summary>
		internal void OnNewsPopupClosed13(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed14(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the possibleFlg popup with the false flag and routes its close to
		/// OnNewsPopupClosed17.
		/// </summary>
		internal void ShowPossibleFlagPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("possibleFlg", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed17;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Opens the movie popup with the true flag; its close goes to OnNewsPopupClosed05.
		/// </summary>
		internal void ShowMovieAlreadyPlayedPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("Movie already played.", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed05;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Opens the rightBtnName popup; its close goes to OnNewsPopupClosed36.
		/// </summary>
		internal void ShowRightButtonPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("rightBtnName", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed36;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed15(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// The key keeps its leading space exactly as written when passed to InstantiatePopup.
		/// </summary>
		internal void ShowInstancePopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>(" instance", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed04;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed16(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the card skill popup; the aggregationFlg popup shares OnNewsPopupClosed25.
		/// </summary>
		internal void ShowCardSkillIdPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("mst_card_skill_id", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed25;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Hooked by the mstCardID2 popup.
		/// </summary>
		internal void OnNewsPopupClosed18(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed17(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the popup keyed "2" with the false flag.
		/// </summary>
		internal void ShowTwoPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("2", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed21;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void ShowEnablePopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("enable", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed11;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Opens the slideU popup; its close goes to OnNewsPopupClosed33.
		/// </summary>
		internal void ShowSlideUpPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("slideU", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed33;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed19(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed20(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed21(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Worked example: if both this popup and the enemyHP popup are opened in turn, NewsPopup
		/// holds only the damage list popup, yet closing either one still runs CloseCallback
		/// through OnNewsPopupClosed26.
		/// </summary>
		internal void ShowDamageListPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("damageList", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed26;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed22(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed23(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed24(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Same key as ShowPlusOptionPopup, but with the true flag and OnNewsPopupClosed30 as its
		/// close handler.
		/// </summary>
		internal void ShowPlusPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("+", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed30;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed25(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Hooked by three Show methods: enemyHP, damageList and TempBillingData_ProductCode.
		/// </summary>
		internal void OnNewsPopupClosed26(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed27(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed28(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed29(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed30(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// The key is passed with its literal {0}; no formatting is applied before
		/// InstantiatePopup.
		/// </summary>
		internal void ShowSpecialButtonPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("com_btn_l_special{0}", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed28;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed31(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed32(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the billing-key popup with the false flag; its close goes to OnNewsPopupClosed26.
		/// </summary>
		internal void ShowTempBillingPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("TempBillingData_ProductCode", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed26;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed33(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed34(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the voice delete popup; it is the only popup here that hooks OnNewsPopupClosed35.
		/// </summary>
		internal void ShowVoiceDeleteAskPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("voice_delete_ask", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed35;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed35(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void ShowTabButtonPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("com_btn_tab_{0}", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed20;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Opens the popup keyed PopupNews with the false flag.
		/// </summary>
		internal void ShowNewsPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("PopupNews", manager, false);
			NewsPopup.Open();
			// Shares OnNewsPopupClosed06 with the invalid-data popup.
			NewsPopup.Closed += OnNewsPopupClosed06;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void ShowEventStorySelectPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("MenuEventStorySelect", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed08;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed36(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void OnNewsPopupClosed37(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the aggregationFlg popup with the true flag and routes its close to
		/// OnNewsPopupClosed25.
		/// </summary>
		internal void ShowAggregationFlagPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("aggregationFlg", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed25;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Opens the story/selectEvent popup; its close goes to OnNewsPopupClosed27.
		/// </summary>
		internal void ShowStorySelectEventPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("story/selectEvent", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed27;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Opens the atkSeNo popup; its close goes to OnNewsPopupClosed22.
		/// </summary>
		internal void ShowAttackSeNoPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("atkSeNo", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed22;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// The key is a single tab character.
		/// </summary>
		internal void ShowTabCharPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("\t", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed11;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void ShowSaveCorruptPopup(PopupManager manager)
		{
			// The whole multi-line message, including its newline escapes, is passed as the key
			// argument.
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("セーブデータが壊れている可能性があります、\nバックアップファイルから読み込みが可能です。\n\n読み込みますか？", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed01;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed38(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		internal void ShowCharaIconPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("charaIcon", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed14;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Opens the popup keyed by a single ideographic comma; its close goes to
		/// OnNewsPopupClosed38.
		/// </summary>
		internal void ShowCommaPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("、", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed38;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Opens the item_limit_count popup with the true flag and routes its close to
		/// OnNewsPopupClosed10.
		/// </summary>
		internal void ShowItemLimitPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("item_limit_count", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed10;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed39(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the banner/ popup with the false flag; its close goes to OnNewsPopupClosed09.
		/// </summary>
		internal void ShowBannerPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("banner/", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed09;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Shares OnNewsPopupClosed40 with ShowInvalidDataOpenPopup.
		/// </summary>
		internal void ShowPlusOptionPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("+", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed40;
			PopupManager.openPopups.Add(NewsPopup);
		}

		internal void OnNewsPopupClosed40(PopupBase popup)
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
		}

		/// <summary>
		/// Opens the takeover-success popup; its close goes to OnNewsPopupClosed07.
		/// </summary>
		internal void ShowTakeoverSuccessPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("data_takeover_regist_success_title", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed07;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Same close handler as the takeover-success popup.
		/// </summary>
		internal void ShowIdleResultPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("Base Layer.Idle_Result", manager, false);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed07;
			PopupManager.openPopups.Add(NewsPopup);
		}

		/// <summary>
		/// Shares OnNewsPopupClosed31 with the popup keyed by the Japanese string.
		/// </summary>
		internal void ShowSendPopup(PopupManager manager)
		{
			NewsPopup = PopupManager.InstantiatePopup<PopupNews>("send", manager, true);
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed31;
			PopupManager.openPopups.Add(NewsPopup);
		}
	}

	private sealed partial class PopupBuilderPrimary
	{
		/// <summary>
		/// Holds the most recently shown recovery popup; each Show method replaces it.
		/// </summary>
		internal PopupRecovery Popup;

		/// <summary>
		/// Formatted into the message and passed to Open; it must be set before any Show call.
		/// </summary>
		internal AppStrings.CurrencyKind Context;

		/// <summary>
		/// Passed to Open as it stands, so the delegate in place at Show time is the one used,
		/// unlike the news context, which reads CloseCallback only at close time.
		/// </summary>
		internal Action<int> OnClosed;

		/// <summary>
		/// Builds the message from catalog text before opening, so the popup receives finished
		/// text.
		/// </summary>
		internal void ShowPlayerRecovery(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("h", manager, false);
			// Context.ToString() gives the enum member's name, or its number if the value has no
			// name; text with a placeholder beyond {0} makes string.Format throw FormatException,
			// since only one argument is supplied.
			string message = string.Format(TextCatalog.GetText("player_id", string.Empty), Context.ToString());
			// Open receives the message, the same currency kind and the close action in one call;
			// no Closed handler is attached here.
			Popup.Open(message, Context, OnClosed);
			// Recorded in the same static list as the news popups.
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Same sequence as ShowPlayerRecovery, using the end_flag text and the mstCardID key.
		/// </summary>
		internal void ShowEndFlagRecovery(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("mstCardID", manager, false);
			string message = string.Format(TextCatalog.GetText("end_flag", string.Empty), Context.ToString());
			Popup.Open(message, Context, OnClosed);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Worked example: if the catalog text were "Use {0}?", the message becomes "Use " plus the
		/// currency kind's member name and "?", with the true flag passed to InstantiatePopup.
		/// </summary>
		internal void ShowLoseRecovery(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("pvp_icon_lose", manager, true);
			string message = string.Format(TextCatalog.GetText("cad_base_skill_yellow", string.Empty), Context.ToString());
			Popup.Open(message, Context, OnClosed);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Same sequence with the info_time key and the true flag; the catalog key is used exactly
		/// as spelled.
		/// </summary>
		internal void ShowInfoTimeRecovery(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("info_time", manager, true);
			string message = string.Format(TextCatalog.GetText("Util/RnderTextureCamera", string.Empty), Context.ToString());
			Popup.Open(message, Context, OnClosed);
			PopupManager.openPopups.Add(Popup);
		}

		/// <summary>
		/// Same sequence with the userID key and the true flag.
		/// </summary>
		internal void ShowUserRecovery(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupRecovery>("userID", manager, true);
			// The catalog key ends in an underscore and is looked up exactly as written.
			string message = string.Format(TextCatalog.GetText("busho_status_card_flame/img_cardflame_", string.Empty), Context.ToString());
			Popup.Open(message, Context, OnClosed);
			PopupManager.openPopups.Add(Popup);
		}
	}
}
