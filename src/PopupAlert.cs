/*
 * An alert popup that shows a message and a row of buttons built from caller-supplied labels, then
 * reports the pressed button's index through a callback. Open fills in the text and callback, then
 * either reuses the fixed No and Yes buttons when exactly two labels are given, or places the
 * template button and clones of it for any other count. OpenAnimation widens the window to fit the
 * button grid before the base animation runs. A static counter, raised in Awake and lowered in
 * OnDestroy, tracks how many instances exist.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PopupAlert : PopupBase
{
    private const float ButtonMargin = 50f;
    private const int YesNoButtonCount = 2;
    private const string YesTextKey = "common_yes";
    private const string NoTextKey = "common_no";

    [Header("--本文")]
    [SerializeField]
    private Text m_Text;

    [Header("--ボタングリッド")]
    [SerializeField]
    private GridLayoutGroup m_ButtonGrid;

    [Header("--ボタングリッドTrans")]
    [SerializeField]
    private RectTransform m_ButtonGridTrans;

    [Header("--複製元ボタン")]
    [SerializeField]
    private MenuButtonContents m_BaseButtonContent;

    [Header("--ボタンRect")]
    [SerializeField]
    private RectTransform m_BaseButtonRect;

    [Header("--Yesボタン")]
    [SerializeField]
    private RectTransform m_YesButton;

    [Header("--Noボタン")]
    [SerializeField]
    private RectTransform m_NoButton;

    [Header("--スクロールバー")]
    [SerializeField]
    private Scrollbar m_ScrollBar;

    [Header("--スクロールバーSE")]
    [SerializeField]
    private UtilScrollRectSe m_ScrollSe;

    private System.Action<int> OnTouchListener;
    private int m_selectedID;

    /// <summary>
    /// Shared by all instances and counts existing objects, not only visible ones, so HasOpenPopups
    /// stays true until each popup is destroyed.
    /// </summary>
    private static int popupCount = 0;

    public static bool HasOpenPopups
    {
        get
        {
            return popupCount > 0;
        }
    }

    public void Open(string title, string message, System.Action<int> callbackListener, params string[] buttonLabel)
    {
        SkipScreenLock = true;
        // The scroll sound stays off until OpenEnd, so the scrollbar reset in SetupContent happens
        // while it is not listening.
        m_ScrollSe.IsListening = false;

        SetupContent(title, message, callbackListener);

        // With exactly two labels, label 0 goes on the No button and label 1 on the Yes button;
        // any other count hides both and uses the template list.
        if (buttonLabel.Length == YesNoButtonCount)
        {
            SetupYesNoButtons(buttonLabel);
            return;
        }

        m_YesButton.gameObject.SetActive(false);
        m_NoButton.gameObject.SetActive(false);

        SetupButtonList(buttonLabel);
    }

    private void SetupContent(string title, string message, System.Action<int> callbackListener)
    {
        // The base close action is routed to OnButtonClicked(0), so it reports the same index as
        // the first button.
        Open(title, new System.Action(() => OnButtonClicked(0)));

        OnTouchListener = callbackListener;
        m_Text.text = message;

        // Cleared on each open so a reused popup does not carry over the previous selection.
        this.m_selectedID = 0;

        m_ScrollBar.value = 1f;
    }

    public override void OpenEnd()
    {
        base.OpenEnd();
        m_ScrollSe.IsListening = true;
    }

    /// <summary>
    /// ボタンリスト
    /// </summary>
    private void SetupYesNoButtons(params string[] buttonLabel)
    {
        //ボタン生成
        m_BaseButtonContent.gameObject.SetActive(false);
        m_NoButton.gameObject.SetActive(true);

        m_NoButton.transform.SetParent(m_ButtonGridTrans, false);
        m_NoButton.GetComponent<MenuButtonContents>().buttonText = buttonLabel[0];

        m_YesButton.gameObject.SetActive(true);

        m_YesButton.transform.SetParent(m_ButtonGridTrans, false);
        m_YesButton.GetComponent<MenuButtonContents>().buttonText = buttonLabel[1];

        // The grid cell takes the Yes button's size so both buttons fit their cells.
        Vector2 size = m_ButtonGrid.cellSize;
        size.Set(m_YesButton.sizeDelta.x, m_YesButton.sizeDelta.y);
        m_ButtonGrid.cellSize = size;

        ButtonGroup.ResetChildReference();
    }

    /// <summary>
    /// ボタンリスト
    /// </summary>
    private void SetupButtonList(params string[] buttonLabel)
    {
        for (int i = 0; i < buttonLabel.Length; i++)
        {
            // The template itself becomes button 0 and each later label gets a clone, so three
            // labels give the template plus two copies numbered 1 and 2.
            MenuButtonContents content = (i == 0) ?
                m_BaseButtonContent :
                Instantiate(m_BaseButtonContent);

            content.transform.SetParent(m_ButtonGridTrans, false);
            content.buttonText = buttonLabel[i];
            content.buttonNum = i;
        }

        Vector2 size = m_ButtonGrid.cellSize;
        size.Set(m_BaseButtonRect.sizeDelta.x, m_BaseButtonRect.sizeDelta.y);
        m_ButtonGrid.cellSize = size;

        m_ButtonGridTrans.gameObject.SetActive(true);

        ButtonGroup.ResetChildReference();
    }

    private float GetRequiredWidth()
    {
        // Adds the margin on both sides: a 400-wide grid needs 500.
        return m_ButtonGridTrans.sizeDelta.x + ButtonMargin * 2;
    }

    protected override IEnumerator OpenAnimation()
    {
        IsVisible = true;
        // The grid width is read one frame after becoming visible rather than immediately.
        yield return null;

        float width = GetRequiredWidth();
        // The window only grows; a grid narrower than the current window leaves it unchanged.
        if (width > WindowSize.x)
        {
            WindowSize = new Vector2(width, WindowSize.y);
        }

        yield return base.OpenAnimation();
    }

    /// <summary>
    /// Awake
    /// </summary>
    private void Awake()
    {
        popupCount++;
    }

    /// <summary>
    /// OnDestroy
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        popupCount--;
    }

    protected override void OnButtonClicked(int buttonNum)
    {
        m_selectedID = buttonNum;

        base.OnButtonClicked(this.m_selectedID);

        // Turns the scroll sound off again, matching its state before OpenEnd.
        m_ScrollSe.IsListening = false;

        Close();

        // Runs after Close, receiving the stored index.
        if (this.OnTouchListener != null)
        {
            this.OnTouchListener(this.m_selectedID);
        }
    }
}
