/*
 * Opens four kinds of popup through small holder classes: the caller fills in a class's fields
 * (title, index, lists and callbacks), then calls one of its routines with a PopupManager. Every
 * routine follows the same three steps. First, PopupManager.InstantiatePopup creates the popup
 * from a string key, the given manager and a bool flag. Next, one of the popup's open or show
 * methods receives the stored fields. Finally, the popup is added to the static
 * PopupManager.openPopups list. The fields are read only when a routine runs, so they must be
 * assigned first. Each call overwrites the class's popup field, so an instance keeps a reference
 * only to the popup it opened most recently.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ポップアップ管理
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
    /// <summary>
    /// Holds the title, index, item list and int callback for a PopupGachaUnionChange. Its routines
    /// differ only in the key and flag passed to InstantiatePopup and in which of four methods
    /// receives the same four fields: ShowSelectionWithReset, ShowSelectionInBackground, Open or
    /// ShowSelectionPopup.
    /// </summary>
    private sealed class GachaUnionChangeClosure
    {
        /// <summary>
        /// Null until a routine has run; after that it refers to the last popup created through
        /// this instance, even if that popup has since been closed elsewhere.
        /// </summary>
        internal PopupGachaUnionChange popup;
        internal string title;
        /// <summary>
        /// Forwarded unchanged; nothing here compares it with the size of items, so any range rule
        /// is left to the receiving popup method.
        /// </summary>
        internal int index;
        /// <summary>
        /// The popup method receives this list object itself, not a copy, so changes the caller
        /// makes to the list later are made to the same object.
        /// </summary>
        internal List<UiSettingsLoader> items;
        /// <summary>
        /// This class never invokes the callback; it only forwards it, so a null value reaches the
        /// popup as is.
        /// </summary>
        internal Action<int> onResult;

        /// <summary>
        /// The popup is shown before it is registered. If ShowSelectionWithReset throws, the popup
        /// field is already set but the popup never reaches openPopups.
        /// </summary>
        internal void OpenSimpleButtonPopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("com_btn_s_simple_{0}", manager, true);
            // Arguments are taken from the fields at this moment, so reassigning title, index,
            // items or onResult after the routine returns does not change what this popup
            // received.
            popup.ShowSelectionWithReset(title, index, items, onResult);
            // openPopups is static, so registration goes into one list shared by all PopupManager
            // instances, while creation used the manager passed in.
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// One of the four ShowSelectionInBackground routines. This one and OpenUnderscorePopup
        /// pass true as the flag, while OpenCompleteImagePopup and OpenBigUpPopup pass false.
        /// </summary>
        internal void OpenNewlinePopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("\n", manager, true);
            popup.ShowSelectionInBackground(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenCompleteImagePopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("complete_image", manager, false);
            popup.ShowSelectionInBackground(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// One of five routines that call Open rather than a selection method. Of those five, only
        /// OpenDefaultIdPopup passes true.
        /// </summary>
        internal void OpenEventStoryErrorPopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("eventstory_error_event_get", manager, false);
            popup.Open(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// ShowSelectionPopup is used only here and in OpenMainPopup, and both pass false.
        /// </summary>
        internal void OpenArmyNamePopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("common_army_name_6", manager, false);
            popup.ShowSelectionPopup(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenStagePopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("af_stage", manager, false);
            popup.Open(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Of the five ShowSelectionWithReset routines, this one and OpenSimpleButtonPopup pass
        /// true. OpenListImagePopup, OpenUserIdPopup and OpenMissionRequirementPopup pass false.
        /// </summary>
        internal void OpenBattleComeBackPopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("battleComeBackID", manager, true);
            popup.ShowSelectionWithReset(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenListImagePopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("list_image", manager, false);
            popup.ShowSelectionWithReset(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// The key "userID" is also passed by AutoUnitEditClosure.OpenUserIdEditor with true and by
        /// CharaFilterClosure.OpenUserIdFilter with false, each for a different popup type.
        /// </summary>
        internal void OpenUserIdPopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("userID", manager, false);
            popup.ShowSelectionWithReset(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenBattleNumPopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("battle_num", manager, false);
            popup.Open(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenBigUpPopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("bigup", manager, false);
            popup.ShowSelectionInBackground(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenGachaUnionPopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("PopupGachaUnionChange", manager, false);
            popup.Open(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// AutoUnitEditClosure.OpenZeroIdEditor passes the same "000" key and the same true flag,
        /// but requests a PopupAutoUnitEdit instead.
        /// </summary>
        internal void OpenDefaultIdPopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("000", manager, true);
            popup.Open(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenMissionRequirementPopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("mst_mission_requirement", manager, false);
            popup.ShowSelectionWithReset(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenUnderscorePopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("_", manager, true);
            popup.ShowSelectionInBackground(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Produces the same call sequence as OpenArmyNamePopup except for the key string.
        /// </summary>
        internal void OpenMainPopup(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupGachaUnionChange>("main", manager, false);
            popup.ShowSelectionPopup(title, index, items, onResult);
            PopupManager.openPopups.Add(popup);
        }
    }

    /// <summary>
    /// Forwards only a completion callback that takes a List&lt;UnitCard&gt;. Every routine calls
    /// popup.Open(onComplete), so the routines differ solely in the key and flag given to
    /// InstantiatePopup.
    /// </summary>
    private sealed class AutoUnitEditClosure
    {
        /// <summary>
        /// Replaced by each routine with the newly created PopupAutoUnitEdit; null before the first
        /// call.
        /// </summary>
        internal PopupAutoUnitEdit popup;
        /// <summary>
        /// Passed to Open without a null check; this class never invokes it itself.
        /// </summary>
        internal Action<List<UnitCard>> onComplete;

        /// <summary>
        /// Open runs before the Add, so an exception from Open leaves popup set but unregistered in
        /// openPopups.
        /// </summary>
        internal void OpenCloseButtonEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("OnClickCloseButton", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenObjectEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>(" Object", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenReceiptErrorEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("レシートエラー", manager, true);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Passes true. Calls with the same key and flag through
        /// GachaUnionChangeClosure.OpenDefaultIdPopup create a PopupGachaUnionChange instead.
        /// </summary>
        internal void OpenZeroIdEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("000", manager, true);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenAggregationEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("aggregationFlg", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenUserBpEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("user_bp", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenAutoUnitEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("PopupAutoUnitEdit", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenAnnounceEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("event/announce/", manager, true);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenUserIdEditor(PopupManager manager)
        {
            // Same key as OpenUserIdPopup and OpenUserIdFilter, but this routine passes true while
            // those two pass false.
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("userID", manager, true);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenDeveloperPayloadEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("developerPayload", manager, true);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenRankEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("rank", manager, true);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenBushouLayerEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("Base Layer.Bushou_Roop_A", manager, true);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenMasterEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("master/", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenDotEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>(".", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenHpEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("hp", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenBackDataEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("back_data", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenMainStoryEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("mstMainStoryID", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Shares the "spd" key with OpenSpdCheckEditor. The only difference between the two
        /// routines is the flag: false here, true there.
        /// </summary>
        internal void OpenSpdEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("spd", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Choosing this routine over OpenSpdEditor changes nothing except that InstantiatePopup
        /// receives true.
        /// </summary>
        internal void OpenSpdCheckEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("spd", manager, true);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenZeroNineEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("000000000", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenBonusValueEditor(PopupManager manager)
        {
            // The key string is passed verbatim; no formatting or checking happens before
            // InstantiatePopup receives it.
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>(" <color=#ff3c3cff><size=20>(+{0})</size></color>", manager, true);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenKanjiTenEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("十", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenNewFlagEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("new_flg", manager, false);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenAlphabetEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789<>=/().,", manager, true);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Ends the set of editor routines. Like the rest, it forwards only onComplete, so no unit
        /// list from the caller reaches the popup.
        /// </summary>
        internal void OpenBetrayalEditor(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupAutoUnitEdit>("betrayal", manager, true);
            popup.Open(onComplete);
            PopupManager.openPopups.Add(popup);
        }
    }

    /// <summary>
    /// Carries a list of uint ids and an apply callback of the same list type. Every routine passes
    /// both to popup.Open unchanged, varying only the key and flag.
    /// </summary>
    private sealed class CardFilterClosure
    {
        /// <summary>
        /// Overwritten on each call, so opening two filters through one instance leaves only the
        /// second referenced here.
        /// </summary>
        internal PopupCardFilter popup;
        /// <summary>
        /// Forwarded as the same list object, and null is forwarded as is, since nothing here
        /// checks it.
        /// </summary>
        internal List<uint> selectedIds;
        /// <summary>
        /// Never called by this class; whether and when it runs depends on the PopupCardFilter that
        /// receives it.
        /// </summary>
        internal Action<List<uint>> onApply;

        /// <summary>
        /// Passes true, as do OpenArmyNameFilter, OpenMaxLevelFilter, OpenRaidRewardFilter and
        /// OpenBlockSizeFilter. The other seven routines pass false.
        /// </summary>
        internal void OpenUnionIdFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("mst_union_id", manager, true);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenArmyNameFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("common_army_name_5", manager, true);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Opens before registering, so a throw from Open leaves popup set but absent from
        /// openPopups.
        /// </summary>
        internal void OpenSearchResultFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("friend_search_result_popup_title", manager, false);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenTroopSelectFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("battlemenu_troopselect_bp", manager, false);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenCardFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("PopupCardFilter", manager, false);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenMaxLevelFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("userMaxLevel", manager, true);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenRaidRewardFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("eventRaid/allReward", manager, true);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenIdFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("id", manager, false);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenBlockSizeFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("getBlockSize", manager, true);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenCharaFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("chara", manager, false);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }

        internal void OpenCardStatusFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("cardStatus", manager, false);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }

        /// <summary>
        /// Ends the card filter routines. The call is the same as in OpenCharaFilter apart from the
        /// key string.
        /// </summary>
        internal void OpenHFilter(PopupManager manager)
        {
            popup = PopupManager.InstantiatePopup<PopupCardFilter>("h=", manager, false);
            popup.Open(selectedIds, onApply);
            PopupManager.openPopups.Add(popup);
        }
    }

    private sealed partial class CharaFilterClosure
    {
        /// <summary>
        /// Set by each routine to the new PopupCharaFilter, replacing any earlier one; null before
        /// the first call.
        /// </summary>
        internal PopupCharaFilter CharaFilterPopup;
        /// <summary>
        /// The bool callback is forwarded to either Open or OpenNewFlagFilter. Only
        /// OpenCharaFilterPopup and OpenCardParamFilter use Open.
        /// </summary>
        internal Action<bool> OnClosed;

        /// <summary>
        /// One of the two routines that call Open; it passes false, while OpenCardParamFilter
        /// passes true.
        /// </summary>
        internal void OpenCharaFilterPopup(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("PopupCharaFilter", manager, false);
            CharaFilterPopup.Open(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        /// <summary>
        /// Uses OpenNewFlagFilter rather than Open, like every routine in this class except
        /// OpenCharaFilterPopup and OpenCardParamFilter.
        /// </summary>
        internal void OpenAreaFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("lotsID error", manager, true);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        internal void OpenTroopAreaFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("battlemenu_troopselect_area", manager, true);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        internal void OpenBackMenuFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("back_menu", manager, true);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        internal void OpenBonusFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("mst_personal_bonus", manager, false);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        internal void OpenKamonBlurFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("kamon_blur_{0}", manager, true);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        /// <summary>
        /// Shares the Open call with OpenCharaFilterPopup; the only other difference besides the
        /// key is the true flag here.
        /// </summary>
        internal void OpenCardParamFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("userCardParamData", manager, true);
            CharaFilterPopup.Open(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        internal void OpenUserIdFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("userID", manager, false);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        internal void OpenZeroFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("0000", manager, true);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        internal void OpenAtkTypeFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("atk_type", manager, false);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        internal void OpenEventMovieFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("eventMovieData", manager, true);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        internal void OpenHelpUserFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("battle/getHelpUserDataList", manager, false);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        internal void OpenFollowFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("user_follow", manager, true);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        internal void OpenBillingFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("billing_untreated_restart_check", manager, false);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }

        /// <summary>
        /// As in every routine, the popup is shown before it is added to openPopups, so a throw
        /// from OpenNewFlagFilter leaves CharaFilterPopup set but unregistered.
        /// </summary>
        internal void OpenRaidSprFilter(PopupManager manager)
        {
            CharaFilterPopup = PopupManager.InstantiatePopup<PopupCharaFilter>("raid_spr", manager, true);
            CharaFilterPopup.OpenNewFlagFilter(OnClosed);
            PopupManager.openPopups.Add(CharaFilterPopup);
        }
    }
}
