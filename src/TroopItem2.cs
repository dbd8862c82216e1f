/*
 * Fills the troop-select labels from the text catalog on Start. The unit-organize title is shared
 * by the heading and its button.
 */
using UnityEngine;
using UnityEngine.UI;

public class TroopItem2 : MonoBehaviour
{
    private const string TEXT_ID_UNITORGANIZE = "battlemenu_troopselect_unitorganize_title";
    private const string TEXT_ID_BUTTON_RECOMMENDED = "battlemenu_troopselect_recommended";
    [SerializeField]
    [Header("--タイトル")]
    private Text m_Title;

    [Header("--ユニット編成ボタンテキスト")]
    [SerializeField]
    private Text m_BtnUnitOrganize;

    [Header("--オススメ編成ボタンテキスト")]
    [SerializeField]
    private Text m_BtnRecommendedOrganize;

    private void Start()
    {
        string title = TextCatalog.GetText(TEXT_ID_UNITORGANIZE, string.Empty);
        this.m_Title.text = title;
        // The button reuses the heading text, so both labels show one catalog entry.
        this.m_BtnUnitOrganize.text = title;
        this.m_BtnRecommendedOrganize.text = TextCatalog.GetText(TEXT_ID_BUTTON_RECOMMENDED, string.Empty);
    }
}
