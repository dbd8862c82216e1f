/*
 * Fills a card's name plate from its master record: rarity icons, display name, element colour
 * icon, a base frame chosen by rarity, and one extra colour icon shown only in one evolution
 * state.
 */
using UnityEngine;

public class SkinShipCardStatusName : MonoBehaviour
{
    [SerializeField]
    private UnityEngine.UI.Image m_ColorTypeBaseImg;

    [SerializeField]
    private UnityEngine.UI.Image m_ColorTypeImg;

    [SerializeField]
    private UnityEngine.UI.Image m_EvolutionColorImg;

    [SerializeField]
    private GameObject[] m_RareIcons;

    [SerializeField]
    private UnityEngine.UI.Text m_CardNameLbl;

    [SerializeField]
    private UnityUIAtlas m_CommonUIAtlas;

    [SerializeField]
    private UnityUIAtlas m_CardUIAtlas;

    private const string TYPE_COLOR_NAME = "cad_icon_type_{0}";
    private const string NICKNAME_FORMAT = "[{0}]{1}";
    private const string TYPE_COLOR_BASE_IMG_NAME = "cad_base_type";
    private const string TYPE_COLOR_BASE_2_IMG_NAME = "cad_base_type_2";

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="cardParam"></param>
    public void Init(UnitCard cardParam)
    {
        // The record is looked up by the card id as a string. If none matches, Init changes no
        // widget, so the plate keeps its earlier look.
        CardData cParam = MasterDataTable<CardData>.GetRecord(cardParam.MstCardId.ToString()); 
        if (cParam != null)
        {
            for (int i = 0; i < m_RareIcons.Length; i++)
            {
                // Icon i is lit when i is at most CardRare - 1. For example, CardRare 3 lights
                // indices 0 to 2 and hides the rest.
                m_RareIcons[i].SetActive(cParam.CardRare - 1 >= i);
            }

            m_CardNameLbl.text = cParam.GetDisplayName();

            SpriteExtensions.SetSprite(m_ColorTypeImg, m_CardUIAtlas, string.Format(TYPE_COLOR_NAME, TextKeyResolver.GetColorNameByCode(cParam.ElementId)), false);
            // CardRare 3 or higher takes cad_base_type, and lower rarities take cad_base_type_2.
            SpriteExtensions.SetSprite(m_ColorTypeBaseImg, m_CardUIAtlas.GetSprite(cParam.CardRare >= 3 ? TYPE_COLOR_BASE_IMG_NAME : TYPE_COLOR_BASE_2_IMG_NAME),
                true);

            // Only EvolutionState 2 shows this icon, using m_ColorTypeImg's sprite. Every other
            // state hides it.
            if (cardParam.EvolutionState == 2)
            {
                m_EvolutionColorImg.gameObject.SetActive(true);
                SpriteExtensions.SetSprite(m_EvolutionColorImg, m_CardUIAtlas, string.Format(TYPE_COLOR_NAME, TextKeyResolver.GetColorNameByCode(cParam.ElementId)), false);
            }
            else
            {
                m_EvolutionColorImg.gameObject.SetActive(false);
            }
        }
    }
}
