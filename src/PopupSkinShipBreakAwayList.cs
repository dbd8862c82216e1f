/*
 * Popup that shows a card name and reports its closing to the caller when it is destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupSkinShipBreakAwayList : PopupBase
{
	[SerializeField]
	private Text m_CardNameLbl;

	private Action m_OnClosed;

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// This runs on destroy however the popup was closed, with no yes/no result.
		if (this.m_OnClosed != null)
		{
			m_OnClosed();
		}
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		base.Close();
	}

	public void Open(string title, string cardName, Action onClosed)
	{
		this.m_CardNameLbl.text = cardName;
		m_OnClosed = onClosed;
		ScreenManager.LoadingSubCount();
		Open(title, ClosePopup);
	}
}
