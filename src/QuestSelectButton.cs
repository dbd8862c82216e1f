/*
 * Sets up one quest-area button from MissionData. The button is clickable only when the area
 * exists and PossibleFlag is true. The star icons follow MissionFlags, the button sprite switches
 * between on and off, the area label is numbered from num+1 and the BP cost text is filled in.
 * Init stores num and the callback, and OnClickDetail later passes that num to the callback, so
 * Init must run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class QuestSelectButton : MonoBehaviour 
{
    #region 定数

    private const string TEXT_ID_DETAILSBUTTON = "battlemenu_questselect_details";
    private const string TEXT_ID_AREA          = "battlemenu_troopselect_area" ;
    private const string TEXT_ID_BP            = "battlemenu_troopselect_bp_consumption" ;

    #endregion


    #region SerializeField
	[SerializeField]
    private Image           m_ButtonImage;
	[SerializeField]
    private Text			m_ButtonAreaText;
	[SerializeField]
    private Text			m_ButtonBPText;
    [SerializeField]
    private Image[]         m_IconImage;
    [SerializeField]
    private Button          m_Button;
    [SerializeField]
    private MenuButtonContents m_ButtonContents;
    [SerializeField]
    private Text            m_TextDetailsButton;

    #endregion
    #region プライべぇと変数

    private int    m_ButtonNum;

    /// <summary>
    /// {0} is filled with "on" or "off", in the same way as the mission star format below.
    /// </summary>
    private string m_ButtonFormat  = "btl_btn_area_choice_{0}";
    private string m_MissionFormat = "btl_icon_s_mission_star_{0}";

    private Action<int>     m_OnDetailButtonCallback;

    #endregion

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init( int num , UnityUIAtlas _atlas , MissionData _area , Action<int> onDetailButtonCallback )
    {
        // A null area counts as closed: the button is disabled, every star and the button sprite
        // use "off", and no cost is appended to the BP text.
        bool isOpen = (_area != null) ? _area.PossibleFlag : false;
        m_Button.enabled = isOpen;

        m_ButtonNum      = num;
        m_OnDetailButtonCallback = onDetailButtonCallback;

        this.gameObject.SetActive(true);

        for (int i = 0; i < m_IconImage.Length; ++i )
        {
            // When the area is open, one flag is read per icon by index, so MissionFlags needs at
            // least as many entries as m_IconImage.
            string star = isOpen ? _area.MissionFlags[i]?"on":"off" : "off";
            string sprName = string.Format(m_MissionFormat, star);
            SpriteExtensions.SetSprite(m_IconImage[i], _atlas, sprName, true);
        }

        m_ButtonContents.buttonNum = num;
        string format = string.Format(m_ButtonFormat, (isOpen?"on":"off"));
        SpriteExtensions.SetSprite(m_ButtonImage, _atlas, format, false);

        // num is zero-based but is shown one-based, so num 0 passes the numeral for 1 into the
        // area format.
        m_ButtonAreaText.text = string.Format(TextCatalog.GetText(TEXT_ID_AREA, string.Empty), (GameDataHub.ToJapaneseNumeral(num+1)).ToString()) ;
        m_ButtonBPText.text   = TextCatalog.GetText(TEXT_ID_BP, string.Empty) + (_area != null ? _area.BpCost.ToString() : string.Empty);

        m_TextDetailsButton.text = TextCatalog.GetText(TEXT_ID_DETAILSBUTTON, string.Empty);

    }

	/// <summary>
	/// 詳細ボタン押下時
	/// </summary>
    public void OnClickDetail()
    {
        SoundManager.PlaySE(1u, false);
        // Without a callback, a click only plays the sound.
        if( m_OnDetailButtonCallback != null )
        {
            m_OnDetailButtonCallback(m_ButtonNum);
        }
    }

}
