/*
 * Lets the player refill BP or SP, either with the cube currency (always entry 0) or with owned
 * recovery items whose type matches the stat and whose view window includes the current time. Open
 * builds the list and keeps m_RecoveryItemKeys aligned with the index each item is given. A click
 * stores that index and closes the popup. OnPopupClosed then checks cube stock and asks for
 * confirmation. On confirm, the cube path runs PurchaseFlow.RestorePurchases before the server
 * request, while items send it directly; the response refills the local stat, shows a message and
 * then calls the caller's callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupRecovery : PopupBase
{
    private static readonly string AskRecoveryKey = "common_stamina_recovery_ask";

    private static readonly string ConfirmTitleKey = "common_conf";

    private static readonly string AskUseReallyKey = "common_ask_use_really";

    private static readonly string RecoveryTitleKey = "common_stamina_recovery_title";

    private static readonly string RecoveredKey = "common_stamina_recovered";

    [Header("--メッセージ")]
    [SerializeField]
    private Text m_MessageText;

    [Header("--表示アイテム")]
    [SerializeField]
    private PopupRecoveryItem m_Item;

    [Header("--タップスクリーンのオブジェ")]
    [SerializeField]
    private GameObject m_TouchTextObj;

    /// <summary>
    /// -1 means no button has been picked, and OnPopupClosed returns early on it.
    /// </summary>
    private int m_RecoverySelectIndex = -1;

    private Action<int> m_callback;

    private AppStrings.CurrencyKind m_RecoveryType;

    /// <summary>
    /// Position i holds the master item ID sent for the button with key i; entry 0 is 1 for the
    /// cube.
    /// </summary>
    private List<uint> m_RecoveryItemKeys;

    private static readonly int CubeItemIndex = 0;

    public override void OpenEnd()
    {
        base.OpenEnd();
        // The tap-screen prompt appears only once OpenEnd runs; Open hides it first.
        this.m_TouchTextObj.SetActive(true);
    }

    public void Open(string title, AppStrings.CurrencyKind recoveryType, Action<int> callback = null)
    {
        this.m_RecoveryType = recoveryType;
        this.m_TouchTextObj.SetActive(false);
        this.m_RecoveryItemKeys = new List<uint>();
        this.m_callback = callback;
        this.m_MessageText.text = String.Format(TextCatalog.GetText(PopupRecovery.AskRecoveryKey, string.Empty), recoveryType.ToString());
        // The template item itself becomes entry 0, the cube, showing the total count; clones
        // added below take the later indices.
        this.m_Item.Init(PopupRecovery.CubeItemIndex, 1U, GameDataHub.TotalCount, true);
        this.m_RecoveryItemKeys.Add(1U);
        // Items of ItemType 7 restore BP and items of ItemType 8 restore SP.
        int cardStatusFlg = (recoveryType == AppStrings.CurrencyKind.BP) ? 7 : 8;
        for (int i = 0; i < GameDataHub.ItemEntries.Count; i++)
        {
            ItemMaster widgetTableObjectButton = MasterDataTable<ItemMaster>.GetRecord(GameDataHub.ItemEntries[i].TargetId.ToString());
            // An item qualifies only if its master record exists, its type matches, the current
            // time is within ViewStart..ViewEnd inclusive, and its amount is above zero.
            if (widgetTableObjectButton != null && cardStatusFlg == widgetTableObjectButton.ItemType && widgetTableObjectButton.ViewStart <= DateTime.Now && widgetTableObjectButton.ViewEnd >= DateTime.Now && GameDataHub.ItemEntries[i].Amount > 0)
            {
                PopupRecoveryItem item = UnityEngine.Object.Instantiate<PopupRecoveryItem>(this.m_Item, this.m_Item.transform.parent);
                // The index is the key count before the Add, so the first qualifying item gets
                // index 1 and its ID lands at m_RecoveryItemKeys[1].
                item.Init(this.m_RecoveryItemKeys.Count, GameDataHub.ItemEntries[i].TargetId, GameDataHub.ItemEntries[i].Amount, false);
                this.m_RecoveryItemKeys.Add(GameDataHub.ItemEntries[i].TargetId);
            }
        }
        this.ButtonGroup.ResetChildReference();
        // The selection is handled after the popup closes, in OnPopupClosed.
        this.Closed += this.OnPopupClosed;
        base.Open(title, new Action(this.OnEnter));
    }

    public void OnEnter()
    {
        this.m_TouchTextObj.SetActive(false);
        base.Close();
    }

    protected override void OnButtonClicked(int key)
    {
        SoundManager.PlaySE(2U, false);
        // key is the index passed to Init, which also indexes m_RecoveryItemKeys.
        this.m_RecoverySelectIndex = key;
        base.Close();
    }

    private void OnPopupClosed(PopupBase listener)
    {
        if (this.m_RecoverySelectIndex == -1)
        {
            return;
        }
        // If the cube is chosen and none are left, the lack-cube popup is shown instead of the
        // confirmation.
        if (PopupRecovery.CubeItemIndex == this.m_RecoverySelectIndex && GameDataHub.TotalCount <= 0)
        {
            PopupManager.ShowPopupLackCube(TextCatalog.GetText(PopupRecovery.ConfirmTitleKey, string.Empty), 1);
            return;
        }
        string message = TextCatalog.GetText(PopupRecovery.ConfirmTitleKey, string.Empty);
        string right = TextCatalog.GetText(PopupRecovery.AskUseReallyKey, string.Empty);
        PopupManager.ShowTwoSelect(message, right, new Action<bool, Action>(this.OnConfirmUse));
    }

    private void OnConfirmUse(bool isSuccess, Action A_1)
    {
        if (isSuccess)
        {
            if (PopupRecovery.CubeItemIndex == this.m_RecoverySelectIndex)
            {
                // The cube path passes the heal boost for this stat to PurchaseFlow, with
                // SendRecoveryRequest as its completion action.
                this.RestorePurchases(new Action(this.SendRecoveryRequest));
            }
            else
            {
                this.SendRecoveryRequest();
            }
            SoundManager.PlaySE(2U, false);
        }
        else
        {
            SoundManager.PlaySE(6U, false);
        }
        // The dialog's own close action runs for both answers.
        A_1();
    }

    private void RestorePurchases(Action A_0)
    {
        PurchaseFlow.RestorePurchases(1U, (this.m_RecoveryType == AppStrings.CurrencyKind.BP) ? PurchaseFlow.GameBoostType.HealBP : PurchaseFlow.GameBoostType.HealSP, A_0, null);
    }

    private void SendRecoveryRequest()
    {
        Hashtable parameters = new Hashtable();
        parameters["recoveryType"] = (int)this.m_RecoveryType;
        parameters["mstItemID"] = this.m_RecoveryItemKeys[this.m_RecoverySelectIndex];
        // 1 marks cube use and 2 marks an item.
        parameters["recoveryItemType"] = ((this.m_RecoverySelectIndex == PopupRecovery.CubeItemIndex) ? 1 : 2);
        Api.Request("common/recovery", parameters, new Action<object>(this.OnRecoveryResponse), null);
    }

    private void OnRecoveryResponse(object pendingPayload)
    {
        this.OnRecovered();
    }

    private void OnRecovered()
    {
        SoundManager.PlaySE(11U, false);
        switch (this.m_RecoveryType)
        {
            case AppStrings.CurrencyKind.BP:
                // The animated gain uses the old Energy, so it must run before the assignment;
                // with 3 of 10 it adds 7.
                CommonUI.AddBP(GameDataHub.ActiveCount - GameDataHub.Energy, 0.5f);
                GameDataHub.Energy = GameDataHub.ActiveCount;
                break;
            case AppStrings.CurrencyKind.SP:
                // SP is refilled to PlayerLevel.
                GameDataHub.Vitality = GameDataHub.PlayerLevel;
                CommonUI.SetSP(GameDataHub.Vitality);
                break;
        }
        string title = String.Format(TextCatalog.GetText(PopupRecovery.RecoveryTitleKey, string.Empty), this.m_RecoveryType);
        string message = String.Format(TextCatalog.GetText(PopupRecovery.RecoveredKey, string.Empty), this.m_RecoveryType);
        // The message's close action runs first, then the caller's callback receives 0.
        PopupManager.ShowMessage(title, message, delegate(Action x)
        {
            x();
            if (this.m_callback != null)
            {
                this.m_callback(0);
            }
        }, null);
    }
}
