/*
 * Shows a popup with a title, top and bottom description texts and a list text, then reports a
 * yes/no result through a caller-supplied callback. Each public show method fills the three Text
 * fields, stores the callback and passes the base Open a handler that acts as a click on button 0
 * or 1. OnButtonClicked records that index in selectButton, plays a sound effect picked by the
 * index and calls Close. Each teardown handler calls base.OnDestroy and then invokes the callback
 * with a bool derived from selectButton. The handlers differ in which index counts as true:
 * OnDestroy and OnDismissConfirm report true for index 1, while the others report true for index
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupCheckList : PopupBase
{
    [Header("--上側の説明文")]
    // 上側の説明文
    [SerializeField]
    private Text m_TopDescription;
    [Header("--下側の説明文")]
    // 下側の説明文
    [SerializeField]
    private Text m_BottomDescription;
    [Header("--リストテキスト")]
    // リストテキスト
    [SerializeField]
    private Text m_ListText;

    /// <summary>
    /// May be null; every handler checks for null before invoking it.
    /// </summary>
    private System.Action<bool> onComplete;         // 選択時のコールバック
    /// <summary>
    /// Index of the last recorded click, which defaults to 0. If no click is recorded, OnDestroy
    /// passes false and OnCancel passes true.
    /// </summary>
    private int selectButton;

    /// <summary>
    /// ポップアップを開く
    /// </summary>
    /// <param name="title"></param>
    /// <param name="topDescription"></param>
    /// <param name="bottomDescription"></param>
    /// <param name="itemTextList"></param>
    /// <param name="onComplete"></param>
    public void Open(string title, string topDescription, string bottomDescription, string itemTextList, System.Action<bool> onComplete)
    {
        // The callback is stored along with the texts before the base Open runs, so it is in place
        // for whichever teardown handler fires.
        this.onComplete = onComplete;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = itemTextList;

        // ChooseFirst acts as a click on button 0. The result then depends on the teardown
        // handler: OnCancel or OnDismiss passes true, and OnDestroy passes false.
        Open(title, ChooseFirst);
    }

    /// <summary>
    /// Same steps as Open. The ShowWith variants differ only in the handler passed to the base
    /// Open: ChooseFirst, ChooseFirstB and ChooseFirstPrimary select index 0, and ChooseSecond,
    /// ChooseSecondB and ChooseSecondC select index 1.
    /// </summary>
    public void ShowWithCeg(string title, string topDescription, string bottomDescription, string itemTextList, System.Action<bool> onComplete)
    {
        this.onComplete = onComplete;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = itemTextList;

        Open(title, ChooseFirst);
    }

    public void ShowWithCancelTarget(string title, string topDescription, string bottomDescription, string itemTextList, System.Action<bool> onComplete)
    {
        this.onComplete = onComplete;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = itemTextList;

        Open(title, ChooseFirst);
    }

    public void ShowWithNgmpo(string title, string topDescription, string bottomDescription, string itemTextList, System.Action<bool> onComplete)
    {
        this.onComplete = onComplete;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = itemTextList;

        // Here the handler selects index 1, so a click plays sound id 2, OnDestroy passes true and
        // OnCancel passes false.
        Open(title, ChooseSecondB);
    }

    public void ShowWithCbillao(string title, string topDescription, string bottomDescription, string itemTextList, System.Action<bool> onComplete)
    {
        this.onComplete = onComplete;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = itemTextList;

        Open(title, ChooseFirstB);
    }

    public void ShowWithCgdia(string title, string topDescription, string bottomDescription, string itemTextList, System.Action<bool> onComplete)
    {
        this.onComplete = onComplete;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = itemTextList;

        Open(title, ChooseSecond);
    }

    public void ShowWithCgdiaB(string title, string topDescription, string bottomDescription, string itemTextList, System.Action<bool> onComplete)
    {
        this.onComplete = onComplete;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = itemTextList;

        Open(title, ChooseSecond);
    }

    public void ShowWithBkago(string title, string topDescription, string bottomDescription, string itemTextList, System.Action<bool> onComplete)
    {
        this.onComplete = onComplete;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = itemTextList;

        Open(title, ChooseSecondC);
    }

    public void ShowWithCegB(string title, string topDescription, string bottomDescription, string itemTextList, System.Action<bool> onComplete)
    {
        this.onComplete = onComplete;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = itemTextList;

        Open(title, ChooseFirst);
    }

    public void ShowWithPrimaryHandler(string title, string topDescription, string bottomDescription, string itemTextList, System.Action<bool> onComplete)
    {
        this.onComplete = onComplete;
        this.m_TopDescription.text = topDescription;
        this.m_BottomDescription.text = bottomDescription;
        this.m_ListText.text = itemTextList;

        Open(title, ChooseFirstPrimary);
    }

    /// <summary>
    /// Each Choose handler routes through OnButtonClicked, so recording the index, the sound and
    /// Close are done in one place.
    /// </summary>
    private void ChooseFirstB()
    {
        OnButtonClicked(0);
    }

    private void ChooseFirst()
    {
        OnButtonClicked(0);
    }

    private void ChooseSecond()
    {
        OnButtonClicked(1);
    }

    private void ChooseSecondC()
    {
        OnButtonClicked(1);
    }

    private void ChooseFirstPrimary()
    {
        OnButtonClicked(0);
    }

    private void ChooseSecondB()
    {
        OnButtonClicked(1);
    }

    /// <summary>
    /// 遷移終了
    /// </summary>
    public override void OpenEnd()
    {
        // Adds nothing beyond the base OpenEnd.
        base.OpenEnd();
    }

    public void OnCloseEndD()
    {
        // Each OnCloseEnd method forwards to base.OpenEnd and not to any close hook.
        base.OpenEnd();
    }

    public void OnCloseEndC()
    {
        base.OpenEnd();
    }

    public void OnCloseEndB()
    {
        base.OpenEnd();
    }

    public void OnCloseEndE()
    {
        base.OpenEnd();
    }

    public void OnCloseEndA()
    {
        base.OpenEnd();
    }

    protected void OnCancel()
    {
        // Base teardown runs before the callback. The test is true for index 0, which is also the
        // default when nothing was clicked.
        base.OnDestroy();
        if (onComplete != null)
        {
            onComplete.Invoke(selectButton == 0);
        }
    }

    protected void OnDismiss()
    {
        base.OnDestroy();
        if (onComplete != null)
        {
            onComplete.Invoke(selectButton == 0);
        }
    }

    protected override void OnDestroy()
    {
        // The opposite sense to OnCancel: index 1 yields true, and index 0 or no click yields
        // false.
        base.OnDestroy();
        if (onComplete != null)
        {
            onComplete.Invoke(selectButton == 1);
        }
    }

    protected void OnDismissConfirm()
    {
        // Uses the same sense as OnDestroy, so a click on button 1 reports true.
        base.OnDestroy();
        if (onComplete != null)
        {
            onComplete.Invoke(selectButton == 1);
        }
    }

    protected void OnDismissCancel()
    {
        // Uses the same sense as OnCancel, so a click on button 0 reports true.
        base.OnDestroy();
        if (onComplete != null)
        {
            onComplete.Invoke(selectButton == 0);
        }
    }

    protected void OnAbort()
    {
        // Uses the same sense as OnCancel, reporting true for index 0.
        base.OnDestroy();
        if (onComplete != null)
        {
            onComplete.Invoke(selectButton == 0);
        }
    }

    protected override void OnButtonClicked(int index)
    {
        // The base handler runs first, then the index is recorded before Close, so the index is
        // already set when the popup closes.
        base.OnButtonClicked(index);
        selectButton = index;
        // Only 1 counts as the second button; 0 or any other value, such as 2, plays sound id 3.
        if (selectButton == 1)
        {
            SoundManager.PlaySE((uint)2, false);
        }
        else
        {
            SoundManager.PlaySE((uint)3, false);
        }
        Close();
    }

    protected void OnSecondaryChoice(int index)
    {
        // Repeats the OnButtonClicked sequence with different sounds: index 1 plays id 4, and any
        // other index plays id 2 with the flag true.
        base.OnButtonClicked(index);
        selectButton = index;
        if (selectButton == 1)
        {
            SoundManager.PlaySE((uint)4, false);
        }
        else
        {
            SoundManager.PlaySE((uint)2, true);
        }
        Close();
    }

    protected void OnThirdChoice(int index)
    {
        base.OnButtonClicked(index);
        selectButton = index;
        // Branches on 0 rather than 1: index 0 plays id 7, and any other value, such as 1 or 5,
        // plays id 8.
        if (selectButton == 0)
        {
            SoundManager.PlaySE((uint)7, false);
        }
        else
        {
            SoundManager.PlaySE((uint)8, false);
        }
        Close();
    }

    protected void OnFourthChoice(int index)
    {
        base.OnButtonClicked(index);
        selectButton = index;
        // Both branches pass true as the second argument: id 7 for index 0 and id 1 otherwise.
        if (selectButton == 0)
        {
            SoundManager.PlaySE((uint)7, true);
        }
        else
        {
            SoundManager.PlaySE((uint)1, true);
        }
        Close();
    }

    protected void OnSeventhChoice(int index)
    {
        base.OnButtonClicked(index);
        selectButton = index;
        // Index 0 plays id 2 with true; any other index plays id 6 with false.
        if (selectButton == 0)
        {
            SoundManager.PlaySE((uint)2, true);
        }
        else
        {
            SoundManager.PlaySE((uint)6, false);
        }
        Close();
    }

    protected void OnEighthChoice(int index)
    {
        base.OnButtonClicked(index);
        selectButton = index;
        // Index 1 plays id 3, and anything else, including 0, plays id 7.
        if (selectButton == 1)
        {
            SoundManager.PlaySE((uint)3, false);
        }
        else
        {
            SoundManager.PlaySE((uint)7, false);
        }
        Close();
    }

    protected void OnFifthChoice(int index)
    {
        base.OnButtonClicked(index);
        selectButton = index;
        // Index 0 plays id 4 with false; any other index plays id 6 with true.
        if (selectButton == 0)
        {
            SoundManager.PlaySE((uint)4, false);
        }
        else
        {
            SoundManager.PlaySE((uint)6, true);
        }
        Close();
    }

    protected void OnSixthChoice(int index)
    {
        base.OnButtonClicked(index);
        selectButton = index;
        // Index 0 plays id 1 and any other index plays id 6, both with false.
        if (selectButton == 0)
        {
            SoundManager.PlaySE((uint)1, false);
        }
        else
        {
            SoundManager.PlaySE((uint)6, false);
        }
        Close();
    }

    protected void OnNinthChoice(int index)
    {
        base.OnButtonClicked(index);
        selectButton = index;
        // Index 1 plays id 8 with true; anything else plays id 1 with false.
        if (selectButton == 1)
        {
            SoundManager.PlaySE((uint)8, true);
        }
        else
        {
            SoundManager.PlaySE((uint)1, false);
        }
        Close();
    }

    protected void OnTenthChoice(int index)
    {
        base.OnButtonClicked(index);
        selectButton = index;
        // Index 1 plays id 5 with false; any other index plays id 6 with true. As in the other
        // variants, Close follows once selectButton is set.
        if (selectButton == 1)
        {
            SoundManager.PlaySE((uint)5, false);
        }
        else
        {
            SoundManager.PlaySE((uint)6, true);
        }
        Close();
    }
}
