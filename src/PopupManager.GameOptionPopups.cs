/*
 * Opens popups from nested context objects whose fields a caller fills before calling one of their
 * Show methods. Each method passes a resource string, the PopupManager and a bool to the static
 * InstantiatePopup<T>. It stores the result in the context's popup field, opens the popup with the
 * context's stored arguments, and then adds it to the static openPopups collection that every
 * method here shares. PopupAreaDetail instances get Init before Open, PopupGameOption and
 * PopupOptionHelp are opened directly, and PopupDataConfirm receives six stored values. Within
 * each class the methods differ only in the string and bool they pass to InstantiatePopup.
 */
using System;

public partial class PopupManager : CommonBehaviour<PopupManager>
{
    private sealed partial class HelpPopupBuilder
    {
        /// <summary>
        /// Creates a PopupOptionHelp with true as the third InstantiatePopup argument and opens it
        /// with no arguments, keeping the instance in CreatedPopup; each call replaces the instance
        /// stored by the previous one.
        /// </summary>
        internal void CreateHelpPopup(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupOptionHelp>("gacha/gch_bg_1", manager, true);
            CreatedPopup.Open();
            // Registration comes after Open, so openPopups only gains this popup if Open returns
            // without throwing; every method in this file uses the same ordering.
            PopupManager.openPopups.Add(CreatedPopup);
        }
    }

    /// <summary>
    /// Holds the mission data and completion callback for a PopupAreaDetail. A caller sets Args and
    /// OnComplete first, because every Show method reads them at the moment it opens the popup.
    /// Each Show method overwrites CreatedPopup, so after two calls on one instance only the last
    /// popup is held here, while both remain in openPopups.
    /// </summary>
    private sealed class AreaDetailContext
    {
        /// <summary>
        /// Null until a Show method has run, then the PopupAreaDetail created by the most recent
        /// call.
        /// </summary>
        internal PopupAreaDetail CreatedPopup;
        /// <summary>
        /// Passed unchanged as the second Open argument by every Show method; nothing in this class
        /// checks it for null.
        /// </summary>
        internal MissionData Args;
        /// <summary>
        /// Forwarded to Open as the third argument; this class never invokes it itself.
        /// </summary>
        internal Action OnComplete;

        /// <summary>
        /// Loads with false as the third InstantiatePopup argument, then runs the shared sequence
        /// of Init, Open and registration; the other methods of this class repeat it with a
        /// different string and flag.
        /// </summary>
        internal void ShowWebviewPopup(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("MenuPrefabs/Webview", manager, false);
            // Init precedes Open in every method of this class, so any change to that order has to
            // be made in all of them to keep their popups set up the same way.
            CreatedPopup.Init();
            // string.Empty fills the first Open parameter in every method here, so only Args and
            // OnComplete vary from one context instance to another.
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            // The popup is appended to the static openPopups collection that the other context
            // classes also use, so it stays registered even after a later call overwrites
            // CreatedPopup.
            PopupManager.openPopups.Add(CreatedPopup);
        }

