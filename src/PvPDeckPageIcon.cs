/*
 * Builds a row of page-indicator icons by cloning a template image under this transform, then
 * marks the icon that matches the current page. Init must run before PageSet, because PageSet
 * walks the array Init creates and uses the two sprites Init loads from the atlas.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvPDeckPageIcon : MonoBehaviour
{
    private const string SPR_NAME_ICON_ON = "btl_unit_icon_on";     // 現在のページ.
    private const string SPR_NAME_ICON_OFF = "btl_unit_icon_off";   // 現在のページ以外.

    [SerializeField]
    Image m_IconOrigin; // カードのアイコン表示.
    [SerializeField]
    UnityUIAtlas m_UnityAtlas;

    Image[]      m_Icons;
    Sprite       m_SpriteOn;
    Sprite       m_SpriteOff;

    public void Init(int num)
    {
        m_SpriteOn   = m_UnityAtlas.GetSprite(SPR_NAME_ICON_ON);
        m_SpriteOff  = m_UnityAtlas.GetSprite(SPR_NAME_ICON_OFF);

        m_Icons      = new Image[num];
        Transform t  = transform;

        for (int i = 0; i < num; ++i)
        {
            m_Icons[i] = Instantiate<Image>(m_IconOrigin);
            Transform Tr = m_Icons[i].transform;
            Tr.SetParent(t);
            Tr.localPosition = Vector3.zero;
            Tr.localScale    = Vector3.one;
            

            // Right after Init, page 0 shows as the current page.
            m_Icons[i].sprite = (i == 0)? m_SpriteOn : m_SpriteOff;
        }
    }
    /// <summary>
    /// ページを設定
    /// </summary>
    public void PageSet(int page )
    {
        for (int i = 0; i < m_Icons.Length; ++i)
        {
            // A page outside 0 to num-1 turns every icon off.
            m_Icons[i].sprite = (page == i) ? m_SpriteOn : m_SpriteOff;
        }
    }
}
