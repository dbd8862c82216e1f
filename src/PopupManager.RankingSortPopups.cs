/*
 * Builds and opens popups through small nested context objects that carry each popup's arguments.
 * A caller fills a context's fields, then calls one of its methods with the PopupManager. The
 * method creates the popup with the shared generic InstantiatePopup helper, stores it back on the
 * context, passes the stored fields to the popup's display call, and appends the popup to the
 * shared openPopups collection. Within a context, the methods mainly differ in the string and
 * boolean given to InstantiatePopup. The gacha detail methods also choose a trade or a shop
 * display call, and the news methods attach different Closed handlers.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

public partial class PopupManager : CommonBehaviour<PopupManager> {

	private sealed partial class GachaDetailContext {
		/// <summary>
		/// Uses the trade-side display call, unlike the two methods below, which use the shop-side
		/// call. CaptionText, ItemId, ImagePath and Label are all read here, so they must be set
		/// before calling.
		/// </summary>
		internal void AddListImagePopup(PopupManager manager) {
			// Assigning to GachaDetailPopup first lets the caller reach the new popup after the
			// method returns. A second call replaces this reference, but this method does not
			// remove the earlier popup from openPopups.
			GachaDetailPopup = InstantiatePopup<PopupGachaDisChargeDetail>( "list_image", manager, true );
			GachaDetailPopup.ShowCardDetailFromTrade( CaptionText, ItemId, ImagePath, Label );
			// Registration comes after the display call, so if showing the detail throws, the
			// popup never reaches openPopups.
			openPopups.Add( GachaDetailPopup );
		}
		/// <summary>
		/// Same three steps as AddListImagePopup, but with a different string and the shop-side
		/// display call.
		/// </summary>
		internal void AddTitlePopup(PopupManager manager) {
			GachaDetailPopup = InstantiatePopup<PopupGachaDisChargeDetail>( "Title", manager, true );
			GachaDetailPopup.ShowCardDetailFromShop( CaptionText, ItemId, ImagePath, Label );
			openPopups.Add( GachaDetailPopup );
		}
		/// <summary>
		/// Identical to AddTitlePopup except for the string passed to InstantiatePopup.
		/// </summary>
		internal void AddRuleImagePopup(PopupManager manager) {
			GachaDetailPopup = InstantiatePopup<PopupGachaDisChargeDetail>( "rule_image", manager, true );
			GachaDetailPopup.ShowCardDetailFromShop( CaptionText, ItemId, ImagePath, Label );
			openPopups.Add( GachaDetailPopup );
		}
	}

	/// <summary>
	/// Holds the name, description and reward data for one reward popup, plus the popup most
	/// recently created from them. Every Load method reads the three data fields, so they must be
	/// assigned first, or Open receives their default values.
	/// </summary>
	private sealed class RewardItemLoader {
		/// <summary>
		/// Overwritten by each Load call, so it refers only to the latest popup this loader
		/// created.
		/// </summary>
		internal PopupRewardItem RewardItemPopup;
		internal string ItemName;
		internal string ItemDescription;
		/// <summary>
		/// Forwarded unchanged to PopupRewardItem.Open; this class never reads its contents.
		/// </summary>
		internal RewardPresentData RewardItemData;

		internal void LoadSlashRewardItem(PopupManager manager)
		{
			// Each Load method runs the same three steps: create through InstantiatePopup, call
			// Open with the stored data, then add to openPopups. Only the string and the boolean
			// passed here change between them, for example "/" with true here versus "back" with
			// false in the next method.
			RewardItemPopup = InstantiatePopup<PopupRewardItem>( "/", manager, true );
			RewardItemPopup.Open( ItemName, ItemDescription, RewardItemData );
			openPopups.Add( RewardItemPopup );
		}
		internal void LoadBackRewardItem(PopupManager manager)
		{
			// Passes false where LoadSlashRewardItem passes true; nothing else differs between the
			// two methods.
			RewardItemPopup = InstantiatePopup<PopupRewardItem>( "back", manager, false );
			RewardItemPopup.Open( ItemName, ItemDescription, RewardItemData );
			// As in every method here, the add comes after Open, so a popup whose Open throws is
			// not registered.
			openPopups.Add( RewardItemPopup );
		}
		internal void LoadMainRewardItem(PopupManager manager)
		{
			// The string here contains a slash and is passed to InstantiatePopup exactly as
			// written, like every other string in this file.
			RewardItemPopup = InstantiatePopup<PopupRewardItem>( "main/alwaysProcess", manager, true );
			RewardItemPopup.Open( ItemName, ItemDescription, RewardItemData );
			openPopups.Add( RewardItemPopup );
		}
		internal void LoadCautionRewardItem(PopupManager manager)
		{
			RewardItemPopup = InstantiatePopup<PopupRewardItem>( "注意", manager, true );
			RewardItemPopup.Open( ItemName, ItemDescription, RewardItemData );
			openPopups.Add( RewardItemPopup );
		}
		internal void LoadCharaRewardItem(PopupManager manager)
		{
			// Same steps with a different string and false as the boolean. This loader instance's
			// data fields are reused unchanged for every variant.
			RewardItemPopup = InstantiatePopup<PopupRewardItem>( "mst_chara_id", manager, false );
			RewardItemPopup.Open( ItemName, ItemDescription, RewardItemData );
			openPopups.Add( RewardItemPopup );
		}
		internal void LoadSkinshipRewardItem(PopupManager manager)
		{
			RewardItemPopup = InstantiatePopup<PopupRewardItem>( "skinship_breakaway_list_popup_title", manager, false );
			RewardItemPopup.Open( ItemName, ItemDescription, RewardItemData );
			openPopups.Add( RewardItemPopup );
		}
		internal void LoadItemRewardItem(PopupManager manager)
		{
			RewardItemPopup = InstantiatePopup<PopupRewardItem>( "mst_item_id", manager, false );
			RewardItemPopup.Open( ItemName, ItemDescription, RewardItemData );
			openPopups.Add( RewardItemPopup );
		}
		internal void LoadUserRewardItem(PopupManager manager)
		{
			RewardItemPopup = InstantiatePopup<PopupRewardItem>( "user_id", manager, true );
			RewardItemPopup.Open( ItemName, ItemDescription, RewardItemData );
			openPopups.Add( RewardItemPopup );
		}
		internal void LoadDefaultRewardItem(PopupManager manager)
		{
			// The default variant passes the popup type's own name as the string.
			RewardItemPopup = InstantiatePopup<PopupRewardItem>( "PopupRewardItem", manager, false );
			RewardItemPopup.Open( ItemName, ItemDescription, RewardItemData );
			openPopups.Add( RewardItemPopup );
		}
	}

	/// <summary>
	/// Carries the ranking data, the preselected index and the selection callback for a ranking
	/// sort popup. Every Show method forwards these three fields unchanged to Open, so they must be
	/// set before the call. SortIndex is 0 if left unassigned.
	/// </summary>
	private sealed class RankingSortContext {
		/// <summary>
		/// Replaced on each Show call, so it refers to the most recently opened sort popup only.
		/// </summary>
		internal PopupRankingSort RankingSortPopup;
		internal RankingData RankingSortKey;
		internal int SortIndex;
		/// <summary>
		/// Handed to the popup untouched and never invoked by this class, so whether a null
		/// callback is tolerated is decided inside PopupRankingSort.
		/// </summary>
		internal System.Action<int> OnSortSelected;

		internal void ShowUnionSort(PopupManager manager)
		{
			// The string and boolean are the only arguments that vary between these Show methods.
			// The data, the index and the callback are the same in each.
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "mst_union_id", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowQuestTypeSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "quest_type", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowBillingErrorSort(PopupManager manager)
		{
			// One of the variants passing true. Which boolean a method uses is fixed per method,
			// not derived from the context's fields.
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "billing_and_store_upd_error_ttl", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowBattleEffectSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "battle_effect/ef_battle_cardskill_", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowLimitFlagSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "limitFlg", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowNoElementSort(PopupManager manager)
		{
			// The string contains a space and is passed exactly as written.
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "NO Element", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowUserIdSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "userID", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowPersonalStatusSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "mst_personal_status", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowYellowSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "yellow", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowOffSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "off", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowEndTimeSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "end_time", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowMoveFileSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "MoveFile", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowDefaultSort(PopupManager manager)
		{
			// ShowDefaultSort and ShowFallbackSort pass identical arguments to InstantiatePopup
			// and Open, so calling either gives the same result.
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "PopupRankingSort", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowChapterBackgroundSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "chapter_background_image", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowFallbackSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "PopupRankingSort", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowCharaIdSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "charaID", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowUnitIconOffSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "btl_unit_icon_off", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowDevUrlSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "https://staging-server.example", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowPlaySort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "Play", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowIdSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "id", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowNumberFormatSort(PopupManager manager)
		{
			// The string passed here is a numeric format pattern, but it reaches InstantiatePopup
			// like any other string argument and is not used for formatting in this code.
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "#,0", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowReceivePopupTitleSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "common_recieve_popup_title", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowColorSort(PopupManager manager)
		{
			// The string passed here has the form of a colour code, but it goes to
			// InstantiatePopup unchanged and is not parsed here.
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "#ffe5bfff", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowDeviceVersionSort(PopupManager manager)
		{
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( "device_version", manager, true );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
		internal void ShowAcbSort(PopupManager manager)
		{
			// Passes false, as the neighbouring ShowPlaySort does. Each method then calls Open and
			// registers the popup in openPopups.
			RankingSortPopup = InstantiatePopup<PopupRankingSort>( ".acb", manager, false );
			RankingSortPopup.Open( RankingSortKey, SortIndex, OnSortSelected );
			openPopups.Add( RankingSortPopup );
		}
	}

	/// <summary>
	/// Holds the help entries, an icon lookup keyed by uint and a selection callback for a raid
	/// help selection popup. Every Show method hands these same three fields to Open, so they must
	/// be filled first.
	/// </summary>
	private sealed class RaidHelpContext {
		internal PopupRaidHelpSelect RaidHelpPopup;
		internal List<MasterDataEntry> HelpEntries;
		/// <summary>
		/// Passed straight to Open alongside the entries. This class does not look up any key in
		/// the dictionary itself.
		/// </summary>
		internal Dictionary<uint, Sprite> IconSprites;
		/// <summary>
		/// Forwarded unchanged to the popup and never invoked here.
		/// </summary>
		internal System.Action<int> OnHelpSelected;

		internal void ShowConfirmHelp(PopupManager manager)
		{
			// Follows the same create, open, register order as the other contexts. Across these
			// methods only the string and the boolean change.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "確認", manager, true );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowUserItemHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "userItemDataList", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowPresentTypeHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "present_type", manager, true );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowBackupFailedHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "バックアップデータの読み込みに失敗しました。\n再度ユーザーの登録を行ってください。", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowDefaultHelp(PopupManager manager)
		{
			// The default variant uses the popup type's own name as the string.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "PopupRaidHelpSelect", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowBootHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "Boot", manager, true );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowPurchaseCancelHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "購入がキャンセルされました。", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowJsonHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( ".json", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowDownloadUrlHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "download_url", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowScriptHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "script", manager, true );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowSeparatorHelp(PopupManager manager)
		{
			// The single-character string is passed unchanged, like the longer ones.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( ",", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowSettlementHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "settlementID", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowUnionHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "mstUnionID", manager, true );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowTulPopHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "tul_pop_1", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowOpenMenuHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "open_menu", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowAreaHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "area_no", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowDeviceCodeHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "deviceCode", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowExpHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "exp", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowFirstRewardsHelp(PopupManager manager)
		{
			// Passes true, as ShowRaidBossHelp and ShowBeginnerMissionHelp below do. The remaining
			// steps match every other method in this class.
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "first_rewards", manager, true );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowEffectHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "effect_show", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowRaidBossHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "raid_boss_image", manager, true );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowBeginnerMissionHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "beginner_mission_receive_type", manager, true );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
		internal void ShowAutoEditHelp(PopupManager manager)
		{
			RaidHelpPopup = InstantiatePopup<PopupRaidHelpSelect>( "popup_autoedit_title", manager, false );
			RaidHelpPopup.Open( HelpEntries, IconSprites, OnHelpSelected );
			openPopups.Add( RaidHelpPopup );
		}
	}

	private sealed partial class NewsContext {
		/// <summary>
		/// NewsPopup holds the most recent news popup created by this context. CloseCallback is the
		/// optional action run by the two handlers at the end of the class.
		/// </summary>
		internal PopupNews NewsPopup;
		internal System.Action CloseCallback;

		internal void LoadFriendFollowNews(PopupManager manager)
		{
			// News popups are opened without arguments. After opening, a Closed handler is
			// subscribed, and each Load method attaches a different one.
			NewsPopup = InstantiatePopup<PopupNews>( "friend_follow", manager, false );
			NewsPopup.Open();
			// The handler is attached only after Open returns, so a Closed event raised during
			// Open itself would not reach it.
			NewsPopup.Closed += OnNewsPopupClosed25;
			// Registration comes last, after the handler is attached.
			openPopups.Add( NewsPopup );
		}
		internal void LoadDefaultNews(PopupManager manager)
		{
			// Same steps as LoadFriendFollowNews with a different string, true as the boolean and
			// a different Closed handler.
			NewsPopup = InstantiatePopup<PopupNews>( "000", manager, true );
			NewsPopup.Open();
			NewsPopup.Closed += OnNewsPopupClosed10;
			openPopups.Add( NewsPopup );
		}
		internal void LoadOptionFriendNews(PopupManager manager)
		{
			// Same pattern again. Only the string, the boolean and the subscribed handler differ
			// from the two methods above.
			NewsPopup = InstantiatePopup<PopupNews>( "OptionFriend", manager, true );
			NewsPopup.Open( );
			NewsPopup.Closed += OnNewsPopupClosed02;
			openPopups.Add( NewsPopup );
		}
		/// <summary>
		/// Ignores its popup argument and only runs CloseCallback when one is set. The null check
		/// lets a caller leave CloseCallback unassigned without a NullReferenceException.
		/// </summary>
		internal void HandleNewsOpened(PopupBase popup)
		{
			if (CloseCallback != null)
				CloseCallback();
		}
		/// <summary>
		/// Has the same body as HandleNewsOpened, so both the opened and the dismissed paths end in
		/// the same CloseCallback. Neither handler clears the callback, so it runs again each time
		/// a handler is invoked.
		/// </summary>
		internal void HandleNewsDismissed(PopupBase popup)
		{
			if (CloseCallback != null)
				CloseCallback();
		}
	}
}
