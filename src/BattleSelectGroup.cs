/*
 * Builds a scrollable list of stage items from a quest list and lets one stage at a time expand to
 * show a single shared quest panel under it. Picking a stage runs a coroutine that hides the panel
 * and shrinks any open item, grows the chosen item by the panel's height, moves the panel into it
 * and shows that stage's quests. Picking the open stage again closes it. While m_AnimCoroutine is
 * non-null, stage picks are ignored. Init must run before any stage is picked, and quest or detail
 * clicks pass the open stage index with the clicked index to the callbacks given to Init.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class BattleSelectGroup : MonoBehaviour {

	// =================================================
	//	ステージ管理関係
	// =================================================
	#region ステージ管理関係
	[Header("----ステージ関係")]
	[Header("--ステージボタン管理用")]
	[SerializeField]
	private MenuButtonGroup m_StageButtonGroup;

	[SerializeField]
	[Header("--スクロール機能")]
	private UnityEngine.UI.ScrollRect m_ScrollRect;

	[SerializeField]
	[Header("--ステージ項目")]
	private StageSelectItem m_StageSelectPref;

	#endregion ステージ管理関係


	#region クエスト管理関係
	[Header("----クエスト関係")]
	[Header("--クエスト管理用")]
	[SerializeField]
	private MenuButtonGroup m_QuestButtonGroup;

	[SerializeField]
	[Header("クエスト選択グループ")]
	private QuestSelectGroup m_QuestGroup;

	[Header("アトラス")]
	[SerializeField]
	private UnityUIAtlas m_Atlas;

	private Action<int, int> m_OnSelectQuest;
	
	private MenuStageBattleSelect m_StageBattleSelect;
	
	/// <summary>
	/// Init and CloseQuest set this to NULL_CHAPTER_INDEX (-1), meaning no stage is open.
	/// </summary>
	public int openingIndex { get; private set; }

	private List<StageSelectItem> m_Items;

	private StageSelectItem m_OpeningItem;

	private Coroutine m_AnimCoroutine;


	void Start(){
		CommonUI.Show(CommonUI.MenuKind.Battle);
		CommonUI.HideFooter();
		CommonUI.ShowHome();
		CommonUI.ShowBP();
		CommonUI.ShowStone();

		m_StageButtonGroup.onClickEvent += OnClickStage;
		m_QuestButtonGroup.onClickEvent += OnClickQuest;
	}

	public void Init(Action<int, int> onSelectquest, List<ResourceScreen> questList,Action<int,int> onSelectAreaDetail)
	{
		m_OnSelectQuest = onSelectquest;
		m_OnSelectAreaDetail = onSelectAreaDetail;

		m_Items = new List<StageSelectItem>();

		for(int i = 0; i < questList.Count; i++)
		{
			StageSelectItem item = Instantiate<StageSelectItem>(m_StageSelectPref);

			item.transform.SetParent(m_ScrollRect.content.transform);
			item.transform.localPosition = new Vector3(0f, 0f, 0f);
			item.transform.localScale = new Vector3(1, 1, 1);

			item.Init(i ,questList[i]);

			m_Items.Add(item);
		}

		m_StageButtonGroup.ResetChildReference();

		openingIndex = NULL_CHAPTER_INDEX;
	}

	private const int NULL_CHAPTER_INDEX = -1;
	/// <summary>
	/// すぐに、BattleSelectGroupを開いた状態にする
	/// </summary>
	/// <param name="_openNum">最初から開いた状態にしておくステージ番号</param>
	public IEnumerator InitOpenStage(int _openNum) {
		//開いた状態から開始
		//ステージで開いた時の処理
		SelectStage(_openNum, false);
		//End : ステージで開いた時の処理

		yield return new WaitForSeconds(0.2f);
		// For 5 items the range becomes 3, so opening stage 1 gives (3-1)/3 ≈ 0.67 and stage 4
		// gives -1/3, which is clamped to 0, the bottom of the list.
		float scrollRange = m_Items.Count - 1;
		if (scrollRange > 0f) {
			scrollRange = scrollRange - 1f;
		}
		float setNormalize = Mathf.Max( (scrollRange - _openNum) / scrollRange, 0f);
		m_ScrollRect.verticalNormalizedPosition = setNormalize;
	}

	private void OnClickStage(int index)
	{
		SelectStage(index);
	}

	private void SelectStage(int index, bool playSe = true)
	{
		// While an open or close animation runs, stage picks are dropped, whereas CloseQuest stops
		// the running animation instead.
		if(m_AnimCoroutine != null)
		{
			return;
		}

		// Picking the open stage closes it and plays sound 3 even when playSe is false.
		if(openingIndex == index)
		{
			CloseQuest();
			SoundManager.PlaySE(3);
			return;
		}

		if (playSe) {
			SoundManager.PlaySE(1);
		}

		// This is set before the animation starts, so quest clicks during the animation already
		// report the new stage.
		openingIndex = index;

		m_AnimCoroutine = StartCoroutine(ShowStoryCoroutine(m_Items[index]));
	}

	private IEnumerator ShowStoryCoroutine(StageSelectItem item)
	{
		RectTransform questTransform = m_QuestGroup.rectTransform;

		if(m_OpeningItem != null)
		{
			yield return m_QuestGroup.Hide();
			// The old item's shrink is not awaited, so it runs alongside the new item's growth.
			m_OpeningItem.ResizeAnime(item.baseHeight, TweenHelper.EaseType.OutQuad, false);
		}

		m_OpeningItem = item;
		yield return item.ResizeAnime(item.baseHeight + questTransform.sizeDelta.y, TweenHelper.EaseType.OutQuad, true);

		questTransform.SetParent(item.rectTransform, false);
		questTransform.anchoredPosition = new Vector2(0, 16);
		questTransform.sizeDelta = new Vector2(0, questTransform.sizeDelta.y);
		
		m_QuestGroup.Show(item.m_dataQest, OnClickDetile);
		m_AnimCoroutine = null;
	}

	/// <summary>
	/// Returns null when no stage is open; otherwise returns the close coroutine, which a caller
	/// can yield on.
	/// </summary>
	public YieldInstruction CloseQuest()
	{
		if(openingIndex == NULL_CHAPTER_INDEX)
		{
			return null;
		}

		if(m_AnimCoroutine != null)
		{
			// This cuts an opening animation short so that the close starts at once.
			StopCoroutine(m_AnimCoroutine);
		}


		m_AnimCoroutine = StartCoroutine(CloseQuestCoroutine(m_Items[openingIndex]));

		openingIndex = NULL_CHAPTER_INDEX;
		
		return m_AnimCoroutine;
	}

	private IEnumerator CloseQuestCoroutine(StageSelectItem item)
	{
		yield return m_QuestGroup.Hide();
		yield return m_OpeningItem.ResizeAnime(item.baseHeight, TweenHelper.EaseType.OutQuad, false);

		m_AnimCoroutine = null;
	}
	#endregion クエスト管理関係
	//=================================================

	private void OnClickQuest(int index)
	{
		SoundManager.PlaySE(2);

		if(m_OnSelectQuest != null)
		{
			m_OnSelectQuest(openingIndex, index);
		}
	}

	private Action<int, int> m_OnSelectAreaDetail;
	private void OnClickDetile(int index)
	{
		SoundManager.PlaySE(2);
		if(m_OnSelectAreaDetail != null)
		{
			m_OnSelectAreaDetail.Invoke(openingIndex,index);
		}
	}


}
