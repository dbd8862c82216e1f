/*
 * Fills a row of quest reward buttons and fades the group in, so clicks are accepted only once it
 * is fully visible; hiding blocks clicks at once, then fades out. Show and Hide share one fade
 * coroutine field, so each new fade stops the one already running.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 詳細ボタングループ
/// </summary>
public class QuestSelectGroup : MonoBehaviour
{
	[SerializeField, Header("--ボタン管理用")]
	private MenuButtonGroup m_ButtonGroup;

	[SerializeField, Header("--alpha調整用")]
	private CanvasGroup m_CanvasGroup;

	/// <summary>
	/// Indexed by the button group's contentsCount, so it needs at least that many entries.
	/// </summary>
	[SerializeField, Header("--alpha調整用")]
	private QuestSelectButton[] m_Button;

	//アトラス
	[SerializeField, Header("アトラス")]
	private UnityUIAtlas m_Atlas;

	/// <summary> フェードコルーチン </summary>
	private Coroutine m_AnimCoroutine;

	/// <summary> フェード時間 </summary>
	private const float FADE_TIME = 0.1f;

	private HorizontalLayoutGroup m_Layout;

	/// <summary>
	/// トランスフォーム
	/// </summary>
	public RectTransform rectTransform
	{
		get;
		private set;
	}

	/// <summary>
	/// ボタングループ
	/// </summary>
	public MenuButtonGroup buttonGroup { get { return m_ButtonGroup; } }

	/// <summary>
	/// 起床イベント
	/// </summary>
	void Awake()
	{
		// Starts hidden and unclickable, so the first Show fades in from zero.
		m_CanvasGroup.alpha = 0;
		m_CanvasGroup.blocksRaycasts = false;
		rectTransform = GetComponent<RectTransform>();
		m_Layout = GetComponent<HorizontalLayoutGroup>();
	}

	/// <summary>
	/// フェードをかける
	/// </summary>
	private IEnumerator AlphaCoroutine(float to,Action onEnd)
	{
		if(this.m_AnimCoroutine != null)
		{
			StopCoroutine(this.m_AnimCoroutine);
		}

		// Read after stopping the old fade, so an interrupted fade carries on from the current
		// alpha.
		float from = m_CanvasGroup.alpha;

		this.m_AnimCoroutine = StartCoroutine(TweenHelper.IAENOHHLJEI(FADE_TIME, (p) => { m_CanvasGroup.alpha = Mathf.Lerp(from, to, p); }, null));
		yield return this.m_AnimCoroutine;
		if (onEnd != null)
		{
			onEnd();
		}
	}

	/// <summary>
	/// 表示します
	/// </summary>
	public YieldInstruction Show(ResourceScreen quest, Action<int> onDetailButtonCallback)
	{
		var questListTable = MasterDataTable<Quest2>.GetRecord(quest.Id.ToString());
		var rows = questListTable.GetRewardsForQuest().Count;

		// Reset first, so calling Show again does not pile up the spacing changes.
		m_Layout.spacing = 0.0f;
		for (int i = 0; i < m_ButtonGroup.contentsCount; i++)
		{
			if (i < rows && i < quest.Items.Count)
			{
				m_Button[i].gameObject.SetActive(true);
				m_Button[i].Init(i, m_Atlas, quest.Items[i], onDetailButtonCallback);
			}
			else
			{
				m_Button[i].gameObject.SetActive(false);
				//ボタンの数毎の微調整
				m_Layout.spacing -= 100;
			}
		}
		// Clicks are allowed only in the end callback, after the fade-in finishes.
		return StartCoroutine(AlphaCoroutine(1, () => { m_CanvasGroup.blocksRaycasts = true; }));
	}

	/// <summary>
	/// 非表示にします
	/// </summary>
	public YieldInstruction Hide()
	{
		m_CanvasGroup.blocksRaycasts = false;
		return StartCoroutine(AlphaCoroutine(0, null));
	}
}
