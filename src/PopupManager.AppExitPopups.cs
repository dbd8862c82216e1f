/*
 * Opens popups through three nested helper classes, each holding a popup's arguments in its own
 * fields and offering one Show method per prefab key. Every Show method gets an instance from
 * PopupManager.InstantiatePopup under a fixed string key, passes the stored fields to that
 * instance's Open, and appends it to openPopups. openPopups is used without an instance, so it is
 * a static member shared by all three helpers. Callers set the fields first and then call a Show
 * method, because the fields are read at call time.
 */
using System;
using UnityEngine;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
	private sealed partial class ConfirmContext
	{
		/// <summary>
		/// Only Text, Body and OnConfirm come from the context; the third and sixth Open arguments
		/// are null, and the fourth and seventh are literals. Here they are 1 and 0, the same
		/// pattern as the nickname and tips methods.
		/// </summary>
		internal void ShowSelectedCardPopup(PopupManager manager)
		{
			// Message is overwritten on every Show call. After two calls on one context it refers
			// only to the newest popup, while both instances remain in openPopups.
			Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("selected_card_id", manager, false);
			Message.Open(Text, Body, null, 1, OnConfirm, null, 0);
			// The popup is added only after Open returns, so if Open throws, the instance is never
			// recorded in openPopups.
			openPopups.Add(Message);
			// Raycast state is applied last, from the context's RaycastEnabled value.
			// ConfirmContext methods make this call, but the AppExitContext and
			// FriendListPopupBuilder methods do not.
			Message.SetWindowsRaycast(RaycastEnabled);
		}

		internal void ShowNicknamePopup(PopupManager manager)
		{
			Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("userNickname", manager, false);
			Message.Open(Text, Body, null, 1, OnConfirm, null, 0);
			openPopups.Add(Message);
			Message.SetWindowsRaycast(RaycastEnabled);
		}

		/// <summary>
		/// Unlike the first two methods, this passes true as the third InstantiatePopup argument
		/// and 0 as Open's fourth argument.
		/// </summary>
		internal void ShowBlankPopup(PopupManager manager)
		{
			Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("_", manager, true);
			Message.Open(Text, Body, null, 0, OnConfirm, null, 0);
			openPopups.Add(Message);
			Message.SetWindowsRaycast(RaycastEnabled);
		}

		/// <summary>
		/// The only ConfirmContext method that passes 0 for Open's fourth argument together with 1
		/// for its seventh.
		/// </summary>
		internal void ShowZeroCodePopup(PopupManager manager)
		{
			Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("000000000", manager, false);
			Message.Open(Text, Body, null, 0, OnConfirm, null, 1);
			openPopups.Add(Message);
			Message.SetWindowsRaycast(RaycastEnabled);
		}

		internal void ShowTipsPopup(PopupManager manager)
		{
			Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("tips", manager, true);
			Message.Open(Text, Body, null, 1, OnConfirm, null, 0);
			openPopups.Add(Message);
			Message.SetWindowsRaycast(RaycastEnabled);
		}

		/// <summary>
		/// Uses the same literals as the blank and zero-amount methods: true for InstantiatePopup's
		/// third argument, and 0 and 0 for Open's fourth and seventh.
		/// </summary>
		internal void ShowCharaDataListPopup(PopupManager manager)
		{
			Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("charaDataList", manager, true);
			Message.Open(Text, Body, null, 0, OnConfirm, null, 0);
			openPopups.Add(Message);
			Message.SetWindowsRaycast(RaycastEnabled);
		}

		internal void ShowZeroAmountPopup(PopupManager manager)
		{
			Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("0.00", manager, true);
			Message.Open(Text, Body, null, 0, OnConfirm, null, 0);
			openPopups.Add(Message);
			Message.SetWindowsRaycast(RaycastEnabled);
		}

		/// <summary>
		/// The only ConfirmContext method that passes 1 for both Open's fourth and seventh
		/// arguments.
		/// </summary>
		internal void ShowRaidBossTypePopup(PopupManager manager)
		{
			Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("raid_boss_type", manager, true);
			Message.Open(Text, Body, null, 1, OnConfirm, null, 1);
			openPopups.Add(Message);
			Message.SetWindowsRaycast(RaycastEnabled);
		}
	}

	/// <summary>
	/// Carries a full set of Open arguments, including Detail, OnCancel, Mode and Flags. Unlike
	/// ConfirmContext, every popup it opens takes all seven arguments from fields set by the caller
	/// rather than from literals.
	/// </summary>
	private sealed class AppExitContext
	{
		/// <summary>
		/// Replaced on every Show call, so it refers only to the latest popup; earlier instances
		/// remain reachable through openPopups.
		/// </summary>
		internal PopupCommonConfirmMessage Popup;

		internal string Text;

		internal string Title;

		internal string Detail;

		/// <summary>
		/// Forwarded unchanged as Open's fourth argument, and no range is checked here.
		/// </summary>
		internal int Mode;

		/// <summary>
		/// Passed to Open as given, with no null check in this class.
		/// </summary>
		internal Action OnConfirm;

		/// <summary>
		/// Forwarded as Open's sixth argument. ConfirmContext always passes null in this position
		/// instead.
		/// </summary>
		internal Action OnCancel;

		/// <summary>
		/// Forwarded unchanged as Open's last argument.
		/// </summary>
		internal int Flags;

		/// <summary>
		/// Every Show method in this class repeats the same three steps. They differ only in the
		/// key and the true or false third argument to InstantiatePopup.
		/// </summary>
		internal void ShowPersonalBonusIdsPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("personal_bonus_ids", manager, false);
			// All seven fields are read here, so they must be assigned before the call. Any field
			// left unset is passed as null or 0.
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			// No SetWindowsRaycast call follows the registration, unlike the ConfirmContext
			// methods.
			openPopups.Add(Popup);
		}

		internal void ShowPaidOnlyPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("paid_only", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowFavoriteCharaPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("correlation/favoriteChara", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowBattleResultEventPointPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("battle_result_eventpoint_title", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowImageThumbnailPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("img_thum_{0:D2}", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowRandomKeyPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("wYgkYPjTHDsY2gAhFDWdES", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowBottleTypePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("bottleType", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowUnitEditUnsavedPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("unitedit_not_save_text", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowHundredPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("百", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowMessageStartTimePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("message_start_time", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowIdPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("id", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowCardThumbnailPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("MenuPrefabs/CardThumnail", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Passes the same key and the same true argument as ShowOpenMenuWithOpenPopup, so the two
		/// methods make identical calls.
		/// </summary>
		internal void ShowOpenMenuPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("open_menu", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowTintColorPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("_TintColor", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Passes false as the third InstantiatePopup argument, then opens and registers the popup
		/// the same way as the other methods.
		/// </summary>
		internal void ShowAppExitPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupAppExit", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowDownloadTextTypePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("dl_txt_type", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowMissionCompletePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("mission_all_complete_title", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Makes exactly the calls ShowOpenMenuPopup makes, from the same fields.
		/// </summary>
		internal void ShowOpenMenuWithOpenPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("open_menu", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowBgmPlayPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("bgm_play", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowBattleComeBackPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("battleComeBackID", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowApiHealPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("APIHeal", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowSkinshipPointPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("skinshipPoint3", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowCharaPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("chara", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// The key is a literal message string, and it is passed to InstantiatePopup the same way
		/// as the short keys.
		/// </summary>
		internal void ShowPendingPaymentPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("未処理の決済アイテムがあるため、\n決済処理を再開します。\n\n※この処理による新たな課金は発生いたしません。", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowPersonalStatusNamePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("personal_status_name", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowSlashSeparatedPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("{0}/{1}", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowTutorialTextPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("tutorial/tul_text_", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowStillStoryClassPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("stillstory_class", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Reads the caller-set fields at call time like the rest; changing a field afterward does
		/// not affect the popup already opened.
		/// </summary>
		internal void ShowGachaConsumeConfirmPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupGachaConsumeConfirm", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowSkillEffectPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("skill_effect1", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowVoiceAllEventPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("voice_all_event", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowTextPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("text/", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowUserIdPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("userID", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowTransferPerfumeSliderPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupTransferPerfumeSlider", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowMoviePopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("movie/", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowTroopItemPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("MenuPrefabs/TroopItem", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowCardThumbPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("card_thum/ca_thum_", manager, false);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		internal void ShowEqualsPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("=", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// Passes true as the third InstantiatePopup argument, and the key is a literal message
		/// string, as in the pending-payment method.
		/// </summary>
		internal void ShowConnectionFailedPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("通信に失敗しました\nタイトルに戻ります。", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}

		/// <summary>
		/// The last AppExitContext method; it leaves Popup pointing at the new instance, as every
		/// other method does.
		/// </summary>
		internal void ShowEndRankPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("end_rank", manager, true);
			Popup.Open(Text, Title, Detail, Mode, OnConfirm, OnCancel, Flags);
			openPopups.Add(Popup);
		}
	}

	private sealed partial class FriendListPopupBuilder
	{
		/// <summary>
		/// Set by every builder method to the newest sort popup, so only one instance is held here
		/// at a time.
		/// </summary>
		internal PopupFriendListSort Popup;

		internal string Label;

		/// <summary>
		/// Passed to Open as its second argument, with no bounds check in this class.
		/// </summary>
		internal int Index;

		/// <summary>
		/// Handed to Open together with Label and Index. The builder never invokes it itself.
		/// </summary>
		internal Action<int> OnSelect;

		/// <summary>
		/// Each builder method passes the same three fields to Open and then registers the popup.
		/// They differ only in the key and the third InstantiatePopup argument.
		/// </summary>
		internal void ShowLoginBonusSortPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupFriendListSort>("common/loginBonus", manager, true);
			Popup.Open(Label, Index, OnSelect);
			// Added only after Open returns, the same ordering used by the confirm helpers.
			openPopups.Add(Popup);
		}

		internal void ShowEvolutionSortPopup(PopupManager manager)
		{
			// One of three builder methods that pass false as the third InstantiatePopup argument;
			// the other two are the bv and battle_num methods.
			Popup = PopupManager.InstantiatePopup<PopupFriendListSort>("skinship/evolution", manager, false);
			Popup.Open(Label, Index, OnSelect);
			openPopups.Add(Popup);
		}

		internal void ShowTabSortPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupFriendListSort>("com_btn_tab_{0}", manager, true);
			Popup.Open(Label, Index, OnSelect);
			openPopups.Add(Popup);
		}

		internal void ShowBvSortPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupFriendListSort>("bv_", manager, false);
			Popup.Open(Label, Index, OnSelect);
			openPopups.Add(Popup);
		}

		internal void ShowBattleNumSortPopup(PopupManager manager)
		{
			Popup = PopupManager.InstantiatePopup<PopupFriendListSort>("battle_num", manager, false);
			Popup.Open(Label, Index, OnSelect);
			// Adds to the same static openPopups list used by the confirm helpers, so sort and
			// confirm popups share one registry.
			openPopups.Add(Popup);
		}
	}
}
