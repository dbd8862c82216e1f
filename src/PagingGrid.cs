/*
 * Pages through a horizontal row of grid cells by sliding the content's anchoredPosition, and can
 * advance one page at a time on a timer in Update. Each page sits at x = -slot * CellStride. When
 * ShiftPage would pass either end, it moves one child to the other end and records that rotation
 * in m_CurrentPage, so the tween always runs to a neighbour. MovePage tweens while SetPage jumps,
 * and both reset the timer and raise OnPageChanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

[RequireComponent(typeof(GridLayoutGroup))]
public class PagingGrid:MonoBehaviour {
	[Header("--センタリングにかかる時間")]
	public float m_CenteringTime;
	[Header("--自動スクロールするか")]
	public bool m_AutoScroll;
	[Header("--自動スクロールペース")]
	public float m_AutoScrollPace;

	Coroutine m_Co;
	/// <summary>
	/// Count of sibling rotations, kept in 0..CellCount-1 by Mathf.Repeat; GetPagePosition
	/// subtracts it from a page index to find that page's slot.
	/// </summary>
	int m_CurrentPage;
	float m_AutoScrollCount;

	public event Action OnPageChanged;

	public int CurrentPage{get;private set;}
	public float CellStride{get;private set;}
	public GridLayoutGroup Layout{get;private set;}
	public RectTransform ContentRect{get;private set;}

	public int CellCount{
		get{
			int pageCount = 0;

			for(int i = 0;i < Layout.transform.childCount;i++)
				if(Layout.transform.GetChild(i).gameObject.activeInHierarchy)
					pageCount++;

			return pageCount;
		}
	}

	public bool IsMoving{
		get{
			return m_Co != null;
		}
	}

	public event Action<float>     OnProgress;




	#region 公開関数

	public void ShiftPage(int direction)
	{
		if(direction == 0)return;
		if(m_Co != null)return;

		StartCoroutine(ShiftPageRoutine(direction, null));
	}
	public void ShiftPage(int direction, Action onComplete)
	{
		if(direction == 0)return;
		if(m_Co != null)return;

		StartCoroutine(ShiftPageRoutine(direction, onComplete));
	}

	public YieldInstruction MovePage(int index)
	{
		// 指定されたインデックスを有効な範囲に限定
		index = Mathf.Clamp(index, 0, CellCount - 1);
		var co = TweenToPage(index);

		// CurrentPage changes at once, before the tween has finished.
		CurrentPage = index;
		m_AutoScrollCount = m_AutoScrollPace;


		if(OnPageChanged!=null)OnPageChanged();

		return co;
	}

	public void SetPage(int index)
	{
		// 指定されたインデックスを有効な範囲に限定
		index = Mathf.Clamp(index, 0, CellCount - 1);
		// 目標となる座標を取得
		var pt = GetPagePosition(index);

		ContentRect.anchoredPosition = pt;

		CurrentPage = index;
		m_AutoScrollCount = m_AutoScrollPace;


		if(OnPageChanged != null)OnPageChanged();

	}




	public int GetSiblingIndex()
	{
		return (int)Mathf.Repeat(CurrentPage-m_CurrentPage,CellCount);
	}

	public void ResetAutCount()
	{
		m_AutoScrollCount = m_AutoScrollPace;
	}

	#endregion




	void Awake()
	{
		Layout = GetComponent<GridLayoutGroup>();
		ContentRect = GetComponent<RectTransform>();

		CellStride = Layout.cellSize.x + Layout.spacing.x;

		SetPage(0);

		m_AutoScrollCount = m_AutoScrollPace;
	}

	void Update()
	{
		if(!m_AutoScroll)return;


		m_AutoScrollCount -= Time.deltaTime;

		if(m_AutoScrollCount <= 0)
		{
			// Adding the pace rather than assigning it keeps any overshoot, so the average
			// interval stays at the pace.
			m_AutoScrollCount += m_AutoScrollPace;

			ShiftPage(1);
		}
	}

	void Reset()
	{
		m_CenteringTime = 0.2f;
		m_AutoScroll = false;
		m_AutoScrollPace = 4;
	}


	Vector2 GetPagePosition(int index)
	{
		// Example with three pages and m_CurrentPage 1: index 0 gives order Repeat(-1, 3) = 2, so
		// x = -2 * CellStride.
		int order = (int)Mathf.Repeat(index - m_CurrentPage, CellCount);
		float x = -(order * CellStride);
		return new Vector2(x, ContentRect.anchoredPosition.y);
	}

	void RestoreSiblingOrder()
	{
		// Each pass moves the last child to the front and undoes one rotation; afterwards the
		// position snaps to the current page's unrotated slot.
		while(m_CurrentPage != 0)
		{
			int sign = (int)Mathf.Sign(m_CurrentPage);
			if(sign > 0)
				ContentRect.GetChild(CellCount-1).SetAsFirstSibling();
			else
				ContentRect.GetChild(0).SetSiblingIndex(CellCount-1);

			m_CurrentPage -= sign;
		}

		LayoutRebuilder.MarkLayoutForRebuild(ContentRect);
		ContentRect.anchoredPosition = GetPagePosition(CurrentPage);
	}


	#region コルーチン
	IEnumerator ShiftPageRoutine(int direction, Action onComplete = null)
	{
		int sign = (int)Mathf.Sign(direction);
		int pageCount = CellCount;
		// Example: three pages, CurrentPage 2, no rotation, ShiftPage(1): renderOrder is 3, so the
		// first child goes last, x moves from -2 to -1 stride, m_CurrentPage becomes 1 and the
		// tween targets page 0 at -2 strides; RestoreSiblingOrder then sets x to 0.
		int renderOrder = GetSiblingIndex()+sign;
		var pos = ContentRect.anchoredPosition;

		// PageCount以上、外れた場合は
		// appendChildで最後へ送る
		if(renderOrder < 0)
		{
			ContentRect.GetChild(pageCount-1).SetAsFirstSibling();
			// Moving the last child to the front pushes every cell one stride right, so x moves
			// left by the same amount to keep the same page on screen.
			pos.x -= CellStride;
		}
		else if(renderOrder >= pageCount)
		{
			ContentRect.GetChild(0).SetSiblingIndex(pageCount-1);
			pos.x += CellStride;
		}

		LayoutRebuilder.MarkLayoutForRebuild(ContentRect);
		ContentRect.anchoredPosition = pos;

		if(renderOrder < 0 || renderOrder >= pageCount)
			m_CurrentPage = (int)Mathf.Repeat(m_CurrentPage+sign, pageCount);

		// m_CurrentPageの切替がしっかり行われたら
		// 目標indexを求める
		int index = (int)Mathf.Repeat(CurrentPage+sign, pageCount);

		// Waits for the tween coroutine before undoing the rotation and calling onComplete.
		yield return MovePage(index);
		RestoreSiblingOrder();
		if(onComplete != null)onComplete();
	}
	#endregion


	YieldInstruction TweenToPage(int index)
	{
		if(m_Co != null)
			StopCoroutine(m_Co);

		var from = ContentRect.anchoredPosition;
		var pt = GetPagePosition(index);

		m_Co = StartCoroutine(TweenHelper.IAENOHHLJEI(m_CenteringTime,
			TweenHelper.EaseType.OutQuad, v =>
			{
				ContentRect.anchoredPosition = Vector2.Lerp(from, pt, v);
				if(OnProgress != null)OnProgress(v);
			}, () =>
			{
				// Clearing m_Co here ends IsMoving and lets ShiftPage start again.
				m_Co = null;
			}
			));

		return m_Co;
	}
}
