/*
 * Shows a paged description popup: Open stores a title and an array of page strings, and SetTexts
 * redraws the title, page counter, body and buttons for the current page index. A page equal to
 * the image marker shows a tutorial sprite that Awake starts loading into static fields shared by
 * all instances. Paging and closing go through OnClickShiftPage and OnClickOK, which both return
 * early while animating or under the touch guard.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Description popup.
/// </summary>
public class PopupDescription : PopupBase
{
	/// <summary>
	/// Filled with the one-based page and the page count, so index 1 of 3 pages appends "(2/3)" to
	/// the title.
	/// </summary>
	private static readonly string FORMAT_PAGENO = "({0}/{1})"; // ページ形式

	/// <summary>
	/// A page whose whole string equals this marker shows the sprite instead of text, and any such
	/// page also enlarges the window in Open.
	/// </summary>
	private static readonly string keyShowImage = "[Show_Image]";
	private static readonly Vector2 SIZEDELTA_IMAGE_FRAME = new Vector2(1056.0f, 624.0f);

	// ------------------------------
	// Serialize Fields
	// ------------------------------

#pragma warning disable 0649

	[SerializeField] [Header("タイトル")] UnityEngine.UI.Text m_TitleText;

	[SerializeField] [Header("表示画像")] Image m_Sprite;

	[SerializeField] [Header("表示テキスト")] Text m_Message;

	[SerializeField] [Header("戻るボタン")] Button m_BackButton;

	[SerializeField] [Header("OK・次へボタン")] Button m_OKButton;

	[SerializeField] [Header("OK・次へボタン")] Text m_OKButtonText;

#pragma warning restore 0649

	// ------------------------------
	// Private Fields
	// ------------------------------

	// ページインデックス(0~)
	private int m_page = 0;
	// タイトル
	private string m_titleText = string.Empty;
	// テキストの配列 
	private string[] m_Texts = null;
	// OK押下時のコールバック
	private System.Action okCallback = null;
	// 画像
	private static Sprite m_tutorial_img;
	// 画像取得に使われるID
	private static ulong m_imageHandlerId = 0;

	// ------------------------------
	// Private Methods
	// ------------------------------

	/// <summary>
	/// チュートリアル画像を事前に読み込む
	/// </summary>
	private void Awake()
	{
		// The sprite is static, so once loaded it is reused by later instances; the coroutine runs
		// on the ResourceManager instance rather than on this popup.
		if (m_tutorial_img == null)
		{
			SingletonMonoBehaviour<ResourceManager>.Instance.StartCoroutine(SpriteLoader.LoadTutorialSprite("tul_pop_1", (ulong id, AssetHandle res, Sprite sprite) =>
			{
				m_tutorial_img = sprite;
				m_imageHandlerId = id;
			}));
		}
	}

	/// <summary>
	/// ポップアップ破棄時に画像を解放する
	/// </summary>
	private void OnOKButtonCallback(PopupBase _) {
		// 画像破棄
		m_tutorial_img = null;
		// Releases by the handle id saved when loading finished; since the sprite is nulled, the
		// next Awake loads it again.
		SpriteLoader.ReleaseResource2(m_imageHandlerId);
	}

	/// <summary>
	/// 無効(詳細)ポップアップを引数のパラメータで開く
	/// </summary>
	/// <param name="titleText">Title text.</param>
	/// <param name="okCallback">Ok callback.</param>
	/// <param name="texts">Texts.</param>
	public void Open(string titleText, Action okCallback, params string[] texts)
	{
		// Runs the caller's callback when the popup raises Closed, whichever path closed it.
		Closed += (_) => {
			if (okCallback != null)
			{
				okCallback();
			}
		};

		this.m_titleText = titleText;
		this.m_Texts = texts;
		// Reset before SetTexts, which indexes m_Texts by m_page.
		this.m_page = 0;
		SetTexts();

		if (!ArrayUtility.IsNullOrEmpty(m_Texts) && m_Texts.Contains(keyShowImage))
		{
			WindowSize = SIZEDELTA_IMAGE_FRAME;
		}

		// The action steps back one page while the back button is visible, or confirms a
		// single-page popup; on the first page of a multi-page popup it does nothing.
		base.Open(String.Empty, () => {
			if (m_BackButton.IsActive()) {
				OnClickShiftPage(-1);
			} else if (m_Texts.Length <= 1) {
				OnClickOK();
			}
		});
	}

	/// <summary>
	/// 次のテキントへとシフトする
	/// </summary>
	/// <param name="shiftPageNum"></param>
	public void OnClickShiftPage(int shiftPageNum)
	{
		if (IsAnimating || ScreenManager.TouchGuardEnabled) return;

		// A forward shift of 1 plays sound 1; any other shift plays sound 3.
		uint seId = (shiftPageNum == 1) ? 1u : 3u;
		SoundManager.PlaySE(seId, false);
		m_page += shiftPageNum;  // ページ数で移動

		SetTexts();
	}

	/// <summary>
	/// OK・次へボタンを押したとき
	/// </summary>
	public void OnClickOK() {
		if (IsAnimating || ScreenManager.TouchGuardEnabled) { return; }
		SoundManager.PlaySE(2u, false);

		// Cleared after invoking so it runs at most once.
		if (okCallback != null) {
			okCallback();
			okCallback = null;
		}
		Close();
	}

	// set text
	private void SetTexts() {
		m_TitleText.text = m_titleText;
		if (this.m_Texts.Length > 1) {
			m_TitleText.text += string.Format(FORMAT_PAGENO, this.m_page + 1, this.m_Texts.Length);
		}

		if (this.m_Texts.Length > 0 && keyShowImage == this.m_Texts[m_page]) {
			if (m_tutorial_img != null) {
				m_Sprite.sprite = m_tutorial_img;
			}
			m_Sprite.enabled = true;
			m_Message.enabled = false;
			m_Message.text = string.Empty;
			Destroyed += OnOKButtonCallback;
		} else {
			m_Sprite.enabled = false;
			m_Message.enabled = true;
			m_Message.text = m_Texts.Length > this.m_page ? this.m_Texts[this.m_page] : string.Empty;
		}

		// Back is shown only from page index 1 onward of a multi-page set.
		m_BackButton.gameObject.SetActive(0 < this.m_page && this.m_Texts.Length > 1);

		// Removes the previous page's listener so only one handler stays attached: with 3 pages,
		// indexes 0 and 1 get Next, and index 2 gets Decision.
		m_OKButton.onClick.RemoveAllListeners();
		// ただのテキスト説明
		if (this.m_Texts.Length <= 1) {
			m_OKButton.onClick.AddListener(() => { this.OnClickOK(); });
			m_OKButtonText.text = TextCatalog.GetText("common_conf", string.Empty);
		}
		// 最後のページ
		else if (this.m_page + 1 >= this.m_Texts.Length) {
			m_OKButton.onClick.AddListener(() => { this.OnClickOK(); });
			m_OKButtonText.text = TextCatalog.GetText("common_decision", string.Empty);
		}
		else { // 次へ
			m_OKButton.onClick.AddListener(() => { this.OnClickShiftPage(1); });
			m_OKButtonText.text = TextCatalog.GetText("common_next", string.Empty);
		}
	}
}
