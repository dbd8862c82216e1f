/*
 * Nested context objects of PopupManager create and open confirm-message popups. Each method
 * passes a fixed string key, the manager and a boolean flag to the static InstantiatePopup. It
 * stores the resulting PopupCommonConfirmMessage in the context's Message field, opens it with the
 * context's content and callbacks, and then registers it in the static openPopups collection that
 * every method here shares. CommonConfirmContext forwards all of its stored values, including sub
 * text, cancel callback and both modes. ConfirmContext passes null for sub text and cancel, fixes
 * the two mode arguments as literals, and applies its RaycastEnabled flag last. Callers must fill
 * the context fields before calling a method, because Open reads them at that moment.
 */
using System;
using UnityEngine;

/// <summary>
/// ポップアップマネージャー
/// </summary>
public partial class PopupManager : CommonBehaviour<PopupManager>
{
    /// <summary>
    /// 確認メッセージポップアップの表示内容を保持し、表示方法ごとに開く
    /// </summary>
    private sealed partial class CommonConfirmContext
    {
        /// <summary>
        /// Each QueuePopupVariant method follows the same three steps and differs only in the
        /// string key and the boolean flag given to InstantiatePopup. Set Title, Body, SubText,
        /// ButtonMode, OnConfirm, OnCancel and DisplayMode first, because Open reads them when the
        /// method runs and this method does not pass on later changes to the context.
        /// </summary>
        internal void QueuePopupVariant01(PopupManager manager)
        {
            // Message is overwritten on each call. If a variant is called twice on one context,
            // the field points at the newest instance and the earlier one is reachable only
            // through openPopups.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("(", manager, false);
            // Open runs before the instance is registered, so in every method here openPopups
            // receives a popup that has already been given its content.
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            // The manager argument is used only for instantiation. Registration goes through the
            // static openPopups, which is shared by every context and every variant rather than
            // held by the manager instance.
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant02(PopupManager manager)
        {
            // Unlike Variant01, Variant02 passes true as the third argument. The key and this flag
            // are the only inputs that change between variants, so choose a variant by both of
            // them.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("event_desc", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant03(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("errorCode", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant04(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("option_credit_title", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant05(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("battleState", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant06(PopupManager manager)
        {
            // Variant06 and Variant26 use the same key, "id", and differ only in the flag: true
            // here, false there.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("id", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant07(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("1", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant08(PopupManager manager)
        {
            // Passes true like Variant06 but with its own key, so the same context content appears
            // through a different instantiation.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("receiveRewardFlg", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant09(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("appIdToken", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant10(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("off", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant11(PopupManager manager)
        {
            // The key is handed over as written. Nothing in this method formats or splits the
            // string, so the braces and slash reach InstantiatePopup unchanged.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("{0} / {1}", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant12(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("Documents/", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant13(PopupManager manager)
        {
            // Uses "rewardDataList" with false. ConfirmContext's QueueRaycastPopup06 uses the same
            // key with true and its own fixed Open arguments.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("rewardDataList", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant14(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("charaID", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant15(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("back_data", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant16(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("B", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant17(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupUnlockStory", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant18(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("count", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant19(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("story_name", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant20(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("bgm", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant21(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("raid_spr", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant22(PopupManager manager)
        {
            // The key "userID" appears here with true and in Variant27 and Variant41 with false.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("userID", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant23(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("ja-JP", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant24(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("00", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant25(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("push_text", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant26(PopupManager manager)
        {
            // Same key as Variant06 but with false as the flag.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("id", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant27(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("userID", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant28(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("deviceName", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant29(PopupManager manager)
        {
            // Uses "back_menu" with false. QueueRaycastPopup02 passes the same key with true.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("back_menu", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant30(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("resultData", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant31(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("unitedit_deck_empty_text", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant32(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("hp", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant33(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("menu_prebox_btn_filter_all", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant34(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("FPS:", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant35(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupCommonCustomeMessage", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant36(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("result_busho_exp_format", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant37(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("effectResouse : ", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant38(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("area_name", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant39(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("time", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant40(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("GachaMenu", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant41(PopupManager manager)
        {
            // Variant41 has the same key and flag as Variant27, so from the same context the two
            // produce the same popup. Editing one method does not change the other.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("userID", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant42(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("バトル演出", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant43(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("battle/getHelpUserDataList", manager, false);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }

        internal void QueuePopupVariant44(PopupManager manager)
        {
            // A new variant must keep the same instantiate, open and register order so that its
            // popup can be found through openPopups.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("biteMarkFinish", manager, true);
            Message.Open(Title, Body, SubText, ButtonMode, OnConfirm, OnCancel, DisplayMode);
            PopupManager.openPopups.Add(Message);
        }
    }

    /// <summary>
    /// レイキャスト設定付きの確認メッセージポップアップの表示内容を保持する
    /// </summary>
    private sealed partial class ConfirmContext
    {
        /// <summary>
        /// Holds the most recently created popup; each QueueRaycastPopup call replaces it.
        /// </summary>
        internal PopupCommonConfirmMessage Message;
        /// <summary>
        /// Passed as Open's first argument, the slot CommonConfirmContext fills from Title.
        /// </summary>
        internal string Text;
        /// <summary>
        /// Passed unchanged as Open's second argument.
        /// </summary>
        internal string Body;
        /// <summary>
        /// The only callback forwarded. Every method here passes null in the cancel slot that
        /// follows it.
        /// </summary>
        internal Action OnConfirm;
        /// <summary>
        /// Applied through SetWindowsRaycast after registration. It is read when the method runs,
        /// so set it before calling.
        /// </summary>
        internal bool RaycastEnabled;

        /// <summary>
        /// Unlike CommonConfirmContext, the button and display arguments here are literals chosen
        /// per method rather than read from fields. In this method both are 0. QueueRaycastPopup04,
        /// for example, passes 1 as the fourth argument and keeps 0 as the last.
        /// </summary>
        internal void QueueRaycastPopup01(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("h=", manager, true);
            // Open gets null as its third and sixth arguments, which CommonConfirmContext fills
            // from SubText and OnCancel. These popups therefore carry no sub text and no cancel
            // callback.
            Message.Open(Text, Body, null, 0, OnConfirm, null, 0);
            // インスタンスは共通のリストに入れておかないと 他のポップアップにより隠れた時に閉じれなくなる問題がある
            PopupManager.openPopups.Add(Message);
            // SetWindowsRaycast comes last, after Open and registration, so the raycast setting is
            // applied to an instance that is already opened and tracked.
            Message.SetWindowsRaycast(RaycastEnabled);
        }

        /// <summary>
        /// Same steps as QueueRaycastPopup01 except for the key and the final Open argument, which
        /// is 1 instead of 0.
        /// </summary>
        internal void QueueRaycastPopup02(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("back_menu", manager, true);
            Message.Open(Text, Body, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Message);
            Message.SetWindowsRaycast(RaycastEnabled);
        }

        internal void QueueRaycastPopup03(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("Base Layer.Bushou_Roop_B", manager, true);
            // Shares the 0 / 1 literal pair and the true flag with QueueRaycastPopup02; only the
            // key differs.
            Message.Open(Text, Body, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Message);
            Message.SetWindowsRaycast(RaycastEnabled);
        }

        internal void QueueRaycastPopup04(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("Battle", manager, true);
            // Among the raycast variants, the literal pair 1 / 0 appears only in this method.
            Message.Open(Text, Body, null, 1, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Message);
            Message.SetWindowsRaycast(RaycastEnabled);
        }

        internal void QueueRaycastPopup05(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("BillingManager", manager, true);
            // QueueRaycastPopup05 and QueueRaycastPopup06 both pass 1 / 1 with true and differ
            // only in key.
            Message.Open(Text, Body, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Message);
            Message.SetWindowsRaycast(RaycastEnabled);
        }

        internal void QueueRaycastPopup06(PopupManager manager)
        {
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("rewardDataList", manager, true);
            Message.Open(Text, Body, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Message);
            Message.SetWindowsRaycast(RaycastEnabled);
        }

        internal void QueueRaycastPopup07(PopupManager manager)
        {
            // QueueRaycastPopup07 and QueueRaycastPopup08 are the only raycast variants that pass
            // false as the third argument. This one pairs false with the literals 1 / 1.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("PopupCommonConfirmMessage", manager, false);
            Message.Open(Text, Body, null, 1, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Message);
            Message.SetWindowsRaycast(RaycastEnabled);
        }

        internal void QueueRaycastPopup08(PopupManager manager)
        {
            // Pairs false with the literals 0 / 1. Apart from the key, that combination of flag
            // and literals differs from every other raycast variant.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("_", manager, false);
            Message.Open(Text, Body, null, 0, OnConfirm, null, 1);
            PopupManager.openPopups.Add(Message);
            Message.SetWindowsRaycast(RaycastEnabled);
        }

        internal void QueueRaycastPopup09(PopupManager manager)
        {
            // QueueRaycastPopup09 repeats QueueRaycastPopup01's true flag and 0 / 0 literals and
            // differs only in key.
            Message = PopupManager.InstantiatePopup<PopupCommonConfirmMessage>("deckDataList", manager, true);
            Message.Open(Text, Body, null, 0, OnConfirm, null, 0);
            PopupManager.openPopups.Add(Message);
            Message.SetWindowsRaycast(RaycastEnabled);
        }
    }
}
