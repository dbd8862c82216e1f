/*
 * Holds one rate label per rarity. Init resets every label to "0%", then SetRateLabel overwrites
 * single entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaDisChargeRareTypeListItem : MonoBehaviour
{
    [SerializeField]
    private Text[] m_RareRateLbl;

    private const string DefaultRateText = "0%";
    public void Init()
    {
        for (int a = 0; a < m_RareRateLbl.Length; a++)
        {
            m_RareRateLbl[a].text = DefaultRateText;
        }
    }
    public void SetRateLabel(int rarity, string rateText)
    {
        // Rarity is 1-based and must lie between 1 and the label count.
        m_RareRateLbl[rarity - 1].text = rateText;
    }
    public GachaDisChargeRareTypeListItem()
    {
    }
}
