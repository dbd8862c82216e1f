/*
 * Fills one rarity row of a gacha rate display: a name label, a row of rarity icons and a rate
 * label. Init sets all three at once from its arguments.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaDisChargeRareItem : MonoBehaviour
{
    [SerializeField]
    private Text m_RareLbl;
    [SerializeField]
    private Transform m_RareRoot;
    [SerializeField]
    private GameObject[] m_RareObjs;
    [SerializeField]
    private Text m_RareRateLbl;
    [SerializeField]
    private Image m_BackGroundImg;
    public GachaDisChargeRareItem()
    {
    }
    public void Init(string rareName, int rarity, string rateText)
    {
        m_RareLbl.text = rareName;
        for (int a = 0; a < m_RareObjs.Length; a++)
        {
            // An icon shows only when its index is below rarity: rarity 3 shows icons 0, 1 and 2,
            // and rarity 0 hides all.
            m_RareObjs[a].SetActive((rarity - 1 >= a));
        }
        // The rate text is inserted into a catalog format string.
        m_RareRateLbl.text = string.Format(TextCatalog.GetText(TextKeys.NJDFLIJLMBC, string.Empty), (object)rateText);
    }
}
