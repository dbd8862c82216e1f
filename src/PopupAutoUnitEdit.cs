/*
 * A popup where the player marks preferred armies and elements, then gets a five-slot unit list
 * picked from the card list by a priority score. Start hooks up both button groups and restores
 * their toggles from static arrays, so choices carry over to the next popup instance. Any close,
 * whether confirm or cancel, saves the current toggles back to those arrays. Confirming sorts the
 * cards, takes the top five, pads the list with empty cards and hands it to the callback given to
 * Open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PopupAutoUnitEdit : FilterPopupBase
{
    private const string TITLE_KEY = "popup_autoedit_title";

    [Header("--重視する軍ボタン管理")]
    [SerializeField]
    private MenuButtonGroup m_ArmyButtonGroup;

    [SerializeField, Header("--重視する属性ボタン管理")]
    private MenuButtonGroup m_ElementButtonGroup;

    private SwitchObject[] m_ArmyButtons;

    private SwitchObject[] m_ElementButtons;

    private System.Action<List<UnitCard>> m_OnDecided;

    private static bool[] s_ArmyStates;

    private static bool[] s_ElementStates;

    public void Open(System.Action<List<UnitCard>> onDecided)
    {
        Open(TextCatalog.GetText(TITLE_KEY, string.Empty), OnCloseRequested);
        // The callback is set after the base Open call. If it is never set, DecideUnits skips the
        // call.
        m_OnDecided = onDecided;
    }

    protected override void OnButtonClicked(int index)
    {
        base.OnButtonClicked(index);
        // Index 1 confirms. Every other index, including the 0 sent by OnCloseRequested, closes
        // without building a list.
        if (index == 1)
        {
            SoundManager.PlaySE(2u);
            DecideUnits();
        }
        else
        {
            SoundManager.PlaySE(3u);
        }
        // Toggles are saved on every close path, so the next Start can restore them.
        s_ArmyStates = (from button in m_ArmyButtons
                        select button.IsOn).ToArray();
        s_ElementStates = (from button in m_ElementButtons
                           select button.IsOn).ToArray();
        Close();
    }

    private void DecideUnits()
    {
        UnitCard[] array = GameDataHub.CardList.ToArray();
        Array.Sort(array, CompareByPriority);
        List<UnitCard> list = new List<UnitCard>();
        int num = Mathf.Min(5, array.Length);
        for (int i = 0; i < num; i++)
        {
            list.Add(array[i]);
        }
        // For example, with 3 cards num is 3 and num2 is 2, so two new UnitCard placeholders bring
        // the list to five.
        int num2 = 5 - list.Count;
        for (int j = 0; j < num2; j++)
        {
            list.Add(new UnitCard());
        }
        if (m_OnDecided != null)
        {
            m_OnDecided(list);
        }
    }

    private int CalcPriority(UnitCard card)
    {
        int num = card.TotalStats;
        CardData cardData = MasterDataTable<CardData>.GetRecord((card.MstCardId).ToString());
        uint unionId = MasterDataTable<CharaRecord>.GetRecord((cardData.CharaId).ToString()).UnionId;
        // A union match adds 20000000 and an element match adds 10000000 to TotalStats. A union
        // match outranks an element-only match whenever the stat totals differ by less than
        // 10000000.
        if (IsPreferredUnion(unionId))
        {
            num += 20000000;
        }
        if (GetSelectedElements().Any(delegate (int element)
        {
            return element == cardData.ElementId;
        }))
        {
            num += 10000000;
        }
        return num;
    }

    private int CompareByPriority(UnitCard left, UnitCard right)
    {
        // Subtracting left from right sorts cards in descending priority, highest first.
        return CalcPriority(right) - CalcPriority(left);
    }

    private bool IsPreferredUnion(uint unionId)
    {
        // A selected id of 100 matches every union id of 100 or above.
        return GetSelectedUnionIds().Any((uint selectedId) => selectedId == unionId || (selectedId == 100u && unionId >= 100u));
    }

    private List<int> GetSelectedElements()
    {
        List<int> list = new List<int>();
        // Button 0 is skipped, and each later button's index is used directly as the element id.
        for (uint b = 1u; b < m_ElementButtons.Length; b++)
        {
            if (m_ElementButtons[(int)b].IsOn)
            {
                list.Add((int)b);
            }
        }
        return list;
    }

    private void OnElementButtonClicked(int index)
    {
        SoundManager.PlaySE(1u);
        ToggleGroupSwitchB(m_ElementButtons, index);
    }

    private void OnCloseRequested()
    {
        // A close request is handled like button 0, which is a cancel.
        OnButtonClicked(0);
    }

    private List<uint> GetSelectedUnionIds()
    {
        List<uint> list = new List<uint>();
        // Button 0 is skipped; army button b maps to ItemIds[b - 1].
        for (uint b = 1u; b < m_ArmyButtons.Length; b++)
        {
            if (m_ArmyButtons[(int)b].IsOn)
            {
                list.Add(ItemIds[b - 1]);
            }
        }
        return list;
    }

    private void Start()
    {
        m_ArmyButtonGroup.onClickEvent += OnArmyButtonClicked;
        m_ElementButtonGroup.onClickEvent += OnElementButtonClicked;
        GetGroupSwitchesK(m_ArmyButtonGroup, out m_ArmyButtons);
        GetGroupSwitchesK(m_ElementButtonGroup, out m_ElementButtons);
        // The first Start creates all-false arrays and leaves the buttons unchanged. Later Starts
        // copy the saved states in, indexing by the current button count.
        if (s_ArmyStates == null)
        {
            s_ArmyStates = new bool[m_ArmyButtons.Length];
        }
        else
        {
            for (int i = 0; i < m_ArmyButtons.Length; i++)
            {
                m_ArmyButtons[i].IsOn = s_ArmyStates[i];
            }
        }
        if (s_ElementStates == null)
        {
            s_ElementStates = new bool[m_ElementButtons.Length];
            return;
        }
        for (int j = 0; j < m_ElementButtons.Length; j++)
        {
            m_ElementButtons[j].IsOn = s_ElementStates[j];
        }
    }

    private void OnArmyButtonClicked(int index)
    {
        SoundManager.PlaySE(1u);
        ToggleGroupSwitchB(m_ArmyButtons, index);
    }
}
