/*
 * Shows an army tab icon: Init loads the off and on sprites for the army ID from the atlas and
 * stores the button index, and SetSellect then shows one of the two.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmyIcon : MonoBehaviour
{

    //--キャラ画像
    [SerializeField, Header("--キャラ画像")]
    private Image m_CharaImage;

    //選択中画像
    [SerializeField, Header("選択中画像")]
    private Image m_ActiveImage;

    //アトラス
    [SerializeField, Header("アトラス")]
    private UnityUIAtlas m_Atlas;

    //--ボタンコンテンツ
    [SerializeField, Header("--ボタンコンテンツ")]
    private MenuButtonContents m_Button;

    private const string ARMY_ICON_ON_FORMAT = "com_btn_tab_on_{0}";
    private const string ARMY_ICON_OFF_FORMAT = "com_btn_tab_off_{0}";

    /// <summary>
	/// 初期化
	/// </summary>
    public void Init(int _num, uint _armyID)
    {
        m_Button.buttonNum = _num;

        // The ID is zero-padded to three digits, so army ID 7 looks up "com_btn_tab_off_007" here
        // and "com_btn_tab_on_007" on the next line.
        m_CharaImage.sprite = m_Atlas.GetSprite(string.Format(ARMY_ICON_OFF_FORMAT, _armyID.ToString("000")));
        m_ActiveImage.sprite = m_Atlas.GetSprite(string.Format(ARMY_ICON_ON_FORMAT, _armyID.ToString("000")));
    }

    /// <summary>
    /// 選択中
    /// </summary>
    public void SetSellect(bool isSelect)
    {
        m_ActiveImage.enabled = isSelect;
        m_CharaImage.enabled = !isSelect;
        // While its tab is selected, the button component is disabled, so it responds only while
        // unselected.
        m_Button.button.enabled = !isSelect;
    }
}
