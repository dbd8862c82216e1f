/*
 * Fills a popup with a dialog's title and body and labels its button with the union name from
 * master data. Scroll sound effects stay off from Open until OpenEnd, and again once closing
 * starts. A button click runs the caller's callback through the Closed event, while OnEnter only
 * closes the popup.
 */
using System;
using UnityEngine;

public class PopupCorrelationRead : PopupBase
{
	[SerializeField]
	[Header("--メッセージ")]
	private UnityEngine.UI.Text m_Message;

	[SerializeField]
	[Header("--ボタンテキスト")]
	private UnityEngine.UI.Text m_ButtonText;

	[SerializeField]
	[Header("--アトラス")]
	private UnityUIAtlas m_Atlas;

	[SerializeField]
	[Header("--スクロールSE")]
	private UtilScrollRectSe m_ScrollRectSe;

	private static readonly string ButtonTextFormatKey = "correlation_popup_button_format";

	private Action m_OnClosed;

	public void Open(CorrelationDialog dialog, Action onClosed = null)
	{
		this.m_ScrollRectSe.IsListening = false;
		base.Init();
		this.m_OnClosed = onClosed;
		UnionData unionData = MasterDataTable<UnionData>.GetRecord(dialog.UnionId.ToString());
		// With no matching union record, the button keeps its earlier text.
		if (unionData != null)
		{
			this.m_ButtonText.text = string.Format(TextCatalog.GetText(PopupCorrelationRead.ButtonTextFormatKey, string.Empty), unionData.Name);
		}
		this.m_Message.text = dialog.Body;
		base.Open(dialog.Title, new Action(this.OnEnter));
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.IsListening = true;
	}

	protected override void OnButtonClicked(int index)
	{
		this.m_ScrollRectSe.IsListening = false;
		SoundManager.PlaySE(2u, false);
		// The handler reads m_OnClosed when the popup closes, so it runs the callback stored by
		// the latest Open.
		this.Closed += delegate(PopupBase popup)
		{
			if (this.m_OnClosed != null)
			{
				this.m_OnClosed();
			}
		};
		base.Close();
	}

	public void OnEnter()
	{
		this.m_ScrollRectSe.IsListening = false;
		SoundManager.PlaySE(6u, false);
		base.Close();
	}
}
