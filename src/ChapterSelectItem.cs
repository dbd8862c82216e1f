/*
 * A list entry for one story chapter. Init binds it to a page and chapter index, fills the number
 * and title from text formats and master data, sets the banner, and shows a blinking new icon when
 * no story in the chapter is read. Its height is driven through LayoutElement.minHeight, either
 * set at once by Resize or tweened by ResizeAnime; Init must run first because it caches that
 * LayoutElement and the starting height.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class ChapterSelectItem : MonoBehaviour
{
	public bool isShowingStory { get; private set; }

	const float ANIM_TIME = 0.2f;

	[Header("--章番号")]
	[SerializeField]
	Text m_ChapterNum;
	[Header("--章タイトル")]
	[SerializeField]
	Text m_ChapterText;
	[SerializeField]
	[Header("--ボタン管理コンポーネント")]
	MenuButtonContents m_MenuContent;
	public MenuButtonContents content { get { return m_MenuContent; } }

	[Header("--背景画像")]
	[SerializeField]
	Image m_BaseImage;
	[Header("--NEWアイコン")]
	[SerializeField]
	Image m_NewIcon;

	public RectTransform rectTransform { get; private set; }
	LayoutElement m_LayoutElement;
	public float baseHeight { get; private set; }

	Coroutine m_AnimCoroutine;

	public int chapterIndex { get; private set; }
	public int pageIndex { get; private set; }

	/// <summary>
	/// Looked up from session data on every access, so it reflects current read state.
	/// </summary>
	public StoryMenuInfo mainStory { get { return GameDataHub.UserSession.DataRefs[pageIndex]; } }
	public StoryMenuInfo.ChapterInfo chapterData { get { return mainStory.Chapters[chapterIndex]; } }

	void Update()
	{
		// PingPong over 0.5 doubled gives an alpha cycling 0→1→0 each second; at t=0.25 the alpha
		// is 0.5.
		ArrayUtility.SetAlpha(m_NewIcon, Mathf.PingPong(Time.time, 0.5f) * 2f);
	}

	public void Init(int _pageIndex, int _chapterIndex, Sprite bannerSprite)
	{
		pageIndex = _pageIndex;
		chapterIndex = _chapterIndex;
		if (rectTransform == null)
			rectTransform = GetComponent<RectTransform>();
		// baseHeight is taken only on the first Init, so a reused item keeps its first minHeight
		// even after a resize.
		if (m_LayoutElement == null)
		{
			m_LayoutElement = GetComponent<LayoutElement>();
			baseHeight = m_LayoutElement.minHeight;
		}
		Resize(baseHeight);
		content.buttonNum = _chapterIndex;
		var questRow = MasterDataTable<StoryChapterMaster>.GetRecord(chapterData.Stories[0].PrimaryId.ToString());
		m_ChapterText.text = string.Format(TextCatalog.GetText(TextCategory.Menu, "mainstory_chapter_name_format", string.Empty), questRow.ChapterTitle);
		m_ChapterNum.text = string.Format(TextCatalog.GetText(TextCategory.Menu, "mainstory_chapter_num_format", string.Empty), _chapterIndex);
		m_BaseImage.sprite = bannerSprite;
		m_NewIcon.enabled = chapterData.Stories.All(s => !s.IsRead);
	}

	public YieldInstruction ResizeAnime(float height, TweenHelper.EaseType easing)
	{
		// Stopping the running tween keeps two tweens from fighting, and starting from the current
		// height lets an interrupted animation continue without a jump.
		if (m_AnimCoroutine != null) StopCoroutine(m_AnimCoroutine);
		var startHeight = m_LayoutElement.minHeight;
		m_AnimCoroutine = StartCoroutine(TweenHelper.Easing(ANIM_TIME, easing, (time) => m_LayoutElement.minHeight = Mathf.Lerp(startHeight, height, time), null));
		return m_AnimCoroutine;
	}

	public void Resize(float height)
	{
		m_LayoutElement.minHeight = height;
	}
}
