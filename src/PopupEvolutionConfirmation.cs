/*
 * A confirmation popup that shows a content message and runs a stored callback once it is
 * destroyed. Each Show or Open method stores the callback if one is given, sets the label text,
 * activates or deactivates the GameObject, and passes the title plus one of this class's handler
 * methods to the base Open. Each handler plays a sound effect, records Enter or Close in m_Event,
 * and calls Close. The OnDestroy override and the protected OnDestroy variants call base.OnDestroy
 * first. They run m_Callback only when m_Event matches the result they check, after setting
 * ScreenManager.TouchGuardEnabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupEvolutionConfirmation : PopupBase
{
    /// <summary>
    /// Close is the first member, so it is the default value: m_Event reads Close until a handler
    /// records Enter.
    /// </summary>
    private enum ConfirmResult
    {
        Close,
        Enter
    }

    /// <summary>
    /// Written by every handler just before Close and read by the destroy-time methods to decide
    /// whether m_Callback runs.
    /// </summary>
    private ConfirmResult m_Event;
    [SerializeField]
    private Text m_ContentLabel;
    /// <summary>
    /// Replaced only when a show method gets a non-null callback, so passing null keeps the
    /// callback from an earlier call.
    /// </summary>
    private Action m_Callback;

	/// <summary>
	/// The result is stored before Close is called so that anything Close leads to already sees
	/// Enter.
	/// </summary>
	public void ConfirmDefault()
	{
		SoundManager.PlaySE(4u, false);
		m_Event = ConfirmResult.Enter;
		Close();
	}

	public void ConfirmLoopSix()
	{
		SoundManager.PlaySE(6u, true);
		m_Event = ConfirmResult.Enter;
		Close();
	}

	public void ConfirmSoundSix()
	{
		SoundManager.PlaySE(6u, true);
		m_Event = ConfirmResult.Enter;
		Close();
	}

    /// <summary>
    /// Follows the same pattern as the OnDestroy override: base teardown first, then the callback
    /// only for an Enter result, with the touch guard switched on beforehand.
    /// </summary>
    protected void OnDestroyEnterShowScreen()
    {
        base.OnDestroy();
        if (this.m_Callback != null && this.m_Event == ConfirmResult.Enter)
        {
            ScreenManager.TouchGuardEnabled = true;
            this.m_Callback();
        }
    }

	public void CloseWithSoundSeven()
	{
		SoundManager.PlaySE(7u, false);
		m_Event = ConfirmResult.Close;
		Close();
	}

	/// <summary>
	/// The label text is set and the object activated before the base Open runs; CancelSoundFour is
	/// handed over as the handler, and it records Close.
	/// </summary>
	public void ShowConfirm(string title, string content, Action callback)
	{
		if (callback != null)
		{
			m_Callback = callback;
		}
		m_ContentLabel.text = content;
		base.gameObject.SetActive(true);
		Open(title, CancelSoundFour);
	}

	public void Open(string title, string content, Action callback)
	{
		if (callback != null)
		{
			m_Callback = callback;
		}
		m_ContentLabel.text = content;
		base.gameObject.SetActive(true);
		Open(title, ClosePopup);
	}

	public void ShowOpenCloseSoundThree(string title, string content, Action callback)
	{
		if (callback != null)
		{
			m_Callback = callback;
		}
		m_ContentLabel.text = content;
		base.gameObject.SetActive(true);
		Open(title, CloseSoundThreeLoop);
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(3u, false);
		m_Event = ConfirmResult.Close;
		Close();
	}

	/// <summary>
	/// The GameObject is deactivated here, not activated; apart from that, the steps match the
	/// other show methods.
	/// </summary>
	public void ShowHiddenCancelFour(string title, string content, Action callback)
	{
		if (callback != null)
		{
			m_Callback = callback;
		}
		m_ContentLabel.text = content;
		base.gameObject.SetActive(false);
		Open(title, CancelSoundSix);
	}

	public void ConfirmSoundZero()
	{
		SoundManager.PlaySE(0u, true);
		m_Event = ConfirmResult.Enter;
		Close();
	}

	public void ShowConfirmAlt(string title, string content, Action callback)
	{
		if (callback != null)
		{
			m_Callback = callback;
		}
		m_ContentLabel.text = content;
		base.gameObject.SetActive(true);
		Open(title, CancelSoundFour);
	}

	public void ShowWithCloseCallback(string title, string content, Action callback)
	{
		if (callback != null)
		{
			m_Callback = callback;
		}
		m_ContentLabel.text = content;
		base.gameObject.SetActive(true);
		Open(title, ClosePopup);
	}

	/// <summary>
	/// Checks for a Close result instead of Enter, so the callback runs only when one of the
	/// Close-recording handlers dismissed the popup.
	/// </summary>
	protected void OnDestroyCloseSetFlag()
	{
		base.OnDestroy();
		if (m_Callback != null && m_Event == ConfirmResult.Close)
		{
			ScreenManager.TouchGuardEnabled = true;
			m_Callback();
		}
	}

	public void CloseSoundTwoLoop()
	{
		SoundManager.PlaySE(2u, true);
		m_Event = ConfirmResult.Close;
		Close();
	}

    /// <summary>
    /// Unlike OnDestroyCloseSetFlag, this clears the touch guard before running the callback.
    /// </summary>
    protected void OnDestroyCloseClearFlag()
    {
        base.OnDestroy();
        if (this.m_Callback != null && this.m_Event == ConfirmResult.Close)
        {
            ScreenManager.TouchGuardEnabled = false;
            this.m_Callback();
        }
    }

	public void ShowWithCancelCallback(string title, string content, Action callback)
	{
		if (callback != null)
		{
			m_Callback = callback;
		}
		m_ContentLabel.text = content;
		base.gameObject.SetActive(true);
		Open(title, CloseWithSoundSeven);
	}

	public void CloseSoundThreeLoop()
	{
		SoundManager.PlaySE(3u, true);
		m_Event = ConfirmResult.Close;
		Close();
	}

    protected void OnDestroyEnterHideScreen()
    {
        base.OnDestroy();
        if (this.m_Callback != null && this.m_Event == ConfirmResult.Enter)
        {
            ScreenManager.TouchGuardEnabled = false;
            this.m_Callback();
        }
    }

    protected void OnDestroyEnterClearFlag()
    {
        base.OnDestroy();
        if (this.m_Callback != null && this.m_Event == ConfirmResult.Enter)
        {
            ScreenManager.TouchGuardEnabled = false;
            this.m_Callback();
        }
    }

    protected void OnDestroyEnterResetFlag()
    {
        base.OnDestroy();
        if (this.m_Callback != null && this.m_Event == ConfirmResult.Enter)
        {
            ScreenManager.TouchGuardEnabled = false;
            this.m_Callback();
        }
    }

	public void CancelSoundTwo()
	{
		SoundManager.PlaySE(2u, false);
		m_Event = ConfirmResult.Close;
		Close();
	}

	/// <summary>
	/// Worked case: ShowConfirm stores a callback and OnEnter then records Enter, so on destroy the
	/// touch guard is set to true and the callback runs. If CancelSoundFour records Close instead,
	/// the callback is skipped. If the popup is destroyed before any handler has run, m_Event is
	/// still Close and the callback is skipped as well.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_Callback != null && m_Event == ConfirmResult.Enter)
		{
			ScreenManager.TouchGuardEnabled = true;
			m_Callback();
		}
	}

    protected void OnDestroyCloseHideScreen()
    {
        base.OnDestroy();
        if (this.m_Callback != null && this.m_Event == ConfirmResult.Close)
        {
            ScreenManager.TouchGuardEnabled = false;
            this.m_Callback();
        }
    }

	public void CloseSoundSix()
	{
		SoundManager.PlaySE(6u, false);
		m_Event = ConfirmResult.Close;
		Close();
	}

	/// <summary>
	/// Deactivates the object like ShowHiddenCancelFour but hands CancelSoundFour to the base Open.
	/// </summary>
	public void ShowHiddenWithConfirm(string title, string content, Action callback)
	{
		if (callback != null)
		{
			m_Callback = callback;
		}
		m_ContentLabel.text = content;
		base.gameObject.SetActive(false);
		Open(title, CancelSoundFour);
	}

    protected void OnDestroyEnterShowRetain()
    {
        base.OnDestroy();
        if (this.m_Callback != null && this.m_Event == ConfirmResult.Enter)
        {
            ScreenManager.TouchGuardEnabled = true;
            this.m_Callback();
        }
    }

	/// <summary>
	/// Passes ConfirmSoundSix, an Enter-recording handler, so the base Open gets a handler that
	/// leads the override to run the callback.
	/// </summary>
	public void ShowWithConfirmSix(string title, string content, Action callback)
	{
		if (callback != null)
		{
			m_Callback = callback;
		}
		m_ContentLabel.text = content;
		base.gameObject.SetActive(true);
		Open(title, ConfirmSoundSix);
	}

    protected void OnDestroyCloseSetFlagAlt()
    {
        base.OnDestroy();
        if (this.m_Callback != null && this.m_Event == ConfirmResult.Close)
        {
            ScreenManager.TouchGuardEnabled = true;
            this.m_Callback();
        }
    }

	public void CancelSoundSix()
	{
		SoundManager.PlaySE(6u, false);
		m_Event = ConfirmResult.Close;
		Close();
	}

	public void ShowHiddenWithCancelSix(string title, string content, Action callback)
	{
		if (callback != null)
		{
			m_Callback = callback;
		}
		m_ContentLabel.text = content;
		base.gameObject.SetActive(false);
		Open(title, CancelSoundSix);
	}

	public void CloseSoundEight()
	{
		SoundManager.PlaySE(8u, false);
		m_Event = ConfirmResult.Close;
		Close();
	}

    protected void OnDestroyEnterShowAgain()
    {
        base.OnDestroy();
        if (this.m_Callback != null && this.m_Event == ConfirmResult.Enter)
        {
            ScreenManager.TouchGuardEnabled = true;
            this.m_Callback();
        }
    }

	public void ShowHiddenWithConfirmSix(string title, string content, Action callback)
	{
		if (callback != null)
		{
			m_Callback = callback;
		}
		m_ContentLabel.text = content;
		base.gameObject.SetActive(false);
		Open(title, ConfirmSoundSix);
	}

	/// <summary>
	/// Records Enter, which is the only result the OnDestroy override acts on.
	/// </summary>
	public void OnEnter()
	{
		SoundManager.PlaySE(2u, false);
		m_Event = ConfirmResult.Enter;
		Close();
	}

	/// <summary>
	/// Records Close, so the OnDestroy override does not run the stored callback after this
	/// handler.
	/// </summary>
	public void CancelSoundFour()
	{
		SoundManager.PlaySE(4u, false);
		m_Event = ConfirmResult.Close;
		Close();
	}

    protected void OnDestroyEnterSetFlag()
    {
        base.OnDestroy();
        if (this.m_Callback != null && this.m_Event == ConfirmResult.Enter)
        {
            ScreenManager.TouchGuardEnabled = true;
            this.m_Callback();
        }
    }

	/// <summary>
	/// Has the same steps as CancelSoundTwo.
	/// </summary>
	public void CloseSoundTwo()
	{
		SoundManager.PlaySE(2u, false);
		m_Event = ConfirmResult.Close;
		Close();
	}
}
