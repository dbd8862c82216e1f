using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopupCardSort : PopupBase
{
    private enum SortKey
    {
        Rarity,
        Lv,
        Friendship,
        HP,
        ATK,
        DEF,
        SPD,
        GetOrder,
        Busho
    }
    /// <summary>
    /// Shared by every popup and kept between openings, so Sort orders by whichever key was last
    /// chosen, or Rarity after SetDefaultStatus.
    /// </summary>
    private static SortKey currentSortKey = SortKey.Rarity;

    private SwitchObject[] switches;
    private List<UnitCard> cards;
    private Action<List<UnitCard>> onSorted;
    public static void SetDefaultStatus()
    {
        PopupCardSort.currentSortKey = PopupCardSort.SortKey.Rarity;
    }
    protected override void OnButtonClicked(int index)
    {
        base.OnButtonClicked(index);
        SoundManager.PlaySE(2u, false);
        // The clicked index is cast straight to SortKey, so the buttons must follow the enum's
        // order: index 0 is Rarity and index 8 is Busho.
        PopupCardSort.currentSortKey = (PopupCardSort.SortKey)index;
        for (int i = 0; i < this.switches.Length; i++)
        {
            this.switches[i].IsOn = (i == index);
        }
        // The callback gets a new sorted list, and the stored cards list keeps its order.
        List<UnitCard> obj = PopupCardSort.Sort(this.cards);
        if (this.onSorted != null)
        {
            this.onSorted(obj);
        }
        base.Close();
    }
    private void GetSwitches(MenuButtonGroup group, out SwitchObject[] result)
    {
        result = group.GetComponentsInChildren<SwitchObject>();
    }
    private static int CompareCards(UnitCard left, UnitCard right)
    {
        int num = 0;
        if (PopupCardSort.currentSortKey == PopupCardSort.SortKey.GetOrder)
        {
            // Right minus left puts later GetTime values first. Truncating to whole seconds makes
            // times less than a second apart compare equal, so the id tiebreak decides them.
            num = (int)(right.GetTime - left.GetTime).TotalSeconds;
        }
        else
        {
            // Right minus left sorts in descending order: if left has level 10 and right has level
            // 20, the result is 10, so right comes first.
            num = PopupCardSort.GetSortValue(right) - PopupCardSort.GetSortValue(left);
        }
        if (num == 0)
        {
            // Equal values fall back to ascending MstCardId, which gives a fixed order for
            // List.Sort, a sort that is not stable.
            num = (int)(left.MstCardId - right.MstCardId);
        }
        return num;
    }
    public void Open(List<UnitCard> cardList, Action<List<UnitCard>> callback)
    {
        base.Open(TextCatalog.GetText(TextCategory.Menu, "common_sort", string.Empty), new Action(this.ClosePopup));
        this.cards = cardList;
        this.onSorted = callback;
    }
    private void Start()
    {
        this.GetSwitches(base.ButtonGroup, out this.switches);
        for (int i = 0; i < this.switches.Length; i++)
        {
            // Highlights the switch for the remembered key, so the popup opens showing the last
            // choice.
            this.switches[i].IsOn = (i == (int)PopupCardSort.currentSortKey);
            Button buttonComponent = this.switches[i].GetOnObjects()[0].GetComponent<Button>();

            buttonComponent.enabled = false;
        }
    }
    public void ClosePopup()
    {
        SoundManager.PlaySE(6u, false);
        base.Close();
    }
    private static int GetSortValue(UnitCard card)
    {
        switch (PopupCardSort.currentSortKey)
        {
            case PopupCardSort.SortKey.Rarity:
                return MasterDataTable<CardData>.GetRecord(card.MstCardId.ToString()).CardRare;
            case PopupCardSort.SortKey.Lv:
                return card.Level;
            case PopupCardSort.SortKey.Friendship:
                return Mathf.FloorToInt(card.PersonalValueTotal);
            case PopupCardSort.SortKey.HP:
                return card.Hp;
            case PopupCardSort.SortKey.ATK:
                return card.Attack;
            case PopupCardSort.SortKey.DEF:
                return card.Defense;
            case PopupCardSort.SortKey.SPD:
                return card.Speed;
            case PopupCardSort.SortKey.Busho:
                // Negating the id turns the descending compare into ascending id order: ids 5 and
                // 9 give -5 and -9, so 5 sorts first.
                return -(int)card.MstCardId;
            default:
                // A key with no case logs an error and returns 0, which leaves the order to the id
                // tiebreak.
                Debug.LogError("nothing tag");
                return 0;
        }
    }
    public static List<UnitCard> Sort(List<UnitCard> cardList)
    {
        // Sorting a copy leaves the caller's list in its original order.
        List<UnitCard> list = new List<UnitCard>(cardList);
        list.Sort(PopupCardSort.CompareCards);
        return list;
    }
}
