/*
 * Opens popups from three nested holder classes, each of which carries the arguments one kind of
 * popup needs. Every method follows the same three steps. It calls PopupManager.InstantiatePopup
 * with a literal string key, the passed manager and a flag, and keeps the result in the holder's
 * own field. It hands the holder's title, message and close callback (plus an item list for
 * rewards) to a show method on that popup. It then appends the popup to the static
 * PopupManager.openPopups list that all callers share. These methods only read the holder's
 * argument fields, so the caller must set them before calling.
 */
using System;
using System.Collections.Generic;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class EvolutionClosure
    {
      /// <summary>
      /// The popup is stored in confirmation before it is shown, so the caller can reach this same
      /// popup after the method returns. Registration in openPopups comes last, so if the show call
      /// throws, the popup is left out of the shared list.
      /// </summary>
      internal void ShowAppVersionPopup(PopupManager manager)
      {
        // The key and the true flag are forwarded unchanged; only InstantiatePopup gives them
        // meaning, so changing either one changes what that method receives and nothing else here.
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("app_version", manager, true);
        // Title, message and onClose are read at the moment of the call and passed by value.
        // Reassigning these fields after this line does not change what this popup received.
        this.confirmation.ShowWithCloseCallback(this.title, this.message, this.onClose);
        // The cast to PopupBase is what lets the concrete popup go into the shared list. There is
        // no check for an existing entry, so calling the method twice appends twice.
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// Follows the same path as ShowAppVersionPopup, but passes the false flag and uses
      /// ShowConfirm instead of ShowWithCloseCallback.
      /// </summary>
      internal void ShowRibbonTextPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("ribbonText", manager, false);
        this.confirmation.ShowConfirm(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// Uses ShowWithCancelCallback with the false flag. ShowMenuPreboxPopup, ShowNewlinePopup,
      /// ShowMissionMenuPopup and ShowGachaResultPopup use the same show method and differ from
      /// this one only in key and flag.
      /// </summary>
      internal void ShowAcfPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("ElnotecToitu.acf", manager, false);
        this.confirmation.ShowWithCancelCallback(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// Pairs ShowHiddenWithConfirmSix with the true flag. ShowEventRaidPopup calls the same show
      /// method with false, so the flag is the only other difference besides the key.
      /// </summary>
      internal void ShowBeginnerMissionPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("beginner_mission_receive_type", manager, true);
        this.confirmation.ShowHiddenWithConfirmSix(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// Same show method as ShowBeginnerMissionPopup, but with the false flag.
      /// </summary>
      internal void ShowEventRaidPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("eventRaidData", manager, false);
        this.confirmation.ShowHiddenWithConfirmSix(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// Among the ShowWithCancelCallback methods, this is the only one that passes true.
      /// </summary>
      internal void ShowMenuPreboxPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("menu_prebox_recieved_title", manager, true);
        this.confirmation.ShowWithCancelCallback(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// Calls Open rather than one of the named Show variants. ShowEvolutionConfirmationPopup does
      /// the same but with the false flag.
      /// </summary>
      internal void ShowStillStoryPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("stillstory_class", manager, true);
        this.confirmation.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// The key here matches the popup type's own name. It is still only a string handed to
      /// InstantiatePopup, with nothing tying it to the generic type argument.
      /// </summary>
      internal void ShowEvolutionConfirmationPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("PopupEvolutionConfirmation", manager, false);
        this.confirmation.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// ShowOpenCloseSoundThree is used here and in ShowElnotecMvPopup and ShowRightButtonPopup,
      /// and all three pass true.
      /// </summary>
      internal void ShowDeckPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("deckID", manager, true);
        this.confirmation.ShowOpenCloseSoundThree(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      internal void ShowNewlinePopup(PopupManager manager)
      {
        // The key is passed exactly as written, with no escaping or replacement applied in this
        // method.
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("¥n", manager, false);
        this.confirmation.ShowWithCancelCallback(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// Uses ShowWithCloseCallback with false, like ShowCdfIconPopup. ShowAppVersionPopup and
      /// ShowRequestHashPopup use the same call with true.
      /// </summary>
      internal void ShowUserPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("userID", manager, false);
        this.confirmation.ShowWithCloseCallback(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// The only method that calls ShowWithConfirmSix. Do not confuse it with the
      /// ShowHiddenWithConfirmSix calls used by the beginner-mission and event-raid methods.
      /// </summary>
      internal void ShowBeforeLevelPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("beforeLevel", manager, true);
        this.confirmation.ShowWithConfirmSix(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// ShowHiddenWithConfirm with the true flag, the same pairing as ShowSpecialButtonPopup.
      /// </summary>
      internal void ShowEffuKeyPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("effuKey : ", manager, true);
        this.confirmation.ShowHiddenWithConfirm(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// The key contains format placeholders and markup, but no string.Format runs here, so the
      /// braces reach InstantiatePopup literally. This is also the only caller of
      /// ShowHiddenWithCancelSix.
      /// </summary>
      internal void ShowSizedTitlePopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("{0}/<size=24>{1}</size>", manager, true);
        this.confirmation.ShowHiddenWithCancelSix(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// Same show method and flag as ShowAcfPopup, so only the key differs.
      /// </summary>
      internal void ShowMissionMenuPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("mission_beginner_menu_title", manager, false);
        this.confirmation.ShowWithCancelCallback(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// ShowHiddenCancelFour with true, the same pairing as ShowTakeOverPopup.
      /// </summary>
      internal void ShowItemResourcePopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("item_resource_id", manager, true);
        this.confirmation.ShowHiddenCancelFour(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// ShowConfirm with false, the same pairing as ShowRibbonTextPopup.
      /// </summary>
      internal void ShowCorrelationPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("mst_correlation_id", manager, false);
        this.confirmation.ShowConfirm(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// The {0} in the key is not filled in at this point; the raw placeholder text is what
      /// InstantiatePopup receives.
      /// </summary>
      internal void ShowCdfIconPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("cdf_icon_type_{0}", manager, false);
        this.confirmation.ShowWithCloseCallback(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// The placeholder is passed unformatted here as well.
      /// </summary>
      internal void ShowElnotecMvPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("ElnotecMV_{0}", manager, true);
        this.confirmation.ShowOpenCloseSoundThree(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// The third of the ShowOpenCloseSoundThree methods, again with true.
      /// </summary>
      internal void ShowRightButtonPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("rightBtnName", manager, true);
        this.confirmation.ShowOpenCloseSoundThree(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// Another ShowWithCancelCallback method with false, identical to ShowAcfPopup apart from the
      /// key.
      /// </summary>
      internal void ShowGachaResultPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("gachaResultList", manager, false);
        this.confirmation.ShowWithCancelCallback(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// Shares ShowHiddenCancelFour and the true flag with ShowItemResourcePopup.
      /// </summary>
      internal void ShowTakeOverPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("PopupTakeOver", manager, true);
        this.confirmation.ShowHiddenCancelFour(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// ShowWithCloseCallback with true, the same pairing as ShowAppVersionPopup.
      /// </summary>
      internal void ShowRequestHashPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("requestHash", manager, true);
        this.confirmation.ShowWithCloseCallback(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }

      /// <summary>
      /// The placeholder is passed unformatted, and the call matches ShowEffuKeyPopup in show
      /// method and flag.
      /// </summary>
      internal void ShowSpecialButtonPopup(PopupManager manager)
      {
        this.confirmation = PopupManager.InstantiatePopup<PopupEvolutionConfirmation>("com_btn_l_special{0}", manager, true);
        this.confirmation.ShowHiddenWithConfirm(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.confirmation);
      }
    }

    /// <summary>
    /// Holds the arguments for PopupSkinShipBreakAwayList popups. Every method here calls Open with
    /// title, message and onClose, so the methods differ only in the key and the flag.
    /// </summary>
    private sealed class BreakAwayListClosure
    {
      /// <summary>
      /// Each Show method overwrites this with the popup it just created, so it refers only to the
      /// latest one. Earlier popups were already appended to openPopups by their own calls.
      /// </summary>
      internal PopupSkinShipBreakAwayList shipList;
      internal string title;
      internal string message;
      /// <summary>
      /// Passed straight through as the third argument to Open. Nothing here checks it for null, so
      /// whatever the caller stored reaches the popup unchanged.
      /// </summary>
      internal Action onClose;

      /// <summary>
      /// Instantiates with the true flag, then opens the popup and registers it, in the same order
      /// the confirmation methods use.
      /// </summary>
      internal void ShowBannerImageList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("bannerImage", manager, true);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// Identical to ShowBannerImageList except for the key and the false flag.
      /// </summary>
      internal void ShowDownloadList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("downloadList", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// The key is a literal string, not a number, and is passed as written.
      /// </summary>
      internal void ShowZeroIdList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("00", manager, true);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// Uses the true flag; apart from the key, it is otherwise identical to ShowBannerImageList.
      /// </summary>
      internal void ShowWeightList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("chara_message_weight", manager, true);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// The false-flag form of the same three steps.
      /// </summary>
      internal void ShowStoryList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("story", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      internal void ShowMenuMovieList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("MenuMovie", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// The key is forwarded as a plain string, the same as every other key in this class.
      /// </summary>
      internal void ShowSystemUiList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("setSystemUiVisibility", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      internal void ShowPathPrefixList(PopupManager manager)
      {
        // The {0} placeholder is forwarded unformatted.
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("{0}/", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// Uses the true flag.
      /// </summary>
      internal void ShowOpenMenuList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("open_menu", manager, true);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      internal void ShowUserIdList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("user_id", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// The key ends in an underscore and is passed with nothing appended to it.
      /// </summary>
      internal void ShowSeList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("se_", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      internal void ShowCrossList(PopupManager manager)
      {
        // The key is passed exactly as written, like the others.
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("十", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      internal void ShowItemListPopup(PopupManager manager)
      {
        // The slash in the key is not interpreted here; it is just part of the string.
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("item/itemList", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      internal void ShowSkpLabelList(PopupManager manager)
      {
        // The placeholder reaches InstantiatePopup unfilled.
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("skp_label_number_{0}", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      internal void ShowTitleList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("Title", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      internal void ShowCharaIdList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("charaID", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// Uses the false flag, the same as ShowCharaIdList and ShowUserIdList.
      /// </summary>
      internal void ShowUserCardIdList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("user_card_id", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// Uses the true flag.
      /// </summary>
      internal void ShowPathList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("path", manager, true);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// Uses the true flag.
      /// </summary>
      internal void ShowUserCardDataList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("userCardDataList", manager, true);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// The key matches the type name, but as elsewhere it is only a string argument.
      /// </summary>
      internal void ShowShipBreakAwayPopup(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("PopupSkinShipBreakAwayList", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      internal void ShowRewardList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("rewardList", manager, false);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// Uses the true flag.
      /// </summary>
      internal void ShowStorySelectList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("story_menu_select_title", manager, true);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }

      /// <summary>
      /// Uses the true flag, and it is the last of the list-popup methods; all of them share the
      /// same Open call.
      /// </summary>
      internal void ShowOffWhiteButtonList(PopupManager manager)
      {
        this.shipList = PopupManager.InstantiatePopup<PopupSkinShipBreakAwayList>("com_btn_m_off_white", manager, true);
        this.shipList.Open(this.title, this.message, this.onClose);
        PopupManager.openPopups.Add((PopupBase) this.shipList);
      }
    }

    private sealed partial class AdvRewardContext
    {
      /// <summary>
      /// Each reward method replaces this with the popup it just created. Earlier popups were
      /// already added to openPopups.
      /// </summary>
      internal PopupADVReward Popup;
      internal string Title;
      internal string Message;
      /// <summary>
      /// Passed to Open as the third argument, between Message and OnClose. The methods here do not
      /// check it for null or emptiness before passing it on.
      /// </summary>
      internal List<RewardPresentData> Items;
      internal Action OnClose;

      /// <summary>
      /// The leading and trailing spaces in the key are kept, since nothing trims the string before
      /// it is passed.
      /// </summary>
      internal void ShowSRewardPopup(PopupManager manager)
      {
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>(" s (", manager, false);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      /// <summary>
      /// The same key text as ShowCharaIdList in the list holder, but here it goes to
      /// InstantiatePopup with PopupADVReward as the type argument.
      /// </summary>
      internal void ShowCharaRewardPopup(PopupManager manager)
      {
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("charaID", manager, false);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowIdRewardPopup(PopupManager manager)
      {
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("id", manager, false);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      /// <summary>
      /// Uses the true flag. Unlike the other two holders, reward methods pass four arguments to
      /// Open, adding Items.
      /// </summary>
      internal void ShowStoryNameRewardPopup(PopupManager manager)
      {
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("story_name", manager, true);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowAchieveRewardPopup(PopupManager manager)
      {
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("achieve_id", manager, false);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowNotApplicableRewardPopup(PopupManager manager)
      {
        // Uses the true flag; the space inside the key is part of the string.
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("not applicable", manager, true);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowUrlReceiverRewardPopup(PopupManager manager)
      {
        // Uses the true flag; the slash is not interpreted here.
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("Util/MyUrlReceiver", manager, true);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowEditingCardRewardPopup(PopupManager manager)
      {
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("editing_card_List", manager, true);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowOutOfBoundsRewardPopup(PopupManager manager)
      {
        // The leading space in this key is also forwarded untrimmed.
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>(" OutOfBounds", manager, true);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowNextMenuRewardPopup(PopupManager manager)
      {
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("next_menu", manager, false);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowDllListRewardPopup(PopupManager manager)
      {
        // Uses the true flag; the trailing slash stays part of the key.
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("dllist/", manager, true);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowMasterVersionRewardPopup(PopupManager manager)
      {
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("masterVersion", manager, false);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowUserRewardPopup(PopupManager manager)
      {
        // The same key text as ShowUserPopup, but paired with PopupADVReward as the type argument.
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("userID", manager, false);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowEventStoryRewardPopup(PopupManager manager)
      {
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("eventstory_non_text", manager, false);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowBracketRewardPopup(PopupManager manager)
      {
        // A single-character key, forwarded as is.
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("]", manager, false);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }

      internal void ShowSymbolRewardPopup(PopupManager manager)
      {
        // The placeholder is forwarded unformatted, and the same three steps apply: instantiate,
        // open with Items, then append to openPopups.
        this.Popup = PopupManager.InstantiatePopup<PopupADVReward>("com_symbol_{0}", manager, false);
        this.Popup.Open(this.Title, this.Message, this.Items, this.OnClose);
        PopupManager.openPopups.Add((PopupBase) this.Popup);
      }
    }
}
