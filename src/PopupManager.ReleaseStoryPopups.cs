public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class ReleaseStoryContext
    {
        /// <summary>
        /// Every Show method in this context follows the same three steps: it creates a popup of
        /// the same type through InstantiatePopup, opens it with the context's Message2, Message,
        /// OnConfirm and OnCancel, and registers it in the manager's open list. Methods differ only
        /// in the key string, the bool passed to InstantiatePopup and which Open variant they call.
        /// This one pairs OpenWithCloseCallback with a false flag, as do ShowEventMoviePopup,
        /// ShowUserCardParamPopup and ShowUnionLeaderPopup.
        /// </summary>
        internal void ShowBackEventPage(PopupManager manager)
        {
            // Popup is assigned before Open runs, so the context already holds the new instance
            // while it opens. Each call overwrites the field, so after two Show calls only the
            // latest instance is reachable through Popup.
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("back_eventpage", manager, false);
            // Message2 goes in the first position and Message in the second. Every open call in
            // this context keeps that order, and so do all six Open variants.
            Popup.OpenWithCloseCallback(Message2, Message, OnConfirm, OnCancel);
            // Registration comes after Open, so an exception thrown while opening leaves the
            // instance out of the list. openPopups is reached through the type name, so it is one
            // static collection shared with TermsContext and AlertContext. Nothing here checks
            // whether the instance is already present.
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// One of five methods here that open with OpenWithConfirmSound3. ShowSkillPopup,
        /// ShowCardPopup, ShowIdPopup and ShowPreboxSortNewPopup use it with a true flag; this is
        /// the only one that passes false.
        /// </summary>
        internal void ShowDefaultPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("00000", manager, false);
            Popup.OpenWithConfirmSound3(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This matches ShowBackEventPage in flag and open variant and differs only in the key.
        /// </summary>
        internal void ShowEventMoviePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("eventMovieData", manager, false);
            Popup.OpenWithCloseCallback(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// It uses the plain Open with a true flag, like ShowUnionGachaListPopup, ShowCharaPopup,
        /// ShowStoryListPopup and ShowCardDetailPopup.
        /// </summary>
        internal void ShowPagePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("page", manager, true);
            Popup.Open(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This is a plain Open with a false flag. The same combination appears in
        /// ShowGachaBaseArmyPopup, ShowUnitListPopup, ShowLastLoginTimePopup, ShowWeekSaturdayPopup
        /// and ShowShipReleaseStoryPopup.
        /// </summary>
        internal void ShowFriendTypePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("friend_type", manager, false);
            Popup.Open(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithConfirmCallback is used here with a false flag. ShowGachaConsumeItemPopup and
        /// ShowResultRewardPopup do the same, while ShowEffectPopup, ShowWeekTuesdayPopup and
        /// ShowCurrentActivityPopup pass true.
        /// </summary>
        internal void ShowGachaDisplayPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("mstGachaDisplayID", manager, false);
            Popup.OpenWithConfirmCallback(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This matches ShowPagePopup in flag and open variant; only the key differs.
        /// </summary>
        internal void ShowUnionGachaListPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("unionGachaList", manager, true);
            Popup.Open(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenStory is the variant used here with a false flag, shared with
        /// ShowMenuPreboxTitlePopup, ShowSlideLeftPopup, ShowViewEndTimePopup and
        /// ShowMainBackgroundPopup.
        /// </summary>
        internal void ShowDeleteFilePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("DeleteFile", manager, false);
            Popup.OpenStory(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The flag and open variant are the same as ShowDeleteFilePopup; only the key string
        /// changes.
        /// </summary>
        internal void ShowMenuPreboxTitlePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("menu_prebox_title", manager, false);
            Popup.OpenStory(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        internal void ShowGachaBaseArmyPopup(PopupManager manager)
        {
            // The key is passed as written, braces included. This method does not format it.
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("gch_base_army_{0}", manager, false);
            Popup.Open(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This is one of three methods that pair OpenWithConfirmCallback with a true flag.
        /// </summary>
        internal void ShowEffectPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("effect", manager, true);
            Popup.OpenWithConfirmCallback(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenStory with a true flag is shared with ShowCharaLetterPopup, ShowWebviewPopup,
        /// ShowDownloadStoragePopup and ShowGachaDischargeExplainPopup.
        /// </summary>
        internal void ShowGachaMenuPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("GachaMenu", manager, true);
            Popup.OpenStory(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithConfirmSound5 is used here with a true flag, as in ShowPreboxReceiveAllPopup,
        /// ShowEventListPopup and ShowQuestSelectDetailsPopup. ShowSnsLinePopup,
        /// ShowNewsIconEventPopup and ShowUserCardIdPopup use it with false.
        /// </summary>
        internal void ShowRaidHelpSelectPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("PopupRaidHelpSelect", manager, true);
            Popup.OpenWithConfirmSound5(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This uses the same open variant and flag as ShowCardPopup, ShowIdPopup and
        /// ShowPreboxSortNewPopup.
        /// </summary>
        internal void ShowSkillPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("mst_skill", manager, true);
            Popup.OpenWithConfirmSound3(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The plain Open with a true flag matches ShowPagePopup.
        /// </summary>
        internal void ShowCharaPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("mst_chara_id", manager, true);
            Popup.Open(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenStory with a false flag matches ShowDeleteFilePopup.
        /// </summary>
        internal void ShowSlideLeftPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("slideL", manager, false);
            Popup.OpenStory(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This is plain Open with a false flag. The key contains a slash, and it is passed to
        /// InstantiatePopup unchanged like every other key.
        /// </summary>
        internal void ShowUnitListPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("unit/unitList", manager, false);
            Popup.Open(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This is the only method here that pairs OpenWithCloseCallback with a true flag besides
        /// ShowCardStatusPopup.
        /// </summary>
        internal void ShowEvolutionTypePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("evolution_type", manager, true);
            Popup.OpenWithCloseCallback(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The key and flag are identical to ShowCardDetailPopup. The two methods differ only in
        /// the open call: this one uses OpenWithConfirmSound3, the other uses plain Open.
        /// </summary>
        internal void ShowCardPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("mst_card_id", manager, true);
            Popup.OpenWithConfirmSound3(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithConfirmSound5 is used here with a false flag.
        /// </summary>
        internal void ShowSnsLinePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("option_sns_url_android_line", manager, false);
            Popup.OpenWithConfirmSound5(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The flag and open variant are the same as ShowBackEventPage.
        /// </summary>
        internal void ShowUserCardParamPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("userCardParamData", manager, false);
            Popup.OpenWithCloseCallback(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithConfirmSound3 is used here with a true flag, as in ShowSkillPopup.
        /// </summary>
        internal void ShowIdPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("ID", manager, true);
            Popup.OpenWithConfirmSound3(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithCloseCallback is used here with a false flag, as in ShowUserCardParamPopup.
        /// </summary>
        internal void ShowUnionLeaderPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("union_leader_chara", manager, false);
            Popup.OpenWithCloseCallback(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The open variant and flag match ShowIdPopup.
        /// </summary>
        internal void ShowPreboxSortNewPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("menu_prebox_btn_sort_new", manager, true);
            Popup.OpenWithConfirmSound3(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenStory is used here with a false flag.
        /// </summary>
        internal void ShowViewEndTimePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("view_end_time", manager, false);
            Popup.OpenStory(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This one and ShowWeekSaturdayPopup differ in both flag and open variant. This method
        /// passes true and uses OpenWithConfirmCallback; the other passes false and uses plain
        /// Open.
        /// </summary>
        internal void ShowWeekTuesdayPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("common_week_tuesday", manager, true);
            Popup.OpenWithConfirmCallback(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The key ends with a trailing underscore and a slash path, and it is used exactly as
        /// given.
        /// </summary>
        internal void ShowCharaLetterPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("chara_letter/chara_letter_", manager, true);
            Popup.OpenStory(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithConfirmCallback is used here with a false flag, matching ShowGachaDisplayPopup.
        /// </summary>
        internal void ShowGachaConsumeItemPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("gacha_consume_item_pt", manager, false);
            Popup.OpenWithConfirmCallback(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithConfirmSound5 is used here with a true flag, matching ShowRaidHelpSelectPopup.
        /// </summary>
        internal void ShowPreboxReceiveAllPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("menu_prebox_btn_recieve_all", manager, true);
            Popup.OpenWithConfirmSound5(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This is plain Open with a true flag, like ShowPagePopup and ShowCharaPopup.
        /// </summary>
        internal void ShowStoryListPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("story/storyList", manager, true);
            Popup.Open(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This is plain Open with a false flag, like ShowFriendTypePopup.
        /// </summary>
        internal void ShowLastLoginTimePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("last_login_time", manager, false);
            Popup.Open(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This is the second method requesting the mst_card_id key with a true flag. Calling it
        /// and ShowCardPopup in turn leaves Popup pointing at whichever ran last, and both
        /// instances are left in openPopups.
        /// </summary>
        internal void ShowCardDetailPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("mst_card_id", manager, true);
            Popup.Open(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenStory is used here with a true flag, as in ShowGachaMenuPopup.
        /// </summary>
        internal void ShowWebviewPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("MenuPrefabs/Webview", manager, true);
            Popup.OpenStory(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The flag and open variant are the same as ShowWebviewPopup.
        /// </summary>
        internal void ShowDownloadStoragePopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("dl_alart_storage", manager, true);
            Popup.OpenStory(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithCloseCallback is used here with a true flag, as in ShowEvolutionTypePopup.
        /// </summary>
        internal void ShowCardStatusPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("back_cardStatusFlg", manager, true);
            Popup.OpenWithCloseCallback(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithConfirmSound5 is used here with a true flag.
        /// </summary>
        internal void ShowEventListPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("story/eventList", manager, true);
            Popup.OpenWithConfirmSound5(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithConfirmCallback is used here with a false flag.
        /// </summary>
        internal void ShowResultRewardPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("result_reward_title_reward", manager, false);
            Popup.OpenWithConfirmCallback(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The flag and open variant are the same as ShowEventListPopup.
        /// </summary>
        internal void ShowQuestSelectDetailsPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("battlemenu_questselect_details", manager, true);
            Popup.OpenWithConfirmSound5(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This is plain Open with a false flag. Compare ShowWeekTuesdayPopup, which passes true
        /// and uses OpenWithConfirmCallback.
        /// </summary>
        internal void ShowWeekSaturdayPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("common_week_saturday", manager, false);
            Popup.Open(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenStory is used here with a true flag.
        /// </summary>
        internal void ShowGachaDischargeExplainPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("gacha_discharge_popup_bottom_explain", manager, true);
            Popup.OpenStory(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The key ends in a slash and is passed without anything appended.
        /// </summary>
        internal void ShowMainBackgroundPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("main_bg/", manager, false);
            Popup.OpenStory(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithConfirmSound5 is used here with a false flag, as in ShowSnsLinePopup.
        /// </summary>
        internal void ShowNewsIconEventPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("nws_icon_event", manager, false);
            Popup.OpenWithConfirmSound5(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// This is the last of the three methods that pair OpenWithConfirmCallback with a true
        /// flag.
        /// </summary>
        internal void ShowCurrentActivityPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("currentActivity", manager, true);
            Popup.OpenWithConfirmCallback(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// The key string equals the name of the generic type every method in this context
        /// requests.
        /// </summary>
        internal void ShowShipReleaseStoryPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("PopupSkinShipReleaseStoryList", manager, false);
            Popup.Open(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }

        /// <summary>
        /// OpenWithConfirmSound5 is used here with a false flag, matching ShowNewsIconEventPopup.
        /// </summary>
        internal void ShowUserCardIdPopup(PopupManager manager)
        {
            Popup = PopupManager.InstantiatePopup<PopupSkinShipReleaseStoryList>("user_card_id", manager, false);
            Popup.OpenWithConfirmSound5(Message2, Message, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(Popup);
        }
    }

    /// <summary>
    /// Every Show method here creates a PopupTermsOfService and opens it with the single OnClose
    /// action, then adds it to the shared static open list. Like ReleaseStoryContext, the methods
    /// differ only in the key string and the bool flag.
    /// </summary>
    private sealed class TermsContext
    {
        /// <summary>
        /// This field is replaced on each Show call, so it holds only the most recently created
        /// instance.
        /// </summary>
        internal PopupTermsOfService TermsPopup;
        /// <summary>
        /// The same action instance is handed to every popup this context opens.
        /// </summary>
        internal System.Action OnClose;

        internal void ShowVoiceCardPopup(PopupManager manager)
        {
            // This is one of four methods here that pass true, along with ShowWeaponIdPopup,
            // ShowUserIdPopup and ShowFriendUserIdPopup.
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("voice/card/", manager, true);
            // The field is set before Open, and registration follows Open, so a throw inside Open
            // leaves the field set but the list unchanged.
            TermsPopup.Open(OnClose);
            PopupManager.openPopups.Add(TermsPopup);
        }

        internal void ShowTermsOfServicePopup(PopupManager manager)
        {
            // The key equals the popup's type name. This is one of three methods here that pass
            // false.
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("PopupTermsOfService", manager, false);
            TermsPopup.Open(OnClose);
            PopupManager.openPopups.Add(TermsPopup);
        }

        internal void ShowCommonFilterPopup(PopupManager manager)
        {
            // The flag is false, as in ShowTermsOfServicePopup and ShowEnemySpritePopup.
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("common_filter", manager, false);
            TermsPopup.Open(OnClose);
            PopupManager.openPopups.Add(TermsPopup);
        }

        internal void ShowWeaponIdPopup(PopupManager manager)
        {
            // The flag is true, matching ShowUserIdPopup and ShowFriendUserIdPopup.
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("weapon_id", manager, true);
            TermsPopup.Open(OnClose);
            PopupManager.openPopups.Add(TermsPopup);
        }

        internal void ShowUserIdPopup(PopupManager manager)
        {
            // This differs from ShowFriendUserIdPopup only in the key.
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("userID", manager, true);
            TermsPopup.Open(OnClose);
            PopupManager.openPopups.Add(TermsPopup);
        }

        internal void ShowFriendUserIdPopup(PopupManager manager)
        {
            // This matches ShowUserIdPopup in flag.
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("friendUserID", manager, true);
            TermsPopup.Open(OnClose);
            PopupManager.openPopups.Add(TermsPopup);
        }

        internal void ShowEnemySpritePopup(PopupManager manager)
        {
            // The flag is false, as in ShowCommonFilterPopup.
            TermsPopup = PopupManager.InstantiatePopup<PopupTermsOfService>("enemy_spr", manager, false);
            TermsPopup.Open(OnClose);
            PopupManager.openPopups.Add(TermsPopup);
        }
    }

    private sealed partial class AlertContext
    {
        /// <summary>
        /// Holds the most recent PopupAlert created by any Show method here, because each call
        /// overwrites it.
        /// </summary>
        internal PopupAlert AlertPopup;
        /// <summary>
        /// Title, Message, Callback and Choices are set on the context beforehand and passed
        /// unchanged, in this order, to every alert's Open.
        /// </summary>
        internal string Title;
        internal string Message;
        /// <summary>
        /// The int the popup hands back reaches this action. This code never calls it itself.
        /// </summary>
        internal System.Action<int> Callback;
        /// <summary>
        /// The same array reference goes to every alert opened from this context, so changing it
        /// after a Show call changes what a later Show passes.
        /// </summary>
        internal string[] Choices;

        /// <summary>
        /// Every Show method here follows the same steps: create a PopupAlert for its key, open it
        /// with the stored title, message, callback and choices, then add it to the shared static
        /// open list. Registering after Open means an alert whose Open throws is not listed.
        /// </summary>
        internal void ShowFriendListMenuAlert(PopupManager manager)
        {
            AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("FriendListMenu", manager, false);
            AlertPopup.Open(Title, Message, Callback, Choices);
            PopupManager.openPopups.Add(AlertPopup);
        }

        /// <summary>
        /// The key is passed to InstantiatePopup as written, with a true flag.
        /// </summary>
        internal void ShowColorAlert(PopupManager manager)
        {
            AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("#ffffffff", manager, true);
            AlertPopup.Open(Title, Message, Callback, Choices);
            PopupManager.openPopups.Add(AlertPopup);
        }

        /// <summary>
        /// The flag is true.
        /// </summary>
        internal void ShowBgmOptionAlert(PopupManager manager)
        {
            AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("option_gameoption_section_bgm", manager, true);
            AlertPopup.Open(Title, Message, Callback, Choices);
            PopupManager.openPopups.Add(AlertPopup);
        }

        /// <summary>
        /// This is one of three methods here that pass false, along with ShowFriendListMenuAlert
        /// and ShowMessageAlert.
        /// </summary>
        internal void ShowBottleTypeAlert(PopupManager manager)
        {
            AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("bottleType", manager, false);
            AlertPopup.Open(Title, Message, Callback, Choices);
            PopupManager.openPopups.Add(AlertPopup);
        }

        /// <summary>
        /// The key equals the alert's type name, with a true flag.
        /// </summary>
        internal void ShowGenericAlert(PopupManager manager)
        {
            AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("PopupAlert", manager, true);
            AlertPopup.Open(Title, Message, Callback, Choices);
            PopupManager.openPopups.Add(AlertPopup);
        }

        /// <summary>
        /// The flag is true, as in ShowAreaRewardAlert and ShowMstCardIdAlert.
        /// </summary>
        internal void ShowUserCardDataListAlert(PopupManager manager)
        {
            AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("userCardDataList", manager, true);
            AlertPopup.Open(Title, Message, Callback, Choices);
            PopupManager.openPopups.Add(AlertPopup);
        }

        /// <summary>
        /// This differs from ShowUserCardDataListAlert only in the key.
        /// </summary>
        internal void ShowAreaRewardAlert(PopupManager manager)
        {
            AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("areaReward", manager, true);
            AlertPopup.Open(Title, Message, Callback, Choices);
            PopupManager.openPopups.Add(AlertPopup);
        }

        /// <summary>
        /// This matches ShowAreaRewardAlert in flag and open call.
        /// </summary>
        internal void ShowMstCardIdAlert(PopupManager manager)
        {
            AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("mstCardID", manager, true);
            AlertPopup.Open(Title, Message, Callback, Choices);
            PopupManager.openPopups.Add(AlertPopup);
        }

        /// <summary>
        /// The flag is false, as in ShowFriendListMenuAlert and ShowBottleTypeAlert.
        /// </summary>
        internal void ShowMessageAlert(PopupManager manager)
        {
            AlertPopup = PopupManager.InstantiatePopup<PopupAlert>("message", manager, false);
            AlertPopup.Open(Title, Message, Callback, Choices);
            PopupManager.openPopups.Add(AlertPopup);
        }
    }
}
