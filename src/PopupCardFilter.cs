/*
 * Filters a list of card IDs by army and element, using switch states kept in two static arrays so
 * the choice outlives any one popup. Start wires both button groups, then seeds the arrays from
 * the switches on first use or restores the switches from them. Button 1 copies the switches into
 * the arrays, runs Filtering over the list given to Open and passes the result to the decide
 * callback. A card is kept only if both its army and its element match.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// XXXフィルターポップアップクラス
/// </summary>
public class PopupCardFilter : FilterPopupBase {
    [SerializeField]
    [Header( "--重視する軍ボタン管理" )]
    private MenuButtonGroup m_ArmyButtonGroup = null; //!< 軍ボタン管理

    [Header( "--重視する属性ボタン管理" )]
    [SerializeField]
    private MenuButtonGroup m_ElementButtonGroup = null; //!< 属性ボタン管理


    /*!
     @brief フィルタ選択情報
    */
    SwitchObject[] buttonobj;
    /// <summary>
    /// These are filled in Start, and their indices line up with the slots of s_ArmyCondition and
    /// s_ElementCondition.
    /// </summary>
    SwitchObject[] elementbuttonobj;


    System.Collections.Generic.List<uint> m_NowCardIDList; //!< リストデータ
    System.Action<System.Collections.Generic.List<uint>> m_DecideAction; //!< 決定時のアクション

    /// <summary>
    /// Slot 0 of each array is the "all" switch. Army slot i (from 1) stands for ItemIds[i - 1],
    /// and element slot i stands for element ID i. Being static, the last decided filter is shared
    /// by every instance and by Filtering.
    /// </summary>
    private static bool[] s_ArmyCondition = null;
    private static bool[] s_ElementCondition = null;

    /*!
       @brief m_IDを受け取り条件が合っているか判定する
       @param 条件判定したいID
       @retval 判定結果
 　 */
    private static bool IsMatchFilter( uint CardID )
    {
        //軍・属性の判定
        CardData cardData = MasterDataTable<CardData>.GetRecord( CardID.ToString() );
        // The army comes from the card's character record, not from the card itself.
        uint armyTypeID = MasterDataTable<CharaRecord>.GetRecord( cardData.CharaId.ToString() ).UnionId;

        return IsArmyMatched( armyTypeID ) && IsElementMatched( cardData.ElementId );
    }

    /*!
       @brief ボタンオブジェクトを受け取りタップしているかどうかを返す
       @param ボタンオブジェクトを返す
       @retval タップしているか
 　 */
    private static bool IsSwitchOn( SwitchObject a_Obj )
    {
        return ( a_Obj.IsOn );
    }


    /*!
       @brief OnOffレイアウトの状態を保存
 　 */
    private void NowOnOffFilter()
    {
        // This runs only on decide, so toggles made before a cancel are dropped and Start restores
        // the earlier choice next time.
        for(uint i = 0; i < buttonobj.Length; i ++ ) {
            s_ArmyCondition[i] = buttonobj[i].IsOn;
        }

        for(uint i = 0; i < elementbuttonobj.Length; i ++ ) {
            s_ElementCondition[i] = elementbuttonobj[i].IsOn;
        }
    }

    private void Start()
    {
        if( m_ArmyButtonGroup != null ) {
            m_ArmyButtonGroup.onClickEvent += Button0;
            GetGroupSwitchesK( m_ArmyButtonGroup, out buttonobj );
        }

        if( m_ElementButtonGroup != null ) {
            m_ElementButtonGroup.onClickEvent += ElementButton0;
            GetGroupSwitchesK( m_ElementButtonGroup, out elementbuttonobj );
        }

        // On first open with no saved state, the arrays take the switches' current layout.
        // Otherwise the saved choice is pushed onto the switches.
        if( s_ArmyCondition == null && buttonobj != null ) {
            s_ArmyCondition = new bool[buttonobj.Length];
            s_ArmyCondition = buttonobj.Select( IsSwitchOn ).ToArray();
        } else {
            for( int i = 0; i < buttonobj.Length; i++ ) {
                buttonobj[i].IsOn = s_ArmyCondition[i];
            }
        }

        if( s_ElementCondition == null && elementbuttonobj != null ) {
            s_ElementCondition = new bool[elementbuttonobj.Length];
            s_ElementCondition = elementbuttonobj.Select( IsSwitchOn ).ToArray();
        } else {
            for( int i = 0; i < elementbuttonobj.Length; i++ ) {
                elementbuttonobj[i].IsOn = s_ElementCondition[i];
            }
        }
    }

    private void Button0( int i )
    {
        SoundManager.PlaySE( 1u, false );

        ToggleGroupSwitchB( buttonobj, i );
    }

    private void ElementButton0( int i )
    {
        SoundManager.PlaySE( 1u, false );

        ToggleGroupSwitchB( elementbuttonobj, i );
    }

    private static System.Collections.Generic.List<uint> GetArmyFilterConditions()
    {
        System.Collections.Generic.List<uint> IdList = new System.Collections.Generic.List<uint>();
        if( s_ArmyCondition == null ) {
            return IdList;
        }
        // Starting at 1 skips the "all" slot. For example, [false, false, true] gives the single
        // ID ItemIds[1].
        for( uint i = 1; i < s_ArmyCondition.Length; i++ ) {
            if( s_ArmyCondition[i] == true ) {
                IdList.Add( ItemIds[( i - 1 )] );
            }
        }
        return IdList;
    }

    private static System.Collections.Generic.List<int> GetElementFilterConditionIndexs()
    {
        System.Collections.Generic.List<int> IndexList = new System.Collections.Generic.List<int>();
        if( s_ElementCondition == null ) {
            return IndexList;
        }
        // The slot index itself is the element ID, so [false, true, false, true] keeps cards with
        // ElementId 1 or 3.
        for( uint i = 1; i < s_ElementCondition.Length; i++ ) {
            if( s_ElementCondition[i] == true ) {
                IndexList.Add( (int)i );
            }
        }
        return IndexList;
    }

    private static bool IsArmyMatched( uint armyTypeID )
    {
        System.Collections.Generic.List<uint> armyIdList = GetArmyFilterConditions();
        // With no army switch on, the "all" switch decides, because the army and element checks
        // are both required.
        if( armyIdList.Count == 0 ) {
            return s_ArmyCondition[0];
        }

        // ID 100 also catches every army ID of 100 or more, so a card with UnionId 150 matches
        // when 100 is selected.
        return armyIdList.Any( id => id == armyTypeID || ( id == 100u && armyTypeID >= 100u ) );
    }

    private static bool IsElementMatched( int elementID )
    {
        System.Collections.Generic.List<int> elementIndexList = GetElementFilterConditionIndexs();
        // With no element switch on, the "all" switch decides.
        if( elementIndexList.Count == 0 ) {
            return s_ElementCondition[0];
        }

        return elementIndexList.Any( index => index == elementID );
    }

    public static void SetDefaultStatus()
    {
        //軍
        s_ArmyCondition = new bool[ItemIds.Length + 1];
        //属性
        s_ElementCondition = new bool[4];
        // Only slot 0 ("all") is on by default, which keeps every card.
        s_ArmyCondition[0] = true;
        s_ElementCondition[0] = true;
    }

    public void Open( System.Collections.Generic.List<uint> cardIDList, System.Action<System.Collections.Generic.List<uint>> decideAction )
    {
        // The close callback goes through OnButtonClicked(0), so closing takes the cancel path and
        // saves nothing.
        Open( TextCatalog.GetText( TextCategory.Menu, "common_filter", string.Empty ), () => OnButtonClicked( 0 ) );
        m_NowCardIDList = cardIDList;
        m_DecideAction = decideAction;
    }

    protected override void OnButtonClicked( int index )
    {
        base.OnButtonClicked( index );
        if( index == 1 ) {
            SoundManager.PlaySE( 2u, false );
            NowOnOffFilter();
            System.Collections.Generic.List<uint> filteredList = Filtering( m_NowCardIDList );
            if( m_DecideAction != null ) {
                m_DecideAction( filteredList );
            }
        } else {
            SoundManager.PlaySE( 3u, false );
        }
        Close();
    }

    public static System.Collections.Generic.List<uint> Filtering( System.Collections.Generic.List<uint> cardIDList )
    {
        // With no saved state, the same list instance is returned unfiltered. Otherwise a new list
        // is built.
        if( s_ArmyCondition == null || s_ElementCondition == null ) {
            return cardIDList;
        }
        var result = cardIDList;
        return result.Where( IsMatchFilter ).ToList();
    }
}
