/*
 * Shows a popup of sort choices: Open sizes the list, creates one item per sort entry and hooks
 * item clicks, and a click or confirm plays a sound and closes the popup.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupRankingSort : PopupBase
{
	[SerializeField]
	private GameObject m_ItemObj;

	[SerializeField]
	private GridLayoutGroup m_Grid;

	[SerializeField]
	private RectTransform m_RectTra;

	[SerializeField]
	private UtilScrollRectSe m_ScrollSE;

	private static readonly string TITLE = "common_sort";
    private Action<int> m_OnClick;

    public void Open(RankingData data, int selectIndex, Action<int> onClick)
    {
        m_OnClick = onClick;
        // Height counts half the entries, rounded up, as rows; integer division runs before the
        // float multiply, so 5 entries give 6/2 = 3 rows of cell height plus spacing.
        float num = (data.SortEntries.Count + 1) / 2 * (m_Grid.cellSize.y + m_Grid.spacing.y);
        m_RectTra.sizeDelta = new Vector2(m_RectTra.sizeDelta.x, num);
        for (int i = 0; i < data.SortEntries.Count; i++)
        {
            GameObject val = UnityEngine.Object.Instantiate(m_ItemObj);
            GameHelper.AttachAndReset(((Component)m_Grid).gameObject, val);
            val.GetComponent<MenuRankingSortItem>().Init(i, data.SortEntries[i], selectIndex == i);
            // The first entry is created but hidden when the user has no record id.
            if (i == 0 && data.UserRecordId == 0)
            {
                val.gameObject.SetActive(false);
            }
        }
        ButtonGroup.onClickEvent += OnItemClick;
        // Runs after all items are attached so the group can pick up the new children.
        ButtonGroup.ResetChildReference();
        Open(TextCatalog.GetText(TITLE, string.Empty), OnEnter);
    }
    private void OnItemClick(int index)
    {
        SoundManager.PlaySE(2u, false);
        // The caller gets the chosen index before the popup closes.
        m_OnClick(index);
        OnClose();
    }
    public void OnEnter()
    {
        SoundManager.PlaySE(3u, false);
        OnClose();
    }
    public void OnClose()
    {
        m_ScrollSE.IsListening = false;
        Close();
    }
}
