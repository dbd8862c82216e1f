/*
 * Shows a single title string in its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaDisChargeTitleItem : MonoBehaviour
{
    [SerializeField]
    private Text m_TitleLbl;
    public void Init(string title)
    {
        m_TitleLbl.text = title;
    }
    public GachaDisChargeTitleItem()
    {
    }
}
