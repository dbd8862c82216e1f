/*
 * Drives one banner entry. Init shows the entry, sets its sprite and button number, and shows or
 * hides the NEW marker, which MoveNew later blinks.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuEventSelectItem : MonoBehaviour
{
	[SerializeField]
	private Image m_Bunner;
	[SerializeField]
	private UtilObjectMove m_NewObj;

	[SerializeField]
	private MenuButtonContents m_Button;
	private bool m_IsNew;




	public void Init (int num, Sprite sp, bool isNew)
	{
		Show();
		m_Bunner.sprite = sp;
		m_IsNew = isNew;
		m_Button.buttonNum = num;

		if (m_NewObj != null)
		{
			m_NewObj.gameObject.SetActive(m_IsNew);
			// Stops any blink left from earlier use, and MoveNew starts it again.
			m_NewObj.StopMove();
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void MoveNew()
	{
		// Blinks only when the marker exists, is active and enabled, and the banner is new.
		if (m_NewObj != null && m_NewObj.isActiveAndEnabled && m_IsNew)
		{
			m_NewObj.Blink(0.5f, null);
		}
	}
}
