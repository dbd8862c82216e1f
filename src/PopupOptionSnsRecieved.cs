/*
 * Shows a popup whose title, message and button label are looked up from text catalog keys on
 * opening; clicking a button, or the close callback passed to the base Open, plays a sound effect
 * and closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupOptionSnsRecieved : PopupBase
{
	[Header("--メッセージ")]
	[SerializeField]
	private Text m_TextMessage;

	[Header("--ボタンテキスト")]
	[SerializeField]
	private Text m_TextButton;

	private const string m_TitleTag = "option_sns_popuptitle";

	private const string m_MessageTag = "option_sns_getting";

	private const string m_TextButtonTag = "common_ok";

	protected override void OnButtonClicked(int id)
	{
		SoundManager.PlaySE(2u, false);
		Close();
	}

	private void OnClose()
	{
		// Routes closing through the click handler so both paths play the same sound.
		OnButtonClicked(0);
	}

	public void Open()
	{
		Open(TextCatalog.GetText(m_TitleTag, string.Empty), OnClose);
		m_TextMessage.text = TextCatalog.GetText(m_MessageTag, string.Empty);
		m_TextButton.text = TextCatalog.GetText(m_TextButtonTag, string.Empty);
	}
}
