/*
 * Shows a popup listing help entries, one cell per entry, each with the sprite for its deck's
 * first card id. Open builds the list, wires cell and button-group clicks to OnClick_Cell, then
 * opens the popup with a localized title and OnEnter as its decide action. Scroll sounds are off
 * while the list builds and are switched on only once OpenEnd runs. Choosing a cell forwards its
 * index to the stored callback and closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class PopupRaidHelpSelect : PopupBase
{
    [SerializeField]
    private ItemListCreator m_List;
    [SerializeField]
    private RectTransform m_ListItem;
    [SerializeField]
    private UtilScrollRectSe m_ScrollRectSe;
    private static readonly string HELP_SELECT_LTKEY = "common_help_select";

    /// <summary>
    /// Replaced on each Open; OnClick_Cell skips the call when it is null.
    /// </summary>
    private Action<int> m_OnClickCoopHelpCallback; // コールバック

    #region Openメソッド

    public void Open(List<MasterDataEntry> entries, Dictionary<uint, Sprite> iconSprites, Action<int> coopHelpSelectClick)
    {
        // Stays off until OpenEnd turns it back on after the popup finishes opening.
        m_ScrollRectSe.IsListening = false;
        m_OnClickCoopHelpCallback = coopHelpSelectClick;

        m_List.Init(entries.Count, m_ListItem, delegate (int index, GameObject go)
        {
            Sprite sprite = null;
            // Only the first icon id is looked up; a missing sprite leaves null rather than
            // throwing, while an empty CardIds list would throw here.
            if (iconSprites.ContainsKey(entries[index].DeckData.CardIds[0]))
            {
                sprite = iconSprites[entries[index].DeckData.CardIds[0]];
            }

            // The first delegate selects the cell and closes; the second only closes, without
            // invoking the callback.
            go.GetComponent<MenuCoopRaidHelpItem>().Init(entries[index], sprite, index, delegate (int listIndex)
            {
                OnClick_Cell(listIndex);
                Close();
            }, delegate ()
            {
                Close();
            });
        }, delegate ()
        {
            ButtonGroup.onClickEvent += delegate (int listIndex)
            {
                OnClick_Cell(listIndex);
                Close();
            };
            ButtonGroup.ResetChildReference();

            gameObject.SetActive(true);
            Open(TextCatalog.GetText(HELP_SELECT_LTKEY, string.Empty), new Action(OnEnter));
        }, true);
    }

    #endregion

    #region OnOpenCallbackメソッド

    public override void OpenEnd()
    {
        base.OpenEnd();

        m_ScrollRectSe.IsListening = true;
    }

    #endregion

    #region OnDecideCallbackメソッド

    /// <summary>
    /// The decide action closes the popup without reporting any index to the callback.
    /// </summary>
    public void OnEnter()
    {
        m_ScrollRectSe.IsListening = false;
        SoundManager.PlaySE(2u, false);
        Close();
    }

    #endregion

    #region OnClickCellCallbackメソッド

    private void OnClick_Cell(int index)
    {
        m_ScrollRectSe.IsListening = false;
        SoundManager.PlaySE(2u, false);
        if (m_OnClickCoopHelpCallback != null)
        {
            m_OnClickCoopHelpCallback(index);
        }
    }

    #endregion
}
