/*
 * Keeps a unit card list in the user's chosen sort order for card-select menus and redraws it
 * through the overridable CreateCardList. The sort direction is stored only as the sign of the
 * icon's X scale. Cards ordered in the sort popup are reversed when descending, and toggling the
 * direction reverses a copy of the current list before redrawing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharaSelectBase : BaseMenu
{
    protected List<UnitCard> userCardList { get; set; }

    /// <summary>
    /// Ascending when the icon's X scale is positive; setting writes 1 or -1, flipping the arrow.
    /// </summary>
    protected bool isAscendingOrder
    {
        get
        {
            return ArrayUtility.GetLocalScaleX(this.m_SortOrderIcon) > 0f;
        }
        set
        {
            ArrayUtility.SetLocalScaleX(this.m_SortOrderIcon, (!value) ? -1 : 1);
        }
    }

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        // Starts ascending whatever scale the icon was serialized with.
        this.isAscendingOrder = true;
    }

    protected virtual void CreateCardList(Action createEndCallback = null)
    {
    }

    protected virtual void OnClickSort()
    {
        SoundManager.PlaySE(SoundManager.SE.MATERIAL_ADD, false);
        PopupManager.ShowPopupCardSort(this.userCardList, delegate(List<UnitCard> orderList)
        {
            this.SortOrderListUpdate(orderList);
            this.CreateCardList(null);
        });
    }

    protected void SortOrderListUpdate(List<UnitCard> _list)
    {
        // When descending, the popup's order is stored reversed, so [A,B,C] becomes [C,B,A]; when
        // ascending, the popup's list object is kept.
        if (!this.isAscendingOrder)
        {
            List<UnitCard> list = new List<UnitCard>();
            for (int i = _list.Count - 1; i >= 0; i--)
            {
                list.Add(_list[i]);
            }
            this.userCardList = list;
        }
        else
        {
            this.userCardList = _list;
        }
    }

    protected virtual void OnClickSortOrder()
    {
        // When false, the toggle does nothing: no sound, flip or redraw.
        if (!this.isChangeSortOrder)
        {
            return;
        }
        SoundManager.PlaySE(SoundManager.SE.MATERIAL_CURSOL_UP, false);
        // The flip and the reversal go together so the list order keeps matching the icon.
        this.isAscendingOrder = !this.isAscendingOrder;
        List<UnitCard> list = new List<UnitCard>();
        for (int i = this.userCardList.Count - 1; i >= 0; i--)
        {
            list.Add(this.userCardList[i]);
        }
        this.userCardList = list;
        this.CreateCardList(null);
    }

    [SerializeField]
    [Header("--ソート順ボタンアイコン")]
    private RectTransform m_SortOrderIcon;

    protected bool isChangeSortOrder = true;
}
