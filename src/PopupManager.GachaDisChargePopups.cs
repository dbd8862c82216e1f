/*
 * Opens user registration, discharge list and discharge detail popups through small nested context
 * objects, each holding the data one popup needs. Every Show method takes the same three steps. It
 * asks PopupManager.InstantiatePopup for a popup of the context's type, passing a string key, the
 * given manager and a boolean flag. It then opens that popup with the context's stored data, and
 * adds it to the static PopupManager.openPopups collection that all contexts share. The data
 * fields are read only when a Show method runs, so callers must fill them before calling it.
 * Within one context, the methods differ only in the key, the flag and which open method they call
 * on the popup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ポップアップ(ダイアログ)を管理するためのクラス.
/// シーン内に１つだけ配置する.
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager> {

    private sealed partial class PopupUserRegistOpener {
        /// <summary>
        /// Stores the result of InstantiatePopup in this opener's Popup member. It then calls
        /// Popup.Open with the opener's Text and its OnSelected member, and adds the popup to
        /// openPopups. Popup must be assigned before Open so that the call has a target. Add runs
        /// after Open, so if Open throws, the popup never reaches openPopups. The key and the false
        /// flag are only passed along; this method does not read them.
        /// </summary>
        internal void ShowLocalizedRegistPopup(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("ja-JP", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// Takes the same steps as the method above with a different key. Each call overwrites
        /// Popup, so the field refers only to the latest result, and earlier popups are reachable
        /// only through openPopups.
        /// </summary>
        internal void ShowGachaDetailTitleRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("gacha_detail_popup_title", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowPersonalBonusRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("getPersonalBonusIDs", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowGoldSpRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("goldsp", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// Passes true as the third argument where the earlier openers pass false. Whatever the
        /// flag controls is decided inside InstantiatePopup, so changing it here changes nothing
        /// else in this method.
        /// </summary>
        internal void ShowChapterBackgroundRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("chapter_background_image", manager, true);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowUserIdRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("usrId", manager, true);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCoopBattleRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("coopBattleData", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowDotRegist(PopupManager manager) {
            // The key is a single dot and is passed through unchanged, just like the longer keys.
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>(".", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCommonAlertRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("common_alert", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCharaIllustratorRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("chara_illustrator", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowIdleResultRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("Base Layer.Idle_Result", manager, true);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowBackgroundImageRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("background_image", manager, true);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowGoldRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("gold", manager, true);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowContinueFlagRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("enable_continue_flg", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowEmotionRegist(PopupManager manager) {
            // The key ends in an underscore and is passed exactly as written; nothing here appends
            // a suffix or id to it.
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("emotion/emt_", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowFriendFollowCountRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("friend_follow_count", manager, true);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowFirstRewardPackRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("first_reward_pack_id", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowBgNewRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("bg_new", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowInRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("In", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowScriptNameRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("scriptName", manager, true);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowUserIdTextRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("userID", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowSelfRegist(PopupManager manager) {
            // The key is the same text as the popup type's name, yet it goes through the same
            // InstantiatePopup call as every other key.
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("PopupUserRegist", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowCharaRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("chara", manager, true);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowBattleOptionRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("battle_option_button", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowUseIdFormatRegist(PopupManager manager) {
            // The key contains a {0} placeholder, but no string.Format runs here, so
            // InstantiatePopup receives the braces literally.
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("UseID={0}", manager, true);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowBattleMenuRewardRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("battlemenu_ereainfo_reward", manager, true);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        internal void ShowRaidBossRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("raidBossData", manager, false);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
        /// <summary>
        /// Like every opener, this one only hands OnSelected to Open as its second argument and
        /// never invokes it itself. Whatever happens on selection depends on when the popup calls
        /// it.
        /// </summary>
        internal void ShowTargetUserRegist(PopupManager manager) {
            Popup = PopupManager.InstantiatePopup<PopupUserRegist>("targetUserID", manager, true);
            Popup.Open(Text, OnSelected);
            PopupManager.openPopups.Add(Popup);
        }
    }

    /// <summary>
    /// Holds the inputs for a PopupGachaDisChargeList and the popup most recently opened from them.
    /// Set message and listData, then call one Show method. Each Show method obtains a popup from
    /// InstantiatePopup, opens it through one of several list open methods, and adds it to
    /// openPopups. The same context can be reused for further Show calls, because every call reads
    /// the fields again.
    /// </summary>
    private sealed class GachaDisChargeListContext {
        /// <summary>
        /// Every Show call overwrites this field, so it refers only to the last popup opened
        /// through this context.
        /// </summary>
        internal PopupGachaDisChargeList gachaListPopup;
        /// <summary>
        /// Passed unchanged as the first argument to whichever open method a Show call uses; if it
        /// was never set, null is passed.
        /// </summary>
        internal string message;
        /// <summary>
        /// Passed as the second argument alongside message. No Show method checks or copies it
        /// first, so an unset value reaches the popup as null.
        /// </summary>
        internal ResponseBinder listData;

        /// <summary>
        /// Uses the popup's plain Open. The other list methods choose among Open,
        /// ReopenWithLoading, OpenWithLoading, OpenDecisionList and OpenNormalList, and each of
        /// them receives the same message and listData pair.
        /// </summary>
        internal void ShowBattleWaveRewardList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("battle_wave_reward_title", manager, false);
            gachaListPopup.Open(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowColorList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("_Color", manager, true);
            gachaListPopup.Open(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowItemCountList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("common_item_count_mai", manager, true);
            // ReopenWithLoading is called directly after InstantiatePopup with no other call
            // between them, so this method depends on that popup method to do any loading it
            // needs.
            gachaListPopup.ReopenWithLoading(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowCardIdList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("mstCardID", manager, true);
            // OpenDecisionList gets the same two arguments as Open; only the popup method differs
            // from the plain variant.
            gachaListPopup.OpenDecisionList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowScriptNameList(PopupManager manager) {
            // ShowScriptNameRegist in the opener above uses the same key, but there the type
            // argument is PopupUserRegist. The type argument, not the key, sets the type that
            // InstantiatePopup returns.
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("scriptName", manager, true);
            gachaListPopup.OpenDecisionList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowEnemyDataList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("enemyDataList", manager, false);
            gachaListPopup.ReopenWithLoading(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowCdnUrlList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("https://dev-cdn.example", manager, false);
            gachaListPopup.ReopenWithLoading(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowSkinshipPointList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("skinshipPoint1", manager, false);
            // OpenWithLoading is a separate popup method from ReopenWithLoading, although both
            // receive message and listData.
            gachaListPopup.OpenWithLoading(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowCardIdOpenList(PopupManager manager) {
            // Uses the same key and true flag as ShowCardIdList but opens with Open instead of
            // OpenDecisionList. The two methods therefore call different popup methods on a popup
            // obtained from the same key.
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("mstCardID", manager, true);
            gachaListPopup.Open(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowZeroCodeList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("00", manager, false);
            gachaListPopup.OpenDecisionList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowFriendFollowList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("friend_follow", manager, false);
            gachaListPopup.Open(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowMessageEndTimeList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("message_end_time", manager, false);
            gachaListPopup.Open(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowQuestIdList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("questID", manager, true);
            // OpenNormalList is also the open method of ShowAskUseReallyList, ShowDeckIdList,
            // ShowCommaList and ShowSoundList.
            gachaListPopup.OpenNormalList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowAskUseReallyList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("common_ask_use_really", manager, false);
            gachaListPopup.OpenNormalList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowDeckIdList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("deckID", manager, false);
            gachaListPopup.OpenNormalList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowSelfList(PopupManager manager) {
            // As in the other contexts, the key here matches the type's own name and still goes
            // through the ordinary InstantiatePopup call.
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("PopupGachaDisChargeList", manager, false);
            gachaListPopup.Open(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowConnectErrorList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("error_connect_failed", manager, true);
            gachaListPopup.OpenWithLoading(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowPriceValueList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("price_value", manager, false);
            gachaListPopup.Open(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowBattleMenuMissionList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("battlemenu_ereainfo_mission", manager, false);
            gachaListPopup.ReopenWithLoading(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowSkinshipEvolutionList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("skinship_evolution_btn", manager, true);
            gachaListPopup.OpenWithLoading(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowOffWhiteButtonList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("com_btn_m_off_white", manager, true);
            gachaListPopup.OpenDecisionList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowUserNameList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("userName", manager, false);
            gachaListPopup.OpenDecisionList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowResultDataList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("resultData", manager, true);
            gachaListPopup.OpenDecisionList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowCommaList(PopupManager manager) {
            // The key is a single comma, passed through unchanged.
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>(",", manager, false);
            gachaListPopup.OpenNormalList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowMultiNextList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("multi_next", manager, false);
            gachaListPopup.Open(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowMaxStoryCountList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("max_story_count", manager, false);
            gachaListPopup.ReopenWithLoading(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowDateLimitList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("option_itemlist_date_limit", manager, true);
            gachaListPopup.Open(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowSoundList(PopupManager manager) {
            // The leading slash is kept as part of the key; nothing here trims or joins paths.
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("/sound", manager, true);
            gachaListPopup.OpenNormalList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
        internal void ShowSkillEffectList(PopupManager manager) {
            gachaListPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeList>("mst_skill_effect_id", manager, false);
            // Add comes last here as well, so openPopups gains the popup only after
            // OpenDecisionList has returned.
            gachaListPopup.OpenDecisionList(message, listData);
            PopupManager.openPopups.Add(gachaListPopup);
        }
    }

    private sealed partial class GachaDetailContext {
        /// <summary>
        /// Holds the popup most recently opened by this context, together with four values. Every
        /// detail Show method passes those values in the same order: CaptionText, ItemId,
        /// ImagePath, Label. The same fields feed every variant, so one context can show the same
        /// item in several ways.
        /// </summary>
        internal PopupGachaDisChargeDetail GachaDetailPopup;
        internal string CaptionText;
        /// <summary>
        /// Unsigned, so the value can never be negative; if it is never assigned, 0 is passed to
        /// the popup.
        /// </summary>
        internal uint ItemId;
        /// <summary>
        /// Passed to the popup unchanged. This code does not build or check a path from it.
        /// </summary>
        internal string ImagePath;
        internal string Label;

        /// <summary>
        /// Opens through ShowCardDetailFromGachaStory. The other detail methods choose
        /// ShowCardDetailFromHome, FromBattle, FromReward, FromGacha, FromQuest, plain
        /// ShowCardDetail or Open, and all of them take the same four arguments.
        /// </summary>
        internal void ShowStoneDetail(PopupManager manager) {
            GachaDetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("stone", manager, true);
            GachaDetailPopup.ShowCardDetailFromGachaStory(CaptionText, ItemId, ImagePath, Label);
            PopupManager.openPopups.Add(GachaDetailPopup);
        }
        internal void ShowBgmPlayDetail(PopupManager manager) {
            GachaDetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("bgm_play", manager, false);
            // Differs from ShowStoneDetail in the key, the false flag and the use of
            // ShowCardDetailFromHome instead of the gacha story variant.
            GachaDetailPopup.ShowCardDetailFromHome(CaptionText, ItemId, ImagePath, Label);
            PopupManager.openPopups.Add(GachaDetailPopup);
        }
        internal void ShowCharaMessageDetail(PopupManager manager) {
            GachaDetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("mst_chara_message_id", manager, false);
            GachaDetailPopup.ShowCardDetailFromGachaStory(CaptionText, ItemId, ImagePath, Label);
            PopupManager.openPopups.Add(GachaDetailPopup);
        }
        internal void ShowGachaListParamDetail(PopupManager manager) {
            GachaDetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("gachaListParam", manager, false);
            GachaDetailPopup.ShowCardDetailFromBattle(CaptionText, ItemId, ImagePath, Label);
            PopupManager.openPopups.Add(GachaDetailPopup);
        }
        internal void ShowGuideDetail(PopupManager manager) {
            GachaDetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("guide", manager, false);
            GachaDetailPopup.ShowCardDetailFromGachaStory(CaptionText, ItemId, ImagePath, Label);
            PopupManager.openPopups.Add(GachaDetailPopup);
        }
        internal void ShowUserDeckDetail(PopupManager manager) {
            GachaDetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("userDeckData", manager, true);
            // Passes true as the flag and opens through ShowCardDetailFromReward; the flag and the
            // popup method are chosen independently in each Show method.
            GachaDetailPopup.ShowCardDetailFromReward(CaptionText, ItemId, ImagePath, Label);
            PopupManager.openPopups.Add(GachaDetailPopup);
        }
        internal void ShowSkinshipPointDetail(PopupManager manager) {
            GachaDetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("skinshipPoint2", manager, false);
            // Uses Open rather than a ShowCardDetail variant, as ShowSelfDetail does below. The
            // key differs from the one used by ShowSkinshipPointList, which obtains a list popup
            // instead.
            GachaDetailPopup.Open(CaptionText, ItemId, ImagePath, Label);
            PopupManager.openPopups.Add(GachaDetailPopup);
        }
        internal void ShowSelfDetail(PopupManager manager) {
            GachaDetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("PopupGachaDisChargeDetail", manager, false);
            GachaDetailPopup.Open(CaptionText, ItemId, ImagePath, Label);
            PopupManager.openPopups.Add(GachaDetailPopup);
        }
        internal void ShowStatusPowerDetail(PopupManager manager) {
            GachaDetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("status_total_power", manager, false);
            // ShowCardDetailFromGacha is a separate method from ShowCardDetailFromGachaStory, and
            // the two are not interchangeable here.
            GachaDetailPopup.ShowCardDetailFromGacha(CaptionText, ItemId, ImagePath, Label);
            PopupManager.openPopups.Add(GachaDetailPopup);
        }
        internal void ShowTotalPowerDetail(PopupManager manager) {
            GachaDetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("totalPower", manager, true);
            GachaDetailPopup.ShowCardDetail(CaptionText, ItemId, ImagePath, Label);
            PopupManager.openPopups.Add(GachaDetailPopup);
        }
        internal void ShowThumbnailDetail(PopupManager manager) {
            // The key contains a {0:D2} placeholder that is never formatted here, so the braces
            // reach InstantiatePopup as written.
            GachaDetailPopup = PopupManager.InstantiatePopup<PopupGachaDisChargeDetail>("img_thum_{0:D2}", manager, false);
            GachaDetailPopup.ShowCardDetailFromQuest(CaptionText, ItemId, ImagePath, Label);
            // As in every Show method, the popup is added only after it has been opened, and
            // GachaDetailPopup keeps referring to it until the next Show call replaces it.
            PopupManager.openPopups.Add(GachaDetailPopup);
        }
    }
}
