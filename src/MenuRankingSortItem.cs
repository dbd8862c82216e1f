/*
 * Sets up one entry of the ranking page selector. Index 0 shows the player's own rank label. Any
 * other index shows a Start–End range from a ResponseRecord. Selection picks the text colour and
 * background sprite, and the index is stored on the button.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 表示ページの情報表示する
/// </summary>
public class MenuRankingSortItem : MonoBehaviour
{
	[SerializeField] private Text m_Title = default;
	[SerializeField] private Image m_BG = default;
	[SerializeField] private MenuButtonContents m_Button = default;
	[SerializeField] private Sprite[] m_ButtonImages = default;

	private const string m_TitleTemple = "coop_ranking_title";
	private const string TXT_KEY_WAVY = "common_symbol_wavy_full";
	private const string TXT_KEY_MYRANK = "coop_ranking_myrank";

	public void Init(int num, ResponseRecord data, bool isSelect)
	{
		// テキストを代入する
		string format = TextCatalog.GetText(m_TitleTemple, string.Empty);
		// With End 0 or less the upper bound is dropped, leaving only the start title and the wavy
		// symbol. For num 0, data is never read.
		m_Title.text = num == 0
			? TextCatalog.GetText(TXT_KEY_MYRANK, string.Empty)
			: string.Format(format, GameHelper.FormatWithThousands(data.Start)) + TextCatalog.GetText(TXT_KEY_WAVY, string.Empty) + (data.End > 0 ? string.Format(format, GameHelper.FormatWithThousands(data.End)) : string.Empty);

		// 色を代入する
		Color color = Color.white;
		ColorUtility.TryParseHtmlString(isSelect ? "#ffffffff" : "#3c3c3cff", out color);
		m_Title.color = color;

		// ボタン画像を代入する
		m_BG.sprite = m_ButtonImages[isSelect ? 0 : 1];
		// The entry's index is stored on the button as buttonNum.
		m_Button.buttonNum = num;
		// ゲームオブジェクトを有効にする
		gameObject.SetActive(true);
	}
}
