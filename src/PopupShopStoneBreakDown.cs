/*
 * Shows three counts in a popup and, when the popup object is destroyed after a plain close, runs
 * the cancel callback passed to Open.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupShopStoneBreakDown : PopupBase
{
	private enum PopupCloseReason
	{
		Close = 0,
		Enter = 1
	}

	private PopupCloseReason m_CloseReason;

	[SerializeField]
	private Text m_TotalCountLbl;

	[SerializeField]
	private Text m_PayCountLbl;

	[SerializeField]
	private Text m_NotPayCountLbl;

	private Action m_OnCancel;

	public void ClosePopup()
	{
		SoundManager.PlaySE(6u);
		m_CloseReason = PopupCloseReason.Close;
		Close();
	}

	public void Open(string title, int totalCount, int payCount, int notPayCount, Action onCancel = null)
	{
		// "#,0" adds group separators and no decimals, so 12345 shows as "12,345" in an English
		// culture.
		m_TotalCountLbl.text = totalCount.ToString("#,0");
		m_PayCountLbl.text = payCount.ToString("#,0");
		m_NotPayCountLbl.text = notPayCount.ToString("#,0");
		// A null argument keeps any callback stored by an earlier Open.
		if (onCancel != null)
		{
			m_OnCancel = onCancel;
		}
		base.gameObject.SetActive(true);
		Open(title, ClosePopup);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// m_CloseReason starts at Close, its zero value.
		if (m_CloseReason == PopupCloseReason.Close && m_OnCancel != null)
		{
			m_OnCancel();
		}
	}
}
