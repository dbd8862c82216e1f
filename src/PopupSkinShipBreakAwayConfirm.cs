/*
 * Confirmation popup that shows a message and runs a caller's action only if the player chose yes.
 * OnClickYes and ClosePopup each play a sound, record the result and close; OnDestroy runs the
 * action afterwards only for an Enter result.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupSkinShipBreakAwayConfirm : PopupBase
{
    private enum PopupResult
    {
        Close,
        Enter
    }

	private PopupSkinShipBreakAwayConfirm.PopupResult m_Result;

	[SerializeField]
	private Text m_Message;

	[SerializeField]
	private Action m_OnClickCallback;

	public void OnClickYes()
	{
		SoundManager.PlaySE(2u, false);
		m_Result = PopupSkinShipBreakAwayConfirm.PopupResult.Enter;
		base.Close();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this.m_OnClickCallback != null && m_Result == PopupSkinShipBreakAwayConfirm.PopupResult.Enter)
		{
			// The touch guard is switched on before the callback runs.
			ScreenManager.TouchGuardEnabled = true;
			this.m_OnClickCallback();
		}
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(3u, false);
		m_Result = PopupSkinShipBreakAwayConfirm.PopupResult.Close;
		base.Close();
	}

	public void Open(string title, string message, Action callback)
	{
		// A null callback keeps any callback stored by an earlier Open.
		if (callback != null)
		{
			this.m_OnClickCallback = callback;
		}
		this.m_Message.text = message;
		base.gameObject.SetActive(true);
		Open(title, ClosePopup);
	}
}
