/*
 * Draws a character thumbnail whose look Init picks from its type argument: a silhouette look, or
 * a normal look with the UnionData's SubColor background, where New adds a blinking marker.
 * SetSellect reads the UnionData stored by Init, so it must be called after Init. It shows the
 * frame that Init hides and overrides the background color with the data's own colors.
 * OnButtonClick hides the New marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharaIcon : MonoBehaviour
{
    // 枠名
    private static readonly string FRAME_FORMAT = "prf_tmb_frame_{0}";
    // 枠名取得用
    private static readonly string FRAME_SELECT = "gold";
    private static readonly string FRAME_NON_SELECT = "silver";

    /// <summary>
    /// Passed to Init as an int: None 0, Silhouette 1, New 2, Already 3.
    /// </summary>
    private enum IconState
    {
        None,
        Silhouette,
        New,
        Already,
    }

    private static readonly float SILHOUETTE_ALPHA = 0.25f;
    private static readonly float ETC_ALPHA = 0.8f;
    // 未保持時色
    private static readonly Color SILHOUETTE_COLOR = new Color(1f, 1f, 1f, 0.6f);

    //--背景
    [SerializeField, Header("--背景")]
    private Image m_BG;
    
    //--キャラクター
    [SerializeField, Header("--キャラクター")]
    private Image m_Chara;

    //--選択中表示用
    [SerializeField, Header("--選択中表示用")]
    private Image m_Black;

    //--フレーム
    [SerializeField, Header("--フレーム")]
    private Image m_Frame;

    //--フレーム
    [SerializeField, Header("--フレーム")]
    private Image m_Stained;

    //--Newオブジェ
    [SerializeField, Header("--Newオブジェ")]
    private UtilObjectMove m_NewObj;

    //--アトラス
    [SerializeField, Header("--アトラス")]
    private UnityUIAtlas m_Atlas;

    //--ボタン
    [SerializeField, Header("--ボタン")]
    private MenuButtonContents m_Button;

    //--ボタンコンポーネント
    [SerializeField, Header("--ボタンコンポーネント")]
    private Button m_ButtonComponent;

    //キャラクターマスター
    private UnionData m_Mst;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(int _num, Sprite _icon, UnionData _mst, int type = (int)IconState.Already)
    {
        m_Button.buttonNum = _num;
        m_Mst = _mst;
        m_Chara.sprite = _icon;
        // The frame stays hidden until SetSellect enables it.
        m_Frame.enabled = false;

        // Every type other than Silhouette, None included, gets the normal look.
        if (type != (int)IconState.Silhouette)
        {
            m_Chara.color = Color.white;
            m_Black.enabled = false;
            Color alpha_white = m_Stained.color;
            alpha_white.a = SILHOUETTE_ALPHA;
            m_Stained.color = alpha_white;

            m_BG.color = m_Mst.SubColor;
        }
        else
        {
            m_BG.color = Color.white;
            m_Chara.color = Color.black;
            m_Black.color = SILHOUETTE_COLOR;
            m_Black.enabled = true;
            Color alpha_black = m_Stained.color;
            alpha_black.a = ETC_ALPHA;
            m_Stained.color = alpha_black;
        }

        // Only type 2 (New) shows the marker and starts it blinking below.
        m_NewObj.gameObject.SetActive((int)IconState.New == type);

        if(type == (int)IconState.New)
        {
            m_NewObj.Blink(1f, null);
        }
    }

    /// <summary>
    /// 選択中か
    /// </summary>
    public void SetSellect(bool _isSellect)
    {
        m_Frame.enabled = true;

        string frame_format = _isSellect ? FRAME_SELECT : FRAME_NON_SELECT;
        // For a selected icon this looks up "prf_tmb_frame_gold"; otherwise it looks up
        // "prf_tmb_frame_silver".
        m_Frame.sprite = m_Atlas.GetSprite(string.Format(FRAME_FORMAT, frame_format));
        // This replaces the background set in Init, for silhouettes too: SubColor when selected,
        // MainColor when not.
        m_BG.color = _isSellect ? m_Mst.SubColor : m_Mst.MainColor;

        m_ButtonComponent.enabled = !_isSellect;
    }

    /// <summary>
    /// タップしたらNewオブジェ消します
    /// </summary>
    public void OnButtonClick()
    {
        m_NewObj.gameObject.SetActive(false);
    }
}
