/*
 * Shows a row of sort buttons, highlights the current choice and reports a new choice through a
 * callback. Open stores the index and callback, redraws the buttons and turns on the touch guard.
 * OnClick sets mode to Enter and ClosePopup sets it to Close; OnDestroy calls the callback only
 * for Enter.
 */
using UnityEngine;

public class PopupFriendListSort : PopupBase
{
	private static readonly Color32 ON_COLOR = new Color32(255, 255, 255, 255);
	private static readonly Color32 OFF_COLOR = new Color32(80, 80, 80, 255);
	
	private enum PopupResult
	{
		Close = 0,
		Enter
	}

	private PopupResult mode;
	
	[SerializeField]
	private UnityEngine.UI.Button[] m_Buttons;

	[SerializeField]
	private UnityEngine.UI.Text[] m_Labels;

	private System.Action<int> callback;

	/// <summary>
	/// One-based: value n highlights m_Buttons[n - 1], and 0 highlights none.
	/// </summary>
	private int	m_ctrIdx;

	[SerializeField]
	private UnityUIAtlas m_UIAtlas;
	
	private const string POPUP_BTN_ON = "com_btn_m_off_yellow";
	private const string POPUP_BTN_OFF = "com_btn_m_off_white";

	public void Open(string text, int ctrIdx, System.Action<int> callback)
	{
		m_ctrIdx = ctrIdx;
		this.callback = callback;
		buttonUpdate();
		ScreenManager.TouchGuardEnabled = true;
		gameObject.SetActive(true);
		Open(text, ClosePopup);
	}
	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		mode = PopupResult.Close;
		Close ();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		// Closing through ClosePopup leaves mode at Close, so no index is reported.
		if (mode == PopupResult.Enter)
		{
			if (callback != null)
			{
				callback(m_ctrIdx);
			}
		}

	}

	public void OnClick(int ctrIdx)
	{
		m_ctrIdx = ctrIdx;
		buttonUpdate();

		SoundManager.PlaySE(2u, false);
		mode = PopupResult.Enter;
		Close();
	}

	private void buttonUpdate()
	{
		// m_Labels must be at least as long as m_Buttons, since both use index i.
		for (int i=0; i<m_Buttons.Length; i++) {

			// For example, ctrIdx 2 selects i = 1; that button is disabled so it can't be clicked
			// again.
			if ((m_ctrIdx - 1) == i){
				m_Buttons[i].enabled = false;
				m_Buttons[i].GetComponent<UnityEngine.UI.Image>().SetSprite(m_UIAtlas, POPUP_BTN_ON, false);
				m_Labels[i].color = ON_COLOR;
			} else {
				m_Buttons[i].enabled = true;
				m_Buttons[i].GetComponent<UnityEngine.UI.Image>().SetSprite(m_UIAtlas, POPUP_BTN_OFF, false);
				m_Labels[i].color = OFF_COLOR;
			}
		}

	}
}
