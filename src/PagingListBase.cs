/*
 * Fills a fixed pool of item views laid out over several grids and pages through data by
 * refreshing one grid per page turn. StartPagingWithSetPage computes the page count, rebuilds the
 * pool and fills grid 0; ShitPage moves the page index, fills the other grid, then has PagingGrid
 * slide to it. Subclasses fill each view in OnItemInit, and InitItems waits until every onComplete
 * they were given has been called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

//===========================================================
// リストページングのベースクラス
//===========================================================
public class PagingListBase<ItemType> : MonoBehaviour where ItemType : MonoBehaviour {

	[SerializeField]
	[Header("--項目プレハブ")]
	ItemType	m_Prefab;

	[SerializeField]
	[Header("--グリッド")]
    RectTransform[]		m_Grids;

	[SerializeField]
	[Header("--1ページの項目数")]
	int		m_PageItemNum;

	[SerializeField]
	[Header("--現在のページ数")]
	Text		m_PageNow;

	[SerializeField]
	[Header("--最大ページ数")]
	Text		m_PageMax;

	[SerializeField]
	[Header("--ページ操作用")]
	PagingGrid		m_PagingGrid;

	[SerializeField]
	[Header("--左矢印")]
	GameObject		m_LeftArrow;

	[SerializeField]
	[Header("--右矢印")]
	GameObject		m_RightArrow;

	List<ItemType>		m_AllPageItems = new List<ItemType>();
	/// <summary>
	/// Hands out the live pool list, so callers see later rebuilds and changes.
	/// </summary>
	protected List<ItemType> ReturnListPageItems() { return m_AllPageItems; }

	int		m_MaxPage;
	int		m_ItemNum;
	int		m_NowPage;

	//===========================================================
	// リスト初期化（ページング方式）
	//===========================================================
	protected YieldInstruction StartPagingWithSetPage(int totalItemNum) {
		// ページングに必要なパラメータ
		m_NowPage = 0;   // 現在のページ
		m_ItemNum = totalItemNum;   // 総項目数
		// Integer division rounds up here: 25 items at 10 per page gives 24 / 10 + 1 = 3; 0 items
		// gives -1 / 10 + 1 = 1.
		m_MaxPage = (totalItemNum - 1 + 0) / m_PageItemNum + 1;   // 最大ページ数を算出
		if (m_MaxPage < 1)
			{m_MaxPage = 1;}   // アイテム数が0でも最低ページ

		m_PagingGrid.SetPage(0);

		SetPagingItem();

		return StartCoroutine(InitItems(0));
	}

	//===========================================================
	// ページ送り
	//===========================================================
	public virtual void ShitPage(int arg) {
		// arg を {-1, 1} に射影しておく
		int m_PageShift = (int)Mathf.Sign(arg);

		// 項目が足りない
		if (m_NowPage + m_PageShift >= m_MaxPage) return;
		if (m_NowPage + m_PageShift < 0) return;

		// SE再生
		SoundManager.PlaySE(4, false);

		m_NowPage = (int)Mathf.Repeat((float)(m_NowPage + m_PageShift), (float)m_MaxPage);

		// ページ切り替え中はタッチを防ぐ
		ScreenManager.TouchGuardEnabled = true;

		// Picks the other of grids 0 and 1 to fill, and only starts the slide after every item
		// there has finished initializing.
		StartCoroutine(InitItems((m_PagingGrid.CurrentPage + 1) % 2, () => ShiftGridPage(m_PageShift)));
	}

	//===========================================================
	// グリッドのページを動かす
	//===========================================================
	protected virtual void ShiftGridPage(int arg) {
		// Input stays blocked from ShitPage until PagingGrid reports the slide finished.
		m_PagingGrid.ShiftPage(arg, () => { ScreenManager.TouchGuardEnabled = false; });
	}

	void SetPagingItem() {
		// --すでに生成したアイテムがあったら削除
		if (m_AllPageItems.Count > 0) {
			for (int i = 0; i < m_AllPageItems.Count; i++) {
				Destroy(m_AllPageItems[i].gameObject);
			}
			m_AllPageItems.Clear();
		}

		// --指定したアイテム数の分だけ、生成
		for (int i = 0; i < m_PageItemNum * m_Grids.Length; i++) {
			// --項目を生成して配置
			ItemType newItem = Instantiate(m_Prefab);
			// The pool holds one page of views per grid; with 10 per page, item 13 goes to grid 1.
			int noPageAmount = i / m_PageItemNum;
			newItem.transform.SetParent(m_Grids[noPageAmount], false);
			newItem.transform.localScale = Vector3.one;
			newItem.gameObject.SetActive(false);
			m_AllPageItems.Add(newItem);
		}
	}

	protected ItemType GetItemAt(int VIndex) {
		return m_AllPageItems[VIndex];
	}

	protected int GetItemCountA() {
		return m_AllPageItems.Count;
	}

	// アイテムの初期化
	protected virtual IEnumerator OnItemInit(int index, ItemType item, System.Action onComplete) {
		yield break;
	}

	IEnumerator InitItems(int PageID, System.Action onComplete = null) {
		
		// --ページング開始インデックスを取得
		int nowPageStartID = m_NowPage * m_PageItemNum;      // 現在のページでのページング開始インデックス
		// Data indices follow m_NowPage while views follow PageID: page 2 shown on grid 1 at 10
		// per page maps data 20–29 onto views 10–19.
		int pageStartID    = PageID    * m_PageItemNum;      // 次のページでのページング開始インデックス

		// --各アイテムを更新
		int loopNum = m_PageItemNum;
		for (int i = 0; i < m_PageItemNum; i++) {
			// Indices past the total item count are still passed on the last page, so OnItemInit
			// must handle them.
			StartCoroutine(OnItemInit(nowPageStartID + i, m_AllPageItems[pageStartID + i], () => { loopNum--; }));
		}

		if (m_ItemNum > 0) {
			m_PageNow.text = (m_NowPage + 1).ToString();
			m_PageMax.text = m_MaxPage.ToString();
		} else {
			m_PageNow.text = 0.ToString();
			m_PageMax.text = 0.ToString();
		}
		yield return new WaitWhile(() => loopNum > 0);

		// The arrows are updated only once all items have completed.
		m_LeftArrow.SetActive(m_ItemNum > 0 && m_NowPage > 0);
		m_RightArrow.SetActive(m_ItemNum > 0 && m_NowPage < m_MaxPage - 1);

		if (onComplete != null) onComplete();
	}

}
