/*
 * Shows a chapter's stories as a fading panel. Init ties the child StorySelectItem entries to the
 * chosen chapter and shows one entry per story. Open and Close fade the CanvasGroup alpha over
 * FADE_TIME through a TweenHelper coroutine, while Show and Hide set it at once. Input is turned
 * on only after a fade-in ends and turned off before a fade-out starts.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ストーリー全般を行う場合のストーリー選択章列
/// </summary>
public class StorySelectGroup : MonoBehaviour
{
	[SerializeField, Header("--alpha調整用")]
	private CanvasGroup m_CanvasGroup;

	[SerializeField, Header("--アトラス")]
	private UnityUIAtlas m_Atlas;


	//コルーチン記録
	private Coroutine	m_AnimCoroutine;

	private	StorySelectItem[]	m_Items;

	//----- params -----
	//フェードにかける時間
	private const float FADE_TIME = 0.1f;

	private RectTransform m_RectTransform;




	//==============================
	// プロパティ
	//==============================
	public	StorySelectItem[]	Items				{ get{ return m_Items; } }
	public	RectTransform		rectTransform		{ 
		get { return m_RectTransform ?? 
			(m_RectTransform = GetComponent<RectTransform>()); }
	}
	public	ChapterSelectItem	chapterItem		{ get; private set; }


	//==============================
	// プライベートメソッド
	//==============================
	//アルファフェード
	private IEnumerator AlphaCoroutine(float to, Action onEnd)
	{
		// Stopping the running tween keeps two fades from writing alpha at the same time.
		if (m_AnimCoroutine != null)
		{
			StopCoroutine(m_AnimCoroutine);
		}

		// Fading from the current alpha lets a reversed fade carry on from where it was, e.g.
		// Close at 0.6 goes from 0.6 to 0 over 0.1 seconds.
		float from = m_CanvasGroup.alpha;
		m_AnimCoroutine = StartCoroutine(TweenHelper.LerpCoroutine(FADE_TIME,
			t => m_CanvasGroup.alpha = Mathf.Lerp(from, to, t), null));
		yield return m_AnimCoroutine;

		if (onEnd != null)
		{
			onEnd();
		}
	}

	//初期化
	private void Init(ChapterSelectItem _chapterItem, Action<StorySelectItem> onSelect)
	{
		chapterItem = _chapterItem;

		// Children are gathered once and cached, so items added later are not picked up.
		if (m_Items == null)
		{
			m_Items = GetComponentsInChildren<StorySelectItem>();
		}

		for (int i = 0; i < m_Items.Length; i++)
		{
			// With 5 items and 3 stories, indices 0–2 are set up and 3–4 are hidden.
			bool bIsActive = i < chapterItem.chapterData.Stories.Count;
			m_Items[i].gameObject.SetActive(bIsActive);

			if (bIsActive)
			{
				m_Items[i].Init(chapterItem, i, onSelect);
			}
		}
	}



	//==============================
	// パブリックメソッド
	//==============================
	//開く
	public YieldInstruction Open(ChapterSelectItem _chapterItem, Action<StorySelectItem> onSelect)
	{
		Init(_chapterItem, onSelect);

		// Raycasts turn on only once the fade-in completes, so clicks during the fade are ignored.
		return StartCoroutine(AlphaCoroutine(1f, delegate()
		{
			m_CanvasGroup.blocksRaycasts = true;
		}));
	}

	//閉じる
	public YieldInstruction Close()
	{
		m_CanvasGroup.blocksRaycasts = false;
		return StartCoroutine(AlphaCoroutine(0f, null));
	}



	//==============================
	// パブリックメソッド
	//==============================
	public void Show(ChapterSelectItem _chapterItem, Action<StorySelectItem> onSelect)
	{
		Init(_chapterItem, onSelect);
		m_CanvasGroup.blocksRaycasts = true;
		m_CanvasGroup.alpha = 1f;
	}

	public void Hide()
	{
		m_CanvasGroup.blocksRaycasts = false;
		m_CanvasGroup.alpha = 0f;
	}

	public void UpdateItemsState()
	{
		// m_Items is null until Init has run through Open or Show.
		for (int i = 0; i < m_Items.Length; i++)
		{
			m_Items[i].UpdateState();
		}
	}
}