        /// <summary>
        /// Differs from ShowWebviewPopup only in the resource string and in passing true as the
        /// third argument.
        /// </summary>
        internal void ShowMasterVersion(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("masterVersion", manager, true);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowSkinshipBreakawayContent(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("skinship_breakaway_release_popup_content", manager, false);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        /// <summary>
        /// Uses true; the methods in this class split between true and false with no other change
        /// in their steps, so whatever the flag does happens inside InstantiatePopup.
        /// </summary>
        internal void ShowUserId(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("userID", manager, true);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowNecessaryPersonal(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("necessary_personal", manager, true);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        /// <summary>
        /// Passes the string PopupAreaDetail, which matches the type name, with false;
        /// ShowAreaDetailOption passes the same string with true to create a PopupGameOption.
        /// </summary>
        internal void ShowAreaDetail(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("PopupAreaDetail", manager, false);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowRewardList(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("rewardList", manager, false);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowBattleResultEventPoint(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("battle_result_eventpoint_title", manager, false);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        /// <summary>
        /// The resource string is passed through unchanged with false; nothing in this method
        /// checks it before instantiation.
        /// </summary>
        internal void ShowDebugPopup(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("//d ", manager, false);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowOfficialSite(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("option_menu_button_officialsite", manager, true);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowCorrelationId(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("mst_correlation_id", manager, true);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowAreaDisplayRelation(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("com_icon_areadisplay_relation", manager, true);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowUnionId(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("mst_union_id", manager, false);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        /// <summary>
        /// Uses false; the created type stays PopupAreaDetail whatever the string, so Init and Open
        /// with Args apply here as in the other methods.
        /// </summary>
        internal void ShowCardSort(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("PopupCardSort", manager, false);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowRPopup(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("r", manager, false);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowWaveNo(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("waveNo", manager, true);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        /// <summary>
        /// Uses true with a string that ends in an underscore; no suffix is appended here, so the
        /// string reaches InstantiatePopup exactly as written.
        /// </summary>
        internal void ShowEmotion(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("emotion/emt_", manager, true);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowShopData(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("ShopData", manager, false);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowMainStory(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("mst_main_story", manager, true);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        /// <summary>
        /// Uses false and follows the same Init, Open and register order; code reading CreatedPopup
        /// afterwards gets this instance until another Show method runs on the same object.
        /// </summary>
        internal void ShowIdToken(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupAreaDetail>("IDToken", manager, false);
            CreatedPopup.Init();
            CreatedPopup.Open(string.Empty, Args, OnComplete);
            PopupManager.openPopups.Add(CreatedPopup);
        }
    }

    /// <summary>
    /// Holds only a completion callback, and unlike AreaDetailContext its methods skip Init and
    /// call Open with OnDone alone. CreatedPopup is replaced on each call, so the field tracks only
    /// the latest popup while openPopups keeps every popup created.
    /// </summary>
    private sealed class GameOptionClosure
    {
        /// <summary>
        /// Null until a Show method runs, then the latest PopupGameOption created by this instance.
        /// </summary>
        internal PopupGameOption CreatedPopup;
        /// <summary>
        /// Handed to Open as its only argument; this class never invokes it directly.
        /// </summary>
        internal Action OnDone;

        /// <summary>
        /// Loads with false, opens the popup with OnDone and registers it; each method in this
        /// class follows these three steps in this order.
        /// </summary>
        internal void ShowMenuGacha(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("menu_gacha", manager, false);
            // OnDone is read at this call, so assigning the field a new delegate after the Show
            // method has run does not change the callback the already opened popup received.
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowIdOption(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("id", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowCharaLetter(PopupManager manager)
        {
            // The string ending in an underscore is used as it stands; this method appends nothing
            // to it.
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("chara_letter/chara_letter_", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowNewlineOption(PopupManager manager)
        {
            // The resource string here is a single newline character, passed through as is with
            // true.
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("\n", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowUnitEdit(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("unitEdit", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowUnitVoiceType(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("unit_voice_type", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowOffOption(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("off", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowSkinshipPoint(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("skinshipPoint2", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowSpeedOption(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("speed", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowUserGameData(PopupManager manager)
        {
            // A string containing a slash is passed like the others; how it is resolved is left
            // entirely to InstantiatePopup.
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("common/getUserGameData", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowUserNickname(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("user_nickname", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowAdvSkipConfirm(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("adv_skip_conf_message", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowTutorialSkipSkinship(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("Tutorial_Skip_Skinship", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowGameOption(PopupManager manager)
        {
            // Uses the string PopupGameOption, matching the created type, with false.
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("PopupGameOption", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowAtkType(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("atk_type", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowAreaDetailOption(PopupManager manager)
        {
            // Shares the string PopupAreaDetail with ShowAreaDetail but passes true and creates a
            // PopupGameOption, opened with OnDone instead of Args and OnComplete.
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("PopupAreaDetail", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowFriendFlag(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("friendFlg", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowBgmPlay(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("bgm_play", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowUnionSelect(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("MenuUnionSelect", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowInvalidData(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("は無効なデータです！", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowHp(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("hp", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowNullOption(PopupManager manager)
        {
            // The string null here is literal text, not a null reference, so it reaches
            // InstantiatePopup as an ordinary four-character name.
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("null", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowStoryIds(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("story_ids", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowChara(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("chara", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowAggregationFlag(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("aggregationFlg", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowStatusAfterEvolution(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("status_after_evolution", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowFaceGreeting(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("なにやら充実したお顔をなさっていますね", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowDotOption(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>(".", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowDecorView(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("getDecorView", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowZeroColor(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("000000", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowBattleWaveReward(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("battle_wave_reward_title", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowRewardInfo(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("rewardInfo", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowGuide(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("guide", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowMulti(PopupManager manager)
        {
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("multi", manager, false);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }

        internal void ShowPlayerId(PopupManager manager)
        {
            // Uses true; as in the other methods, OnDone is captured at this call and the popup
            // joins openPopups after Open returns.
            CreatedPopup = PopupManager.InstantiatePopup<PopupGameOption>("player_id", manager, true);
            CreatedPopup.Open(OnDone);
            PopupManager.openPopups.Add(CreatedPopup);
        }
    }

    private sealed partial class ConfirmPopupOpener
    {
        /// <summary>
        /// Null until a Show method has run, then the most recent confirmation popup; each call
        /// replaces the previous one.
        /// </summary>
        internal PopupDataConfirm ConfirmPopup;
        /// <summary>
        /// FirstText, Message, FirstValue, Flags, OnConfirm and OnCancel are forwarded to Open in
        /// that order by every method, so swapping two fields of the same type, such as FirstText
        /// with Message or FirstValue with Flags, would still compile but deliver each value to the
        /// wrong parameter.
        /// </summary>
        internal string FirstText;
        internal string Message;
        internal int FirstValue;
        internal int Flags;
        /// <summary>
        /// OnConfirm and OnCancel go to Open as separate callbacks; this class calls neither of
        /// them itself.
        /// </summary>
        internal Action OnConfirm;
        internal Action OnCancel;

        /// <summary>
        /// Uses true and opens the confirmation popup with all six stored values before registering
        /// it; unlike AreaDetailContext, there is no Init step.
        /// </summary>
        internal void ShowCardIdConfirm(PopupManager manager)
        {
            ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("mstCardID5", manager, true);
            // FirstValue and Flags are ints passed through without range checks, so any value the
            // caller stores reaches Open unchanged.
            ConfirmPopup.Open(FirstText, Message, FirstValue, Flags, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(ConfirmPopup);
        }

        internal void ShowInteractConfirm(PopupManager manager)
        {
            ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("Base Layer.Interact_02", manager, true);
            ConfirmPopup.Open(FirstText, Message, FirstValue, Flags, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(ConfirmPopup);
        }

        internal void ShowBackCardStatusConfirm(PopupManager manager)
        {
            // Uses false; apart from the string and the flag, this method has the same steps as
            // every other method in the class.
            ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("back_cardStatusFlg", manager, false);
            ConfirmPopup.Open(FirstText, Message, FirstValue, Flags, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(ConfirmPopup);
        }

        internal void ShowCorrelationListConfirm(PopupManager manager)
        {
            ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("correlation/correlationList", manager, true);
            ConfirmPopup.Open(FirstText, Message, FirstValue, Flags, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(ConfirmPopup);
        }

        internal void ShowUserNameConfirm(PopupManager manager)
        {
            ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("userName", manager, true);
            ConfirmPopup.Open(FirstText, Message, FirstValue, Flags, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(ConfirmPopup);
        }

        internal void ShowNextMenuConfirm(PopupManager manager)
        {
            ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("nextMenu", manager, false);
            ConfirmPopup.Open(FirstText, Message, FirstValue, Flags, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(ConfirmPopup);
        }

        internal void ShowScriptNameConfirm(PopupManager manager)
        {
            ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("scriptName", manager, true);
            ConfirmPopup.Open(FirstText, Message, FirstValue, Flags, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(ConfirmPopup);
        }

        internal void ShowResumeConfirm(PopupManager manager)
        {
            ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("再開", manager, true);
            ConfirmPopup.Open(FirstText, Message, FirstValue, Flags, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(ConfirmPopup);
        }

        internal void ShowBushouConfirm(PopupManager manager)
        {
            ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("Base Layer.Bushou", manager, true);
            ConfirmPopup.Open(FirstText, Message, FirstValue, Flags, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(ConfirmPopup);
        }

        internal void ShowBefPointTextConfirm(PopupManager manager)
        {
            // Uses true; the popup stays in ConfirmPopup until another Show method on this
            // instance replaces it, while openPopups keeps both.
            ConfirmPopup = PopupManager.InstantiatePopup<PopupDataConfirm>("getBefPointText", manager, true);
            ConfirmPopup.Open(FirstText, Message, FirstValue, Flags, OnConfirm, OnCancel);
            PopupManager.openPopups.Add(ConfirmPopup);
        }
    }
}
