/*
 * Shows one explanation string on a single UI Text label. Every public method, the numbered
 * setters and Init alike, writes its argument straight to that same label. Whichever call runs
 * last decides what is displayed, and none of them keeps any other state or checks its input.
 */
using UnityEngine;

public class GachaDisChargeExplain : MonoBehaviour
{
    /// <summary>
    /// This is set through the Unity inspector, not in code; if it is left unassigned, each method
    /// below throws on its first call instead of showing text.
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Text m_ExplainLbl;

    /// <summary>
    /// The new text replaces the old one rather than adding to it: calling SetExplainText01 and
    /// then SetExplainText02 leaves only the second string visible.
    /// </summary>
    public void SetExplainText01(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText02(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText03(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText04(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText05(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText06(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText07(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText08(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText09(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText10(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText11(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText12(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText13(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText14(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText15(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText16(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText17(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText18(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText19(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText20(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText21(string text)
    {
       this.m_ExplainLbl.text = text;
    }

    public void SetExplainText22(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    public void SetExplainText23(string text)
    {
        this.m_ExplainLbl.text = text;
    }

    /// <summary>
    /// This does the same single assignment as the numbered setters, so passing an empty string
    /// clears the label.
    /// </summary>
    public void Init(string text)
    {
        this.m_ExplainLbl.text = text;
    }
}
