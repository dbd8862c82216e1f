/*
 * Shows a confirmation popup with one or two message labels, a button layout picked by an integer,
 * an optional yes toggle, and callbacks for confirm and dismiss. Each button handler plays a
 * sound, records a result and calls Close. The callback matching that result runs later, from
 * OnDestroy after the base teardown, not at click time.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupCommonConfirmMessage : PopupBase
{
	public enum ButtonTint
	{
		RED = 1,
		GREEN,
		NONE
	}

	public enum ButtonLayout
	{
		/// <summary>
		/// Open casts its int buttonType to this enum, so its default of 1 selects NONE. Values
		/// outside 1 to 3 leave every button and the touch object as they were.
		/// </summary>
		NONE = 1,
		BOTH,
		CENTER
	}

	private enum PopupResult
	{
		Close = 0,
		Enter = 1
	}

	/// <summary>
	/// Starts as Close, so a popup destroyed without any click still runs the close callback.
	/// </summary>
	private PopupResult m_Result;

	[SerializeField]
	private Text m_MessageLbl1;

	[SerializeField]
	private Text m_MessageLbl2;

	[SerializeField]
	private GameObject[] m_ButtonObjs;

	[SerializeField]
	private GameObject m_TouchObj;

	[SerializeField]
	private SwitchObject m_SwitchYesBtnObj;

	[SerializeField]
	private Image m_WindowImage;

	private System.Action m_CloseAction;

	private System.Action m_EnterAction;

	public void ClosePopup()
	{
		SoundManager.PlaySE(6u);
		m_Result = PopupResult.Close;
		Close();
	}

	public void Open(string title, string message, string subMessage = null, int buttonType = 1, System.Action closeAction = null, System.Action enterAction = null, int yesSwitchState = 1)
	{
		m_MessageLbl1.text = message;
		if (m_MessageLbl2 !=null)
		{
			m_MessageLbl2.text = subMessage;
		}
		if (m_ButtonObjs !=null)
		{
			// The touch object is toggled inside this loop, so an empty button array leaves it
			// untouched.
			for (int i = 0; i < m_ButtonObjs.Length; i++)
			{
				switch ((ButtonLayout)buttonType)
				{
				case ButtonLayout.NONE:
					m_ButtonObjs[i].gameObject.SetActive(value: false);
					m_TouchObj.SetActive(value: true);
					break;
				case ButtonLayout.BOTH:
					// Slots 0 and 2 form the two-button layout, and slot 1 is the centered single
					// button.
					if (i == 0 || i == 2)
					{
						m_ButtonObjs[i].gameObject.SetActive(value: true);
					}
					else
					{
						m_ButtonObjs[i].gameObject.SetActive(value: false);
					}
					m_TouchObj.SetActive(value: false);
					break;
				case ButtonLayout.CENTER:
					if (i == 1)
					{
						m_ButtonObjs[i].gameObject.SetActive(value: true);
					}
					else
					{
						m_ButtonObjs[i].gameObject.SetActive(value: false);
					}
					m_TouchObj.SetActive(value: false);
					break;
				default:
					break;
				}
			}
		}
		if (m_SwitchYesBtnObj !=null)
		{
			// A value of 0 hides the switch, 1 shows it switched on, and any other value shows it
			// switched off.
			m_SwitchYesBtnObj.gameObject.SetActive(yesSwitchState != 0);
			m_SwitchYesBtnObj.IsOn = (yesSwitchState == 1);
		}
		// Null arguments keep any callback stored by an earlier Open on this instance.
		if (closeAction !=null)
		{
			m_CloseAction = closeAction;
		}
		if (enterAction !=null)
		{
			m_EnterAction = enterAction;
		}
		base.gameObject.SetActive(value: true);
		Open(title, ClosePopup);
	}

	public void OnClickYes()
	{
		SoundManager.PlaySE(2u);
		m_Result = PopupResult.Enter;
		Close();
	}

	public void SetWindowsRaycast(bool isEnabled)
	{
		m_WindowImage.raycastTarget = isEnabled;
	}

	public void OnClickOk()
	{
		SoundManager.PlaySE(3u);
		m_Result = PopupResult.Close;
		Close();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_Result == PopupResult.Enter)
		{
			if (m_EnterAction !=null)
			{
				// The touch guard is raised before the enter callback runs and is not lowered
				// here.
				ScreenManager.TouchGuardEnabled = true;
				m_EnterAction();
			}
		}
		else if (m_Result == PopupResult.Close && m_CloseAction !=null)
		{
			m_CloseAction();
		}
	}

	public void OnClickNo()
	{
		SoundManager.PlaySE(3u);
		m_Result = PopupResult.Close;
		Close();
	}
}
