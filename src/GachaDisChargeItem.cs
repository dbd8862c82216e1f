/*
 * Fills one row of a gacha discharge list with a card thumbnail, a name label and a rate label,
 * and turns calls on the row into server requests whose replies open a detail popup for the row's
 * card. The Init and SetItem* setters store the card id in m_MstCardId and fill the labels from
 * the CardData master record. The SetCardThumb* methods and SetThumnail forward a sprite, the
 * card's cost from GameDataHub and fixed flag arguments to BattleCardThum.Init. Each Request*
 * method plays a sound, sends the user id and m_MstCardId through an Api call, and hands the reply
 * to an On*Result wrapper that forwards it to a Show*Detail method. Those Show* methods read two
 * strings from the reply and open a PopupManager popup, reading m_MstCardId when the reply
 * arrives, so a label setter should run before any request path is used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

/// <summary>
/// The serialized references below are assigned in the Unity inspector; the rate label is written
/// on every setter call, so that reference must be set before any setter runs.
/// </summary>
public class GachaDisChargeItem : MonoBehaviour
{
    /// <summary>
    /// Receives a fresh Init call from every SetCardThumb* method and from SetThumnail, so
    /// whichever of them runs last decides the arguments the widget last received.
    /// </summary>
    [SerializeField]
    BattleCardThum m_CardThumnail;

    /// <summary>
    /// Filled from either GetDisplayName or GetDownloadMessage, depending on which setter runs; it
    /// keeps its previous text when the card id has no master record.
    /// </summary>
    [SerializeField]
    Text m_ItemNameLbl;
    /// <summary>
    /// Shows param_rate exactly as the caller passes it; no formatting or symbol is added in this
    /// class.
    /// </summary>
    [SerializeField]
    Text m_ItemRateLbl;

    Sprite m_CardThumSprite;
    /// <summary>
    /// Card id shared by every request and popup path. It is assigned only by Init and the SetItem*
    /// setters, and it keeps its default value until one of them runs.
    /// </summary>
    uint m_MstCardId;

    /// <summary>
    /// Reached through OnEventNoticeResult. A null reply does nothing; otherwise the popup opens
    /// only when the reader reports the eventNoticeType key, using the Detail3 popup variant.
    /// </summary>
    private void ShowEventNoticeDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKeyOrEmpty("eventNoticeType"))
            {
                string message = reader.GetValue<string>("gacha_discharge_popup_bottom_explain");
                string detail = reader.GetValue<string>("id_token");
                PopupManager.ShowPopupGachaDisChargeDetail3(String.Empty,
                                                     m_MstCardId,
                                                     message,
                                                     detail
                                                    );
            }
        }
    }

    /// <summary>
    /// The id is stored before the lookup, so request paths still use it when no record exists. The
    /// lookup key is the id's decimal text; for example, 1203 becomes "1203".
    /// </summary>
    public void SetItemInfo(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            // Uses GetDownloadMessage for the name, as SetItemDetail, SetItemLabels and the other
            // GetDownloadMessage setters do.
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        // Written even when the record is missing, so a bad id still shows the new rate next to
        // the name label's old text.
        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Card cost is looked up from the CardId parameter on each call. This id is separate from
    /// m_MstCardId, which this method does not change. The bool and four int arguments are (true,
    /// 0, 0, 1, 1), the same as SetCardThumbTall.
    /// </summary>
    public void SetCardThumbFramed(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 1, 1, null);
    }

    /// <summary>
    /// Passes (false, 0, 0, 0, 1), the same Init call as SetCardThumbSharp, SetCardThumbCapped and
    /// SetCardThumbWrap.
    /// </summary>
    public void SetCardThumbPlain(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 0, 1, null);
    }

    /// <summary>
    /// Passes (true, 1, 1, 1, 0), the same Init call as SetCardThumbOutline, SetCardThumbCorner and
    /// SetCardThumbSlot.
    /// </summary>
    public void SetCardThumbLocked(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 1, 1, null, 1, 0, null);
    }

    /// <summary>
    /// Its steps and name source match SetItemInfo line for line.
    /// </summary>
    public void SetItemDetail(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Success callback of RequestHelpTitle. It hands the reply to ShowUserNoticeDetail, the same
    /// handler that OnPersonalStatusResult and OnUnionHelpResult use.
    /// </summary>
    private void OnHelpTitleResult(object result)
    {
        ShowUserNoticeDetail(result);
    }

    /// <summary>
    /// Error callback of RequestAccessToken and RequestDataTransfer. It yields a single null and
    /// ends, with no other work of its own.
    /// </summary>
    private IEnumerator AccessTokenErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Forwards the reply unchanged to ShowEventNoticeDetail.
    /// </summary>
    private void OnEventNoticeResult(object result)
    {
        ShowEventNoticeDetail(result);
    }

    /// <summary>
    /// Handles replies to RequestCardLevelInfo, RequestAccessToken and RequestCardParam through
    /// OnCardLevelResult, and replies to RequestAlbumList and RequestCharaInfo through
    /// OnAlbumListResult. It is the one handler here that opens ShowPopupGachaDisChargeDetailAlt,
    /// and it does so only when the friend_window_title key is reported.
    /// </summary>
    private void ShowFriendDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKey("friend_window_title"))
            {
                string bonus_message = reader.GetValue<string>("wait");
                string bonus_detail_message = reader.GetValue<string>("chara");
                PopupManager.ShowPopupGachaDisChargeDetailAlt(String.Empty,
                                                     m_MstCardId,
                                                     bonus_message,
                                                     bonus_detail_message
                                                    );
            }
        }
    }

    /// <summary>
    /// Forwards to ShowEvolutionDetail, the same target as OnCardLockResult.
    /// </summary>
    private void OnEvolutionResult(object result)
    {
        ShowEvolutionDetail(result);
    }

    /// <summary>
    /// Error callback of RequestBaseLayer; it yields once and ends.
    /// </summary>
    private IEnumerator BaseLayerErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Passes (true, 1, 1, 0, 0), the same Init call as SetCardThumbShadow.
    /// </summary>
    public void SetCardThumbStarred(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 1, 1, null, 0, 0, null);
    }

    /// <summary>
    /// Plays sound 6 and then sends the request through the retrying Api call. The reply reaches
    /// ShowFriendDetail via OnCardLevelResult, and failures go to CardDetailErrorRoutine.
    /// </summary>
    public void RequestCardLevelInfo()
    {
        SoundManager.PlaySE(6, false);
        Hashtable param = new Hashtable();
        param["mst_card_level_id"] = GameDataHub.UserId;
        // The id is boxed into the table at send time. The reply handler reads the field again
        // when it runs.
        param["mst_main_story_id"] = m_MstCardId;
        Api.SendRequestWithRetries("mst_union_id", param, OnCardLevelResult, CardDetailErrorRoutine, false);
    }

    /// <summary>
    /// Passes (false, 1, 0, 1, 1), a combination no other thumbnail setter uses.
    /// </summary>
    public void SetCardThumbBordered(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 1, 0, null, 1, 1, null);
    }

    /// <summary>
    /// Forwards to ShowDeckDetail.
    /// </summary>
    private void OnDeckResult(object result)
    {
        ShowDeckDetail(result);
    }

    /// <summary>
    /// Uses plain Api.Request with a false final flag, whereas OnItemClick passes true. The reply
    /// reaches ShowCardStatusDetail through OnCardStatusResult, and failures go to
    /// RewardErrorRoutine.
    /// </summary>
    public void RequestRewardFlag()
    {
        SoundManager.PlaySE(7, false);
        Hashtable param = new Hashtable();
        param["/webview/tos/shikin.html"] = GameDataHub.UserId;
        param["common_yameru"] = m_MstCardId;
        Api.Request("receiveUserRewardFlg", param, OnCardStatusResult, RewardErrorRoutine, false);
    }

    /// <summary>
    /// Reached from OnEvolutionResult and OnCardLockResult, so replies to RequestCardLock and
    /// RequestFirstRewards end here. It opens the plain ShowPopupGachaDisChargeDetail variant.
    /// </summary>
    private void ShowEvolutionDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKeyOrEmpty("00"))
            {
                string awakePearlName = reader.GetValue<string>("skinship_evolution_btn");
                string conditionStr = reader.GetValue<string>("card_story_name");

                PopupManager.ShowPopupGachaDisChargeDetail(String.Empty,
                                                     m_MstCardId,
                                                     awakePearlName,
                                                     conditionStr
                                                    );

            }
        }
    }

    /// <summary>
    /// Shared error callback of RequestCardLevelInfo, OnItemClick and RequestHelpTitle; it yields
    /// once and ends.
    /// </summary>
    private IEnumerator CardDetailErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Passes (false, 0, 0, 1, 1), the same Init call as SetCardThumbWide.
    /// </summary>
    public void SetCardThumbGlow(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 1, 1, null);
    }

    /// <summary>
    /// Error callback of RequestRewardFlag and RequestRoundReceive; it yields once and ends.
    /// </summary>
    private IEnumerator RewardErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Tap handler for the row. It plays sound 2 and queries the gacha/emissionsCardDetail
    /// endpoint. It passes ShowSkillDetail directly as the success callback rather than going
    /// through an On*Result wrapper.
    /// </summary>
    public void OnItemClick()
    {
        SoundManager.PlaySE(2, false);

        Hashtable param = new Hashtable();
        // ユーザIDへのポインタ
        param["userID"] = GameDataHub.UserId;
        // 選択されたカードID
        param["mstCardID"] = m_MstCardId;

        // The popup is built from m_MstCardId as it stands when the reply arrives, so a setter
        // that runs between the tap and the reply changes the id the popup shows.
        Api.Request("gacha/emissionsCardDetail", param, ShowSkillDetail, CardDetailErrorRoutine, true);
    }

    /// <summary>
    /// The only method here that calls Api.RequestCharaMini. Its reply reaches ShowEvolutionDetail
    /// through OnCardLockResult, and failures go to CardLockErrorRoutine.
    /// </summary>
    public void RequestCardLock()
    {
        SoundManager.PlaySE(2, true);

        Hashtable param = new Hashtable();
        param["effect_time"] = GameDataHub.UserId;
        param["item_new"] = m_MstCardId;
        Api.RequestCharaMini("card/cardLock", param, OnCardLockResult, CardLockErrorRoutine, true);
    }

    /// <summary>
    /// Sends through the retrying Api call. The reply reaches ShowLoginBonusDetail through
    /// OnRoundReceiveResult, and failures go to RewardErrorRoutine.
    /// </summary>
    public void RequestRoundReceive()
    {
        SoundManager.PlaySE(5, false);
        Hashtable param = new Hashtable();
        param["common_receive"] = GameDataHub.UserId;
        param["gacha_once_limit_result_popup_content"] = m_MstCardId;

        Api.SendRequestWithRetries("0000", param, OnRoundReceiveResult, RewardErrorRoutine, false);
    }

    /// <summary>
    /// Fills the name with GetDisplayName. Init, SetItemLine, SetItemBox, SetItemFrame,
    /// SetItemBadge, SetItemIcon, SetItemRow, SetItemPanel and SetItemTitle do the same; every
    /// other SetItem* setter uses GetDownloadMessage.
    /// </summary>
    public void SetItemSummary(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDisplayName();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Identical steps to SetItemInfo, with GetDownloadMessage for the name.
    /// </summary>
    public void SetItemLabels(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Same Init arguments as SetCardThumbStarred.
    /// </summary>
    public void SetCardThumbShadow(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 1, 1, null, 0, 0, null);
    }

    /// <summary>
    /// Reached through OnDeckResult. It opens the Detail3 popup when the reader reports the key
    /// shown.
    /// </summary>
    private void ShowDeckDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKey("/webview/tos/legal.html"))
            {
                string deckData = reader.GetValue<string>("userDeckData");
                string optionText = reader.GetValue<string>("OptionGameOption");
                PopupManager.ShowPopupGachaDisChargeDetail3(String.Empty,
                                                     m_MstCardId,
                                                     deckData,
                                                     optionText
                                                    );
            }
        }
    }

    /// <summary>
    /// Handles replies to RequestRoundReceive and opens the plain Detail popup with the two strings
    /// read under the keys shown.
    /// </summary>
    private void ShowLoginBonusDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKeyOrEmpty("000000000"))
            {
                string file = reader.GetValue<string>("normalLoginBonusDataList");
                string lineInfo = reader.GetValue<string>("Delete Effect");
                PopupManager.ShowPopupGachaDisChargeDetail(String.Empty,
                                                     m_MstCardId,
                                                     file,
                                                     lineInfo
                                                    );
            }
        }
    }

    /// <summary>
    /// One of three wrappers, along with OnEndTimeResultAlt and OnEndTimeResultExtra, that all
    /// forward to ShowEndTimeDetail.
    /// </summary>
    private void OnEndTimeResult(object result)
    {
        ShowEndTimeDetail(result);
    }

    /// <summary>
    /// Sends through the busy-flag Api call. The reply reaches ShowSkinshipDetail through
    /// OnSkinshipResult, and failures go to PurchaseErrorRoutine.
    /// </summary>
    public void RequestPurchaseError()
    {
        SoundManager.PlaySE(7, true);
        Hashtable param = new Hashtable();
        param["{0}×{1}"] = GameDataHub.UserId;
        param["Debug_AdvCheck"] = m_MstCardId;
        Api.SendRequestWithBusyFlag("billing_purchase_error_message", param, OnSkinshipResult, PurchaseErrorRoutine, false);
    }

    /// <summary>
    /// Error callback of RequestRareRate; it yields once and ends.
    /// </summary>
    private IEnumerator RareRateErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Passes (true, 0, 0, 0, 1), the same Init call as SetCardThumbRibbon and SetCardThumbEdge.
    /// </summary>
    public void SetCardThumbBadge(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 0, 1, null);
    }

    /// <summary>
    /// Shared by RequestCardLevelInfo, RequestAccessToken and RequestCardParam. The reply is handed
    /// to ShowFriendDetail.
    /// </summary>
    private void OnCardLevelResult(object result)
    {
        ShowFriendDetail(result);
    }

    /// <summary>
    /// Error callback of RequestPersonalStatus; it yields once and ends.
    /// </summary>
    private IEnumerator PersonalStatusErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Same Init arguments as SetCardThumbLocked.
    /// </summary>
    public void SetCardThumbOutline(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 1, 1, null, 1, 0, null);
    }

    // Use this for initialization
    public void Init(uint MstCardId, string param_rate)
    {
        // Callers supply both the id and the rate text. The name is filled from GetDisplayName,
        // and the stored id becomes the one that every later request and popup uses.
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDisplayName();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Same Init arguments as SetCardThumbLocked.
    /// </summary>
    public void SetCardThumbCorner(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 1, 1, null, 1, 0, null);
    }

    /// <summary>
    /// Same steps as Init, with GetDisplayName for the name.
    /// </summary>
    public void SetItemLine(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDisplayName();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Yields a single null and ends.
    /// </summary>
    private IEnumerator SpareErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Success callback of OnItemClick, and also the target of OnSkillDetailResult. Only
    /// specialSkillInfo is checked before reading, so skillInfo is read whether or not the reader
    /// holds it. The special-skill string is passed to the popup ahead of the skill string.
    /// </summary>
    private void ShowSkillDetail(object result)
    {
        if (result != null)
        {
            ObjectReader wResult = new ObjectReader(result);
            if (wResult != null && wResult.HasKey("specialSkillInfo"))
            {
                string SpecialSkillJssv = wResult.GetValue<string>("specialSkillInfo");
                string SkillJssv = wResult.GetValue<string>("skillInfo");
                PopupManager.ShowPopupGachaDisChargeDetail(String.Empty,
                                                     m_MstCardId,
                                                     SpecialSkillJssv,
                                                     SkillJssv
                                                    );
            }
        }
    }

    /// <summary>
    /// Passes (false, 0, 0, 1, 0), a combination no SetCardThumb* method uses.
    /// </summary>
    public void SetThumnail(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 1, 0, null);
    }

    /// <summary>
    /// Same Init arguments as SetCardThumbBadge.
    /// </summary>
    public void SetCardThumbRibbon(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 0, 1, null);
    }

    /// <summary>
    /// Success callback of RequestPersonalStatus; it forwards to ShowUserNoticeDetail.
    /// </summary>
    private void OnPersonalStatusResult(object result)
    {
        ShowUserNoticeDetail(result);
    }

    /// <summary>
    /// Shared error callback of RequestFirstRewards, RequestRetreat and RequestUnionHelp; it yields
    /// once and ends.
    /// </summary>
    private IEnumerator CommonErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Reached via OnCardStatusResult, so it handles replies to RequestRewardFlag,
    /// RequestUnionDescription and RequestUrlReceiver. It opens the Detail3 popup.
    /// </summary>
    private void ShowCardStatusDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKeyOrEmpty("yellow"))
            {
                string baseDir = reader.GetValue<string>("download/");
                string rank = reader.GetValue<string>("cardStatus");
                PopupManager.ShowPopupGachaDisChargeDetail3(String.Empty,
                                                     m_MstCardId,
                                                     baseDir,
                                                     rank
                                                    );
            }
        }
    }

    /// <summary>
    /// Passes (true, 1, 0, 0, 0), the same Init call as SetCardThumbPinned.
    /// </summary>
    public void SetCardThumbTint(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 1, 0, null, 0, 0, null);
    }

    /// <summary>
    /// Success callback of RequestDataTransfer and RequestUnionHelp; it forwards to
    /// ShowUserNoticeDetail.
    /// </summary>
    private void OnUnionHelpResult(object result)
    {
        ShowUserNoticeDetail(result);
    }

    /// <summary>
    /// Forwards to ShowSkillDetail, the handler OnItemClick uses directly.
    /// </summary>
    private void OnSkillDetailResult(object result)
    {
        ShowSkillDetail(result);
    }

    /// <summary>
    /// Common target of OnHelpTitleResult, OnPersonalStatusResult and OnUnionHelpResult. It opens
    /// the Detail3 popup only when the user_id key is reported.
    /// </summary>
    private void ShowUserNoticeDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKey("user_id"))
            {
                string MstEventNoticeId = reader.GetValue<string>("mstEventNoticeID");
                string friendList = reader.GetValue<string>("stand/st_");
                PopupManager.ShowPopupGachaDisChargeDetail3(String.Empty,
                                                     m_MstCardId,
                                                     MstEventNoticeId,
                                                     friendList
                                                    );
            }
        }

    }

    /// <summary>
    /// Sets the stored id and both labels exactly as SetItemInfo does, not the rate alone.
    /// </summary>
    public void SetItemRate(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Passes (true, 0, 1, 0, 1), which differs from SetCardThumbFaded only in the bool.
    /// </summary>
    public void SetCardThumbDimmed(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 0, 1, null, 0, 1, null);
    }

    /// <summary>
    /// Success callback of RequestPurchaseError and RequestRareRate; it forwards to
    /// ShowSkinshipDetail.
    /// </summary>
    private void OnSkinshipResult(object result)
    {
        ShowSkinshipDetail(result);
    }

    /// <summary>
    /// Same steps as SetItemInfo, with GetDownloadMessage for the name.
    /// </summary>
    public void SetItemText(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Sends through the screen-lock Api call. The reply reaches ShowFriendDetail through
    /// OnAlbumListResult, and failures go to AlbumListErrorRoutine.
    /// </summary>
    public void RequestAlbumList()
    {
        SoundManager.PlaySE(7, false);
        Hashtable param = new Hashtable();
        param["album/albumList"] = GameDataHub.UserId;
        param["cad_ribbon_{0}"] = m_MstCardId;
        Api.SendRequestWithScreenLock("max_level", param, OnAlbumListResult, AlbumListErrorRoutine, false);
    }

    /// <summary>
    /// Passes (false, 1, 0, 0, 1), which differs from SetCardThumbFloat only in the bool.
    /// </summary>
    public void SetCardThumbHighlight(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 1, 0, null, 0, 1, null);
    }

    /// <summary>
    /// Sends through the busy-flag Api call with a true final flag. The reply reaches
    /// ShowEvolutionDetail via OnCardLockResult, and failures go to CommonErrorRoutine.
    /// </summary>
    public void RequestFirstRewards()
    {
        SoundManager.PlaySE(2, false);
        Hashtable param = new Hashtable();
        param["first_rewards"] = GameDataHub.UserId;
        param["limit_time_color"] = m_MstCardId;
        Api.SendRequestWithBusyFlag("一", param, OnCardLockResult, CommonErrorRoutine, true);
    }

    /// <summary>
    /// Sends through the screen-lock Api call. The reply reaches ShowMissionDetail via
    /// OnMissionResult, and failures go to CommonErrorRoutine.
    /// </summary>
    public void RequestRetreat()
    {
        SoundManager.PlaySE(1, true);
        Hashtable param = new Hashtable();
        param["common_symbol_cross"] = GameDataHub.UserId;
        param["vsChara"] = m_MstCardId;
        Api.SendRequestWithScreenLock("raid_popup_retreat_title", param, OnMissionResult, CommonErrorRoutine, false);
    }

    /// <summary>
    /// Same steps as SetItemInfo, with GetDownloadMessage for the name.
    /// </summary>
    public void SetItemHeader(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Passes true with every int argument zero, a combination no other thumbnail setter uses.
    /// </summary>
    public void SetCardThumbMini(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 0, 0, null);
    }

    /// <summary>
    /// Error callback of RequestAlbumList; it yields once and ends.
    /// </summary>
    private IEnumerator AlbumListErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Sends through the busy-flag Api call. The reply reaches ShowFriendDetail through
    /// OnCardLevelResult, and failures go to AccessTokenErrorRoutine.
    /// </summary>
    public void RequestAccessToken()
    {
        SoundManager.PlaySE(1, false);
        Hashtable param = new Hashtable();
        param["master/"] = GameDataHub.UserId;
        param["common_item_count_ko"] = m_MstCardId;
        Api.SendRequestWithBusyFlag("appAccessToken", param, OnCardLevelResult, AccessTokenErrorRoutine, false);
    }

    /// <summary>
    /// Same Init arguments as SetCardThumbGlow.
    /// </summary>
    public void SetCardThumbWide(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 1, 1, null);
    }

    /// <summary>
    /// Same steps as SetItemInfo, with GetDownloadMessage for the name.
    /// </summary>
    public void SetItemFooter(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Sends through the busy-flag Api call. The reply reaches ShowFriendDetail through
    /// OnAlbumListResult, and failures go to CharaInfoErrorRoutine.
    /// </summary>
    public void RequestCharaInfo()
    {
        SoundManager.PlaySE(4, true);
        Hashtable param = new Hashtable();
        param["charaID"] = GameDataHub.UserId;
        param["main/alwaysProcess"] = m_MstCardId;
        Api.SendRequestWithBusyFlag("wait", param, OnAlbumListResult, CharaInfoErrorRoutine, false);
    }

    /// <summary>
    /// Sends through the retrying Api call. The reply reaches ShowUserNoticeDetail via
    /// OnUnionHelpResult, and failures go to AccessTokenErrorRoutine.
    /// </summary>
    public void RequestDataTransfer()
    {
        SoundManager.PlaySE(2, false);
        Hashtable param = new Hashtable();
        param["00"] = GameDataHub.UserId;
        param["billing_ios_store_upd_error_ttl"] = m_MstCardId;
        Api.SendRequestWithRetries("データ引き継ぎ", param, OnUnionHelpResult, AccessTokenErrorRoutine, false);
    }

    /// <summary>
    /// Error callback of RequestCharaMessages; it yields once and ends.
    /// </summary>
    private IEnumerator CharaMessagesErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Sends through the retrying Api call. The reply reaches ShowMissionDetail via
    /// OnMissionResult.
    /// </summary>
    public void RequestCharaMessages()
    {
        SoundManager.PlaySE(8, true);
        Hashtable param = new Hashtable();
        param["shop_age_confirm_billing_over_popup1_title"] = GameDataHub.UserId;
        param["MainStoryVoiceMenu"] = m_MstCardId;
        Api.SendRequestWithRetries("charaMessageList", param, OnMissionResult, CharaMessagesErrorRoutine, false);
    }

    /// <summary>
    /// Error callback of RequestCardLock; it yields once and ends.
    /// </summary>
    private IEnumerator CardLockErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Same Init arguments as SetCardThumbFramed.
    /// </summary>
    public void SetCardThumbTall(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 1, 1, null);
    }

    /// <summary>
    /// Sends through the no-retry Api call. The reply reaches ShowSkinshipDetail via
    /// OnSkinshipResult, and failures go to RareRateErrorRoutine.
    /// </summary>
    public void RequestRareRate()
    {
        SoundManager.PlaySE(1, true);
        Hashtable param = new Hashtable();
        param["チップスマスタは読み込まれていない"] = GameDataHub.UserId;
        param["rare_rate"] = m_MstCardId;
        Api.SendRequestNoRetry("0000", param, OnSkinshipResult, RareRateErrorRoutine, false);
    }

    /// <summary>
    /// Same steps as SetItemInfo, with GetDownloadMessage for the name.
    /// </summary>
    public void SetItemColumn(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Same steps as Init, with GetDisplayName for the name.
    /// </summary>
    public void SetItemBox(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDisplayName();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Forwards to ShowEndTimeDetail, like OnEndTimeResult.
    /// </summary>
    private void OnEndTimeResultAlt(object result)
    {
        ShowEndTimeDetail(result);
    }

    /// <summary>
    /// Same steps as Init, with GetDisplayName for the name.
    /// </summary>
    public void SetItemFrame(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDisplayName();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Same steps as SetItemInfo, with GetDownloadMessage for the name.
    /// </summary>
    public void SetItemCell(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Sends through the screen-lock Api call. The reply reaches ShowCardStatusDetail via
    /// OnCardStatusResult, and failures go to UrlReceiverErrorRoutine.
    /// </summary>
    public void RequestUnionDescription()
    {
        SoundManager.PlaySE(8, true);
        Hashtable param = new Hashtable();
        param["open_menu"] = GameDataHub.UserId;
        param["h"] = m_MstCardId;
        Api.SendRequestWithScreenLock("union_description_", param, OnCardStatusResult, UrlReceiverErrorRoutine, false);
    }

    /// <summary>
    /// Forwards to ShowCharaDetail.
    /// </summary>
    private void OnCharaResult(object result)
    {
        ShowCharaDetail(result);
    }

    /// <summary>
    /// Passes (false, 0, 1, 1, 0), a combination no other thumbnail setter uses.
    /// </summary>
    public void SetCardThumbSoft(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 0, 1, null, 1, 0, null);
    }

    /// <summary>
    /// Opens the Detail3 popup when the reader reports mstCardID, passing the two strings read
    /// under the keys shown.
    /// </summary>
    private void ShowFormatDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKeyOrEmpty("mstCardID"))
            {
                string FindrsName = reader.GetValue<string>("4");
                string ChangeJssv = reader.GetValue<string>("{0}{1}{2}{3}");
                PopupManager.ShowPopupGachaDisChargeDetail3(String.Empty,
                                                     m_MstCardId,
                                                     FindrsName,
                                                     ChangeJssv
                                                    );
            }
        }
    }

    /// <summary>
    /// Sends through the screen-lock Api call. The reply reaches ShowUserNoticeDetail via
    /// OnHelpTitleResult, and failures go to CardDetailErrorRoutine.
    /// </summary>
    public void RequestHelpTitle()
    {
        SoundManager.PlaySE(3, true);
        Hashtable param = new Hashtable();
        param["openType"] = GameDataHub.UserId;
        param["option_help_title"] = m_MstCardId;
        Api.SendRequestWithScreenLock("battleData", param, OnHelpTitleResult, CardDetailErrorRoutine, false);
    }

    /// <summary>
    /// Same Init arguments as SetCardThumbPlain.
    /// </summary>
    public void SetCardThumbSharp(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 0, 1, null);
    }

    /// <summary>
    /// Handles replies to RequestPurchaseError and RequestRareRate and opens the plain Detail
    /// popup.
    /// </summary>
    private void ShowSkinshipDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKey("skinship_breakaway_release_popup_titlte"))
            {
                string StoryMessage = reader.GetValue<string>("skinshipCardList");
                string Acting = reader.GetValue<string>("sr");
                PopupManager.ShowPopupGachaDisChargeDetail(String.Empty,
                                                     m_MstCardId,
                                                     StoryMessage,
                                                     Acting
                                                    );
            }
        }
    }

    /// <summary>
    /// Success callback of RequestRoundReceive; it forwards to ShowLoginBonusDetail.
    /// </summary>
    private void OnRoundReceiveResult(object result)
    {
        ShowLoginBonusDetail(result);
    }

    /// <summary>
    /// Through OnMissionResult, it handles replies to RequestRetreat, RequestCharaMessages and
    /// RequestBaseLayer, opening the Detail3 popup.
    /// </summary>
    private void ShowMissionDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKeyOrEmpty("battle/getHelpUserDataList"))
            {
                string mission_text_on_sprite_name = reader.GetValue<string>("skp_btn_skpmap_{0}_on");
                string mission_title = reader.GetValue<string>("result_mission_title_achive");
                PopupManager.ShowPopupGachaDisChargeDetail3(String.Empty,
                                                     m_MstCardId,
                                                     mission_text_on_sprite_name,
                                                     mission_title
                                                    );
            }
        }
    }

    /// <summary>
    /// Passes (false, 0, 1, 0, 1), which differs from SetCardThumbDimmed only in the bool.
    /// </summary>
    public void SetCardThumbFaded(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 0, 1, null, 0, 1, null);
    }

    /// <summary>
    /// Same Init arguments as SetCardThumbTint.
    /// </summary>
    public void SetCardThumbPinned(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 1, 0, null, 0, 0, null);
    }

    /// <summary>
    /// Sends through the busy-flag Api call with a true final flag. The reply reaches
    /// ShowUserNoticeDetail via OnPersonalStatusResult.
    /// </summary>
    public void RequestPersonalStatus()
    {
        SoundManager.PlaySE(5, true);
        Hashtable param = new Hashtable();
        param["#,0"] = GameDataHub.UserId;
        param["face"] = m_MstCardId;
        Api.SendRequestWithBusyFlag("mst_personal_status", param, OnPersonalStatusResult, PersonalStatusErrorRoutine, true);
    }

    /// <summary>
    /// Target of OnEndTimeResult, OnEndTimeResultAlt and OnEndTimeResultExtra. It opens the Detail3
    /// popup.
    /// </summary>
    private void ShowEndTimeDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKey("en_stand/enemy_"))
            {
                string advFilePath = reader.GetValue<string>("end_time");
                string uiWeaponList_Name = reader.GetValue<string>("Util/MyUrlReceiver");
                PopupManager.ShowPopupGachaDisChargeDetail3(String.Empty,
                                                     m_MstCardId,
                                                     advFilePath,
                                                     uiWeaponList_Name
                                                    );
            }
        }

    }

    /// <summary>
    /// Same Init arguments as SetCardThumbPlain.
    /// </summary>
    public void SetCardThumbCapped(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 0, 1, null);
    }

    /// <summary>
    /// Same steps as SetItemInfo, with GetDownloadMessage for the name.
    /// </summary>
    public void SetItemCaption(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Passes (false, 1, 0, 0, 0), which differs from SetCardThumbTint and SetCardThumbPinned only
    /// in the bool.
    /// </summary>
    public void SetCardThumbDeck(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 1, 0, null, 0, 0, null);
    }

    /// <summary>
    /// Same steps as SetItemInfo, with GetDownloadMessage for the name.
    /// </summary>
    public void SetItemNote(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Error callback of RequestPurchaseError; it yields once and ends.
    /// </summary>
    private IEnumerator PurchaseErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Same steps as Init, with GetDisplayName for the name.
    /// </summary>
    public void SetItemBadge(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDisplayName();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Error callback of RequestCardParam; it yields once and ends.
    /// </summary>
    private IEnumerator CardParamErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Shared error callback of RequestUnionDescription and RequestUrlReceiver; it yields once and
    /// ends.
    /// </summary>
    private IEnumerator UrlReceiverErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Success callback of RequestCardLock and RequestFirstRewards; it forwards to
    /// ShowEvolutionDetail.
    /// </summary>
    private void OnCardLockResult(object result)
    {
        ShowEvolutionDetail(result);
    }

    /// <summary>
    /// Same Init arguments as SetCardThumbLocked.
    /// </summary>
    public void SetCardThumbSlot(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 1, 1, null, 1, 0, null);
    }

    /// <summary>
    /// Same steps as SetItemInfo, with GetDownloadMessage for the name.
    /// </summary>
    public void SetItemTag(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDownloadMessage();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Same steps as Init, with GetDisplayName for the name.
    /// </summary>
    public void SetItemIcon(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDisplayName();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Success callback of RequestAlbumList and RequestCharaInfo; it forwards to ShowFriendDetail.
    /// </summary>
    private void OnAlbumListResult(object result)
    {
        ShowFriendDetail(result);
    }

    /// <summary>
    /// Sends through the busy-flag Api call. The reply reaches ShowMissionDetail via
    /// OnMissionResult, and failures go to BaseLayerErrorRoutine.
    /// </summary>
    public void RequestBaseLayer()
    {
        SoundManager.PlaySE(4, true);
        Hashtable param = new Hashtable();
        param["battlemenu_text"] = GameDataHub.UserId;
        param["correlation_title"] = m_MstCardId;
        Api.SendRequestWithBusyFlag("Base Layer.Start", param, OnMissionResult, BaseLayerErrorRoutine, false);
    }

    /// <summary>
    /// Forwards to ShowEndTimeDetail, like OnEndTimeResult.
    /// </summary>
    private void OnEndTimeResultExtra(object result)
    {
        ShowEndTimeDetail(result);
    }

    /// <summary>
    /// Error callback of RequestCharaInfo; it yields once and ends.
    /// </summary>
    private IEnumerator CharaInfoErrorRoutine()
    {
        yield return null;
    }

    /// <summary>
    /// Same steps as Init, with GetDisplayName for the name.
    /// </summary>
    public void SetItemRow(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDisplayName();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Same Init arguments as SetCardThumbPlain.
    /// </summary>
    public void SetCardThumbWrap(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, false, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 0, 1, null);
    }

    /// <summary>
    /// Same Init arguments as SetCardThumbBadge.
    /// </summary>
    public void SetCardThumbEdge(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 0, 0, null, 0, 1, null);
    }

    /// <summary>
    /// Sends through the no-retry Api call. The reply reaches ShowUserNoticeDetail via
    /// OnUnionHelpResult, and failures go to CommonErrorRoutine.
    /// </summary>
    public void RequestUnionHelp()
    {
        SoundManager.PlaySE(0, false);
        Hashtable param = new Hashtable();
        param["battle/getHelpUserDataList"] = GameDataHub.UserId;
        param["common_union_{0}"] = m_MstCardId;
        Api.SendRequestNoRetry("000", param, OnUnionHelpResult, CommonErrorRoutine, false);
    }

    /// <summary>
    /// Success callback of RequestRewardFlag, RequestUnionDescription and RequestUrlReceiver; it
    /// forwards to ShowCardStatusDetail.
    /// </summary>
    private void OnCardStatusResult(object result)
    {
        ShowCardStatusDetail(result);
    }

    /// <summary>
    /// Same steps as Init, with GetDisplayName for the name.
    /// </summary>
    public void SetItemPanel(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDisplayName();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Sends through the retrying Api call. The reply reaches ShowFriendDetail via
    /// OnCardLevelResult, and failures go to CardParamErrorRoutine.
    /// </summary>
    public void RequestCardParam()
    {
        SoundManager.PlaySE(7, false);

        Hashtable param = new Hashtable();
        param["selected_card_param"] = GameDataHub.UserId;
        param["album_menu_title"] = m_MstCardId;
        Api.SendRequestWithRetries("DoubleAttack_022", param, OnCardLevelResult, CardParamErrorRoutine, false);
    }

    /// <summary>
    /// Same steps as Init, with GetDisplayName for the name.
    /// </summary>
    public void SetItemTitle(uint MstCardId, string param_rate)
    {
        m_MstCardId = MstCardId;
        CardData card = MasterDataTable<CardData>.GetRecord(MstCardId.ToString());
        if (card != null)
        {
            m_ItemNameLbl.text = card.GetDisplayName();
        }

        m_ItemRateLbl.text = param_rate;
    }

    /// <summary>
    /// Success callback of RequestRetreat, RequestCharaMessages and RequestBaseLayer; it forwards
    /// to ShowMissionDetail.
    /// </summary>
    private void OnMissionResult(object result)
    {
        ShowMissionDetail(result);
    }

    /// <summary>
    /// Sends through the no-retry Api call with a true final flag. The reply reaches
    /// ShowCardStatusDetail via OnCardStatusResult.
    /// </summary>
    public void RequestUrlReceiver()
    {
        SoundManager.PlaySE(0, true);
        Hashtable param = new Hashtable();
        param["Util/MyUrlReceiver"] = GameDataHub.UserId;
        param["status_lvl2"] = m_MstCardId;
        Api.SendRequestNoRetry("=", param, OnCardStatusResult, UrlReceiverErrorRoutine, true);
    }

    /// <summary>
    /// Passes (true, 0, 1, 0, 0), a combination no other thumbnail setter uses.
    /// </summary>
    public void SetCardThumbNested(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 0, 1, null, 0, 0, null);
    }

    /// <summary>
    /// Reached through OnCharaResult. It opens the plain Detail popup when the reader reports
    /// charaDataList.
    /// </summary>
    private void ShowCharaDetail(object result)
    {
        if (result != null)
        {
            ObjectReader reader = new ObjectReader(result);
            if (reader != null && reader.HasKeyOrEmpty("charaDataList"))
            {
                string advChara = reader.GetValue<string>("end");
                string uiTextWhite = reader.GetValue<string>("rare_rate");
                PopupManager.ShowPopupGachaDisChargeDetail(String.Empty,
                                                     m_MstCardId,
                                                     advChara,
                                                     uiTextWhite
                                                    );
            }
        }
    }

    /// <summary>
    /// Passes (true, 1, 0, 0, 1), which differs from SetCardThumbHighlight only in the bool.
    /// </summary>
    public void SetCardThumbFloat(Sprite cardThum, uint CardId)
    {
        m_CardThumnail.Init(cardThum, true, GameDataHub.GetCardCost(CardId), CardId, 1, 0, null, 0, 1, null);
    }

}
