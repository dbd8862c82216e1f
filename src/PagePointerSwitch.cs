/*
 * Shows one indicator image per page of a PagingGrid, with the ON sprite on the current page and
 * the OFF sprite on the others. Init reuses child Images, creates any that are missing and hides
 * any extras. Start subscribes to page changes and runs Init unless it was already called. After
 * that, each page change moves the ON sprite from the previously lit slot to the current one.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(GridLayoutGroup))]//GridLayoutGroupを持っていることを保障する
public class PagePointerSwitch : MonoBehaviour
{
	#region FIELD

	[Header("--PagingGridコンポーネント")]
	public PagingGrid m_PagingGrid = null;

	[Header("--ONの時のSprite")]
	public Sprite m_ONSprite = null;

	[Header("--OFFの時のSprite")]
	public Sprite m_OFFSprite = null;

	private int m_PrevIndex = 0;
	/// <summary>
	/// Lets Init be called before Start without Start running it a second time.
	/// </summary>
	private bool m_Init = false;

	private Image[] m_Pointers = null;
	#endregion

	#region PROPERTY

	public PagingGrid pagingGrid
	{
		get
		{
			return this.m_PagingGrid;
		}
	}
	#endregion

	#region MONOBEHAVIOUR_METHOD

	private void Start()
	{
		//ページの更新が通知された時
		this.pagingGrid.OnPageChanged += this.OnUpdatePage;

		if (this.m_Init == false)
		{
			//初期化
			this.Init();
		}
	}

	private void OnDestroy()
	{
		// Removes the handler that Start added to the grid's event.
		this.pagingGrid.OnPageChanged -= this.OnUpdatePage;

	}
	#endregion

	#region DELEGATE_METHOD

	/// <summary>
	/// ページが更新されたら
	/// </summary>
	private void OnUpdatePage()
	{
		// The array is empty when there are no child Images and no cells.
		if (this.m_Pointers.Length == 0) { return; }

		//前の表示を戻す
		this.m_Pointers[this.m_PrevIndex].sprite = this.m_OFFSprite;
		//今回の表示
		this.m_Pointers[this.pagingGrid.CurrentPage].sprite = this.m_ONSprite;

		//前のインデックスを保持しておく
		this.m_PrevIndex = this.pagingGrid.CurrentPage;
	}
	#endregion

	#region METHOD

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init()
	{
		//初めの位置は
		//指定された場所を適用する
		this.m_PrevIndex = this.pagingGrid.CurrentPage;

		//-1の場合は
		//0番目に設定しておく
		if(this.m_PrevIndex == -1)
		{
			// Keeps the later OFF reset in range; with page -1 every pointer still starts OFF.
			this.m_PrevIndex = 0;
		}

		//ページング要素最大値
		int pagingElementMaxNum = this.pagingGrid.CellCount;

		Image[] pointers = this.GetComponentsInChildren<Image>(true);
		// For example, 3 children and 5 cells give 5 slots, 2 of them created; 6 children and 4
		// cells give 6 slots, with the last 2 hidden.
		this.m_Pointers = new Image[Mathf.Max(pointers.Length, pagingElementMaxNum)];

		for (int i = 0; i < this.m_Pointers.Length; i++)
		{
			Image pointer = null;
			//足りない要素を作る
			if(i >= pointers.Length)
			{
				pointer = new GameObject().AddComponent<Image>();
				// Passing false keeps local values, so the grid layout places the new image.
				pointer.transform.SetParent(this.transform, false);
				pointer.transform.localScale = Vector3.one;
			}
			else
			{
				pointer = pointers[i];
			}

			//今何枚目なのか
			pointer.sprite = (i == this.pagingGrid.CurrentPage) ? this.m_ONSprite : this.m_OFFSprite;

			//ページ数以上の物は非表示しておく
			pointer.gameObject.SetActive(i < pagingElementMaxNum);

			//取り出したコンポーネントを
			//GridLayoutGroupの座標計算用に保存しておく
			this.m_Pointers[i] = pointer;
		}

		//初期化完了
		this.m_Init = true;
	}
	#endregion
}
