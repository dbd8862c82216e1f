/*
 * Shows a confirmation popup with a message and one of two button layouts, then runs a
 * caller-supplied callback when the popup is destroyed. Each button handler turns off scroll sound
 * listening, plays a sound, records a result and closes. OnDestroy reads that recorded result to
 * pick either the enter or the close callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PopupDataConfirm : PopupBase
{
	public enum ButtonTint
	{
		RED = 1,
		GREEN = 2,
	}

	public enum ButtonLayout
	{
		CENTER = 2,
		BOTH = 1,
	}

	public enum PopupResult
	{
		Close = 0,
		Enter = 1,
	}

	[SerializeField]
	private Text m_MessageLbl;
	[SerializeField]
	private GameObject[] m_Buttons;
	[SerializeField]
	private ScrollRect m_ScrollRect;
	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe;
	[SerializeField]
	private SwitchObject m_YesBtnSwitch;
	/// <summary>
	/// Defaults to Close, so destroying the popup with no button press runs the close callback.
	/// </summary>
	private PopupResult m_Result;
	private Action m_OnClose;
	private Action m_OnEnter;
	public override void OpenEnd()
	{
		base.OpenEnd();
		// Scroll sound listening is enabled only after opening finishes; Open and every button
		// handler turn it off.
		m_ScrollRectSe.IsListening = true;
	}
	public void OnClickYes()
	{
		m_ScrollRectSe.IsListening = false;
		SoundManager.PlaySE(2u, false);
		m_Result = PopupResult.Enter;
		Close();
	}
	public void OnClickOk()
	{
		m_ScrollRectSe.IsListening = false;
		SoundManager.PlaySE(3u, false);
		m_Result = PopupResult.Enter;
		Close();
	}
	protected override void OnDestroy()
	{
		base.OnDestroy();
		switch (m_Result)
		{
		case PopupResult.Close:
		{
			if (m_OnClose != null)
			{
				m_OnClose();
			}
			break;
		}
		case PopupResult.Enter:
		{
			if (m_OnEnter != null)
			{
				m_OnEnter();
			}
			break;
		}
		}
	}
	public void OnClickNo()
	{
		m_ScrollRectSe.IsListening = false;
		SoundManager.PlaySE(3u, false);
		m_Result = PopupResult.Close;
		Close();
	}
	public void ClosePopup()
	{
		m_ScrollRectSe.IsListening = false;
		SoundManager.PlaySE(6u, false);
		m_Result = PopupResult.Close;
		Close();
	}
	/// <summary>
	/// buttonLayout 1 shows buttons 0 and 2, and 2 shows only button 1. Any other value leaves the
	/// buttons as they were.
	/// </summary>
	public void Open(string title, string message, int buttonLayout, int yesBtnState, Action onEnter = null, Action onClose = null)
	{
		m_ScrollRectSe.IsListening = false;
		m_MessageLbl.text = message;
		if (m_Buttons != null)
		{
			for (int i = 0; i < m_Buttons.Length; i++)
			{
				switch ((ButtonLayout)buttonLayout)
				{
				case ButtonLayout.BOTH:
				{
					if (i == 0 || i == 2)
					{
						m_Buttons[i].SetActive(true);
					}
					else
					{
						m_Buttons[i].SetActive(false);
					}
					break;
				}
				case ButtonLayout.CENTER:
				{
					if (i == 1)
					{
						m_Buttons[i].SetActive(true);
					}
					else
					{
						m_Buttons[i].SetActive(false);
					}
					break;
				}
				}
			}
		}
		m_YesBtnSwitch.IsOn = yesBtnState == 1;
		// A null callback keeps whatever an earlier Open call stored rather than clearing it.
		if (onEnter != null)
		{
			m_OnEnter = onEnter;
		}
		if (onClose != null)
		{
			m_OnClose = onClose;
		}
		// Resets the message scroll to the top before showing.
		m_ScrollRect.verticalNormalizedPosition = 1f;
		base.gameObject.SetActive(true);
		Open(title, new Action(OnClickNo));
	}
}
