/*
 * Shows a pageable set of deck views and turns swipes and arrow buttons into page changes.
 * DeckInit loads the deck prefab chosen by the view type, instantiates the missing BattleCardDeck
 * items under m_DeckParent and prepares each one. Init or InitHelpDeck then fills them, and Init
 * also trims surplus items and measures the screen rectangle in which a flick counts. Update polls
 * the input manager each frame and shifts the page when IsEnableFlick allows it; the paging
 * methods move m_Page and then report the page through the flick callback that Init and
 * InitHelpDeck store.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// バトル画面左上のデッキ表示
/// </summary>
public class BattleDeck : MonoBehaviour
{
	/// <summary>
	/// 表示タイプ
	/// </summary>
	enum DeckViewType
	{
		Battle = 0,
        Raid = 1,
        Battle2 = 2,
        Pvp = 3,
	}
	/// <summary>
	/// Chooses both the prefab DeckInit loads and whether Init uses the large or the small deck
	/// layout; Battle and Battle2 also keep flicking active while one popup is open.
	/// </summary>
	[SerializeField]
	[Header("--表示タイプ")]
	private DeckViewType m_Type = DeckViewType.Battle;

	/// <summary>
	/// ページ移動時のSE番号
	/// </summary>
	private const uint SE_ID_PAGE_MOVE = 1;

	/// <summary>
	/// フリック時のSE番号
	/// </summary>
	private const uint SE_ID_PAGE_FLICK = 4;

    /// <summary>
    /// 部隊
    /// </summary>
    private List<BattleCardDeck> m_DeckObjList = new List<BattleCardDeck>();

	/// <summary>
	/// 部隊生成場所
	/// </summary>
	[SerializeField]
	[Header("--部隊生成場所")]
	private Transform m_DeckParent = null;

	/// <summary>
	/// 部隊スクロール
	/// </summary>
	[SerializeField]
	[Header("--部隊スクロール")]
	private PagingGrid m_Page = null;

	/// <summary>
	/// フリック可能範囲指定用RectTransform
	/// </summary>
	[SerializeField]
	[Header("--フリック範囲チェック用")]
	private RectTransform m_FlickPossibleRangeTrans = null;

	/// <summary>
	/// ページングした時に飛ばすコールバック
	/// </summary>
	System.Action<int> m_FlickCallback;

	/// <summary>
	/// フリック動作可能フラグ
	/// </summary>
	bool m_IsFlickOK;

	/// <summary>
	/// フリック可能範囲の左下のスクリーン座標
	/// </summary>
	Vector3 bottomLeftScreenPos;

	/// <summary>
	/// フリック可能範囲の右上のスクリーン座標
	/// </summary>
	Vector3 topRightScreenPos;

	/// <summary>
	/// フリック受付OKとするポップアップ数（残り・Infoが開いている場合は無視する）
	/// </summary>
	int m_FlickOkPopCnt;

    /// <summary>
    /// 部隊初期化
    /// </summary>
    /// <param name="deckNum">部隊数</param>
    /// <param name="pageIndex">初期ページのインデックス</param>
    public void DeckInit(int deckNum = 10, int pageIndex = 0)
    {
		SetFlickPopCnt();

		string path = string.Empty;
		switch (m_Type)
		{
			case DeckViewType.Battle:
				path = "MenuPrefabs/TroopItem";
				break;
			case DeckViewType.Raid:
				path = "MenuPrefabs/TroopItemMini";
				break;
			case DeckViewType.Battle2:
				path = "MenuPrefabs/TroopItem2";
				break;
            case DeckViewType.Pvp:
                path = "MenuPrefabs/TroopItemMiniPvp";
                break;
		}

		UnityEngine.Object obj = Resources.Load(path);

		// Only indices not yet in the list are created, so a later call with a larger count adds
		// just the difference; e.g. 3 existing items and deckNum 5 create two.
		for (int i = 0; i < deckNum; i++)
		{
			if (m_DeckObjList.Count <= i)
			{
				// スクロールViewに動的に同じスクロールアイテムを生成
				GameObject item = UnityEngine.Object.Instantiate(obj) as GameObject;
                GameHelper.AttachAndReset(m_DeckParent, item.transform);
				BattleCardDeck target = item.GetComponent<BattleCardDeck>();
                m_DeckObjList.Add(target);
				target.BeforeInit();
			}
		}

		// SetPage also invokes the flick callback, so a caller that stores m_FlickCallback first,
		// as Init does, is told the starting page.
		SetPage(pageIndex);
    }

    /// <summary>
    /// 部隊表示
    /// </summary>
    /// <param name="deckList">部隊のデータ</param>
    /// <param name="cardList">カード情報のリスト</param>
    /// <param name="pageIndex">初期ページのインデックス</param>
	/// <param name="_flickCallback">フリック時のコールバック</param>
	public void Init(List<ResponseModel> deckList, MasterDataEntry friend, Dictionary<uint, Sprite> cardList, int pageIndex = 0, System.Action<int> _flickCallback = null, System.Action<uint, uint> onLongClickCallback = null, System.Action goUnitEditCallback = null, System.Action<int> recommendedCallback = null)
    {
		m_FlickCallback = _flickCallback;

		// Items are rebuilt only when none exist or there are more decks than items; when there
		// are fewer decks, the surplus is destroyed below instead.
		if (m_DeckObjList == null || m_DeckObjList.Count <= 0 || deckList.Count > m_DeckObjList.Count)
		{
			DeckInit(deckList.Count, pageIndex);
		}

        for (int i = 0; i < m_DeckObjList.Count; i++)
      	{
			// Surplus items are destroyed here and dropped from the list only after the loop,
			// since removing them inside it would shift the indices being iterated.
			if (i >= deckList.Count)
			{
				UnityEngine.Object.Destroy(m_DeckObjList[i].gameObject);
			}
			else
			{
				// Large layouts get the deck index, the friend card and the edit and recommend
				// callbacks; small layouts get only the index and the long-tap callback.
				switch (m_Type)
				{
					case DeckViewType.Battle:
                    case DeckViewType.Battle2:
						m_DeckObjList[i].InitBig(i, deckList[i],cardList, friend, onLongClickCallback, goUnitEditCallback, recommendedCallback);
						break;
					case DeckViewType.Raid:
                    case DeckViewType.Pvp:
						m_DeckObjList[i].InitMin(deckList[i], cardList, i, onLongClickCallback);
						break;
				}
			}
        }

        // E.g. 10 items and 3 decks: items 3 to 9 were destroyed above and RemoveRange(3, 7)
        // removes their entries.
        m_DeckObjList.RemoveRange(deckList.Count, m_DeckObjList.Count - deckList.Count);

		m_IsFlickOK = true;
		if (m_FlickPossibleRangeTrans != null)
		{
			// The flick area's corners are built in the parent's local space as the position plus
			// or minus half the size, then converted to world and screen points; e.g.
			// localPosition (100, 50) and sizeDelta (200, 80) give corners (0, 10) and (200, 90)
			// before conversion.
			Vector3 bottomLeft = new Vector3(m_FlickPossibleRangeTrans.localPosition.x - m_FlickPossibleRangeTrans.sizeDelta.x / 2, m_FlickPossibleRangeTrans.localPosition.y - m_FlickPossibleRangeTrans.sizeDelta.y / 2, 0.0f);
			Vector3 topRight = new Vector3(m_FlickPossibleRangeTrans.localPosition.x + m_FlickPossibleRangeTrans.sizeDelta.x / 2, m_FlickPossibleRangeTrans.localPosition.y + m_FlickPossibleRangeTrans.sizeDelta.y / 2, 0.0f);
			bottomLeftScreenPos = SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint(m_FlickPossibleRangeTrans.parent.TransformPoint(bottomLeft));
			topRightScreenPos = SingletonMonoBehaviour<CommonObjectSingleton>.Instance.m_MainCamera.WorldToScreenPoint(m_FlickPossibleRangeTrans.parent.TransformPoint(topRight));
		}
		else
        {
			// Without a range transform both corners are zero and IsEnableFlick uses a plain flick
			// test instead.
			bottomLeftScreenPos = topRightScreenPos = Vector3.zero;
        }
    }

    /// <summary>
    /// 部隊表示
    /// </summary>
    /// <param name="data">部隊のデータ</param>
    /// <param name="cardList">カード情報のリスト</param>
	/// <param name="_flickCallback">フリック時のコールバック</param>
	public void InitHelpDeck(MasterDataEntry data, Dictionary<uint, Sprite> cardList, System.Action<int> _flickCallback = null, System.Action<uint, uint> onLongClickCallback = null)
	{
		m_FlickCallback = _flickCallback;

		if (m_DeckObjList == null || m_DeckObjList.Count <= 0)
		{
			DeckInit(10, 0);
		}

		for (int i = 0; i < m_DeckObjList.Count; i++)
      	{
			// Only the deck on the current page is filled with the helper's deck; its long tap
			// opens the card detail screen with MenuCoopRaid as the screen id.
			if (i == m_Page.CurrentPage)
			{
				m_DeckObjList[i].InitMinFriend(data, cardList, (uint mstCardId, uint cardUserId) =>
					{
						// カード詳細画面へ遷移
						GameDataHub.TransitionToScreen(mstCardId, cardUserId, ScreenId.MenuCoopRaid, null, null);
					});
				}
        }

		// Turns off swipes and the Left and Right buttons while a helper deck is shown, until the
		// next Init sets the flag again.
		m_IsFlickOK = false;
	}

	/// <summary>
	/// 毎フレームの更新
	/// </summary>
	void Update()
	{
		if(IsEnableFlick())
		{
			int shift = 0;
			// A left swipe moves forward one page and a right swipe back one; other directions
			// change nothing.
			switch(InputManager.GetFlickDir( 0))
			{
				case SwipeGestureDetector.SwipeDirection.Left:
					shift = 1;
					break;
				case SwipeGestureDetector.SwipeDirection.Right:
					shift = -1;
					break;
				default:
					break;
			}

			if(shift == 1 || shift == -1)
			{
				FlickPage(shift);
			}
		}
	}

	/// <summary>
	/// フリックが有効な状態かを返す
	/// </summary>
	bool IsEnableFlick()
	{
		const bool IS_OK = true;
		bool isEnableFlick = false;
		if(SingletonMonoBehaviour<InputManager>.HasInstance)
		{
			if (m_FlickPossibleRangeTrans != null)
			{
				// All conditions must hold: a flick inside the rectangle computed in Init, no
				// touch or tutorial guard, no more popups open than m_FlickOkPopCnt allows, and
				// flicking not turned off by InitHelpDeck.
				isEnableFlick = InputManager.CheckFlickRange(0, bottomLeftScreenPos, topRightScreenPos) && !ScreenManager.TouchGuardEnabled && !ScreenManager.TutorialTapGuardEnabled && PopupManager.OpenPopupCount <= m_FlickOkPopCnt && m_IsFlickOK == IS_OK;
			}
			else
			{
				isEnableFlick = InputManager.IsFlick(0) && !ScreenManager.TouchGuardEnabled && !ScreenManager.TutorialTapGuardEnabled && PopupManager.OpenPopupCount <= m_FlickOkPopCnt && m_IsFlickOK == IS_OK;
			}
		}

		return isEnableFlick;
	}

	/// <summary>
	/// フリック受付OKとする残りポップアップ数を調整する。Info等のポップアップを開いた場合でもフリックを試みるものは+1する
	/// </summary>
	void SetFlickPopCnt()
	{
		switch (m_Type)
		{
			case DeckViewType.Battle:
			case DeckViewType.Battle2:
			m_FlickOkPopCnt = 1;//InfoPopUpOpenButtonが開いているとき
				break;
			default:
			m_FlickOkPopCnt = 0;
				break;
		}
	}

	/// <summary>
	/// フリック実行
	/// </summary>
	void FlickPage(int shift)
	{
		// Shared by swipes and the arrow buttons; the callback receives the page m_Page reports
		// after the shift.
		SoundManager.PlaySE(SE_ID_PAGE_FLICK, false);
		m_Page.ShiftPage(shift);
		if(m_FlickCallback != null)
		{
			m_FlickCallback(m_Page.CurrentPage);
		}
	}

	/// <summary>
	/// Rightボタン：1ページ先へ
	/// </summary>
	public void OnClickRight()
	{
		if (m_IsFlickOK)
		{
			int shift = 1;
			FlickPage(shift);
		}
	}
	/// <summary>
	/// Leftボタン：1ページ戻す
	/// </summary>
	public void OnClickLeft()
	{
		if (m_IsFlickOK)
		{
			int shift = -1;
			FlickPage(shift);
		}
	}
    /// <summary>
    /// 対象ページに移動する
    /// </summary>
    /// <param name="index"></param>
	public void MovePage(int index, bool isPlayse)
	{
		// Moving to the page already shown does nothing: no sound and no callback.
		if (m_Page.CurrentPage == index)
		{
			return;
		}

		if(isPlayse)
		{
			SoundManager.PlaySE(SE_ID_PAGE_MOVE, false);
		}

		m_Page.MovePage(index);

		if (m_FlickCallback != null)
		{
			m_FlickCallback(index);
		}
	}

	// MovePageのオーバーロード
	public void MovePage(int index)
	{
		MovePage(index, true);
	}


	/// <summary>
	/// スワイプ方向で1ページ進める・戻す
	/// </summary>
	/// <param name="shift"></param>
	public void ShiftPage(int shift)
	{
		// Same steps as FlickPage, but public and not gated by m_IsFlickOK.
		SoundManager.PlaySE(SE_ID_PAGE_FLICK, false);
		m_Page.ShiftPage(shift);
		if (m_FlickCallback != null)
		{
			m_FlickCallback(m_Page.CurrentPage);
		}
	}

    public void SetPage(int index)
    {
        // Unlike MovePage, this plays no sound and calls the callback even when index is already
        // the current page.
        m_Page.SetPage(index);
        if (m_FlickCallback != null)
        {
            m_FlickCallback(index);
        }
    }
}
