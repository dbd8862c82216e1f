/*
 * Sets the text slots from TextCatalog entries looked up by fixed keys, then shows the stamp image
 * only when isReceived is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionSnsContents:MonoBehaviour
{
	[SerializeField, Header("--外部テキスト")]
	private Text[] m_Texts;

	[SerializeField, Header("--受取済スタンプ")]
	private Image m_ImgStamp;

	private static readonly string[]　Name = {
		"option_sns_message1",	//オプション：SNSメッセージ1
		"option_sns_message2"	//オプション：SNSメッセージ2
	};
	
	//--------------------------------------------------------------
	/// <summary>
	/// コンテンツの初期化
	/// </summary>
	//--------------------------------------------------------------
	public void Init(bool isReceived)
	{
		// The loop runs over the key list rather than m_Texts, so m_Texts needs at least two
		// entries, and any extra text slots keep their current text.
		for (int a = Name.Length, b = 0; b < a; b ++)
		{
			m_Texts[b].text =  TextCatalog.GetText(Name[b], string.Empty);
		}
		
		m_ImgStamp.gameObject.SetActive(isReceived);
	}
}
