/*
 * Lets the player edit the card lineup of each deck, switch between decks, and save a deck to the
 * server. InitCoroutine loads deck and owned-card data through SuccessUnitList and keeps an
 * editable copy of the selected deck in m_EditingCards. It then builds one CardList per deck, and
 * SwitchUnit shows only the selected one under m_CardListRoot. Tapping a card stores the slot in
 * m_ReplaceIndex and opens the card selection screen; the chosen card comes back through Init and
 * ReplaceCardParam. Save sends the edited deck as "unit/unitSave", reloads the data from the
 * response and rebuilds the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// ユニット編集
/// </summary>
public class UnitEditGroup : MonoBehaviour
{
	/// <summary>
	/// Instantiated at most once per deck by CreateCardList and then reused.
	/// </summary>
	[SerializeField, Header("--カード一覧")]
	CardList m_CardListPrefab = default;

	/// <summary>
	/// SwitchUnit parents only the selected deck's list here.
	/// </summary>
	[SerializeField, Header("--カード一覧の親オブジェ")]
	Transform m_CardListRoot = default;

	[SerializeField, Header("--部隊番号")]
	Text m_UnitNum = default;

	[SerializeField, Header("--総合力")]
	Text m_TotalPower = default;

	[SerializeField, Header("--CanvasGroup")]
	CanvasGroup m_CanvasGroup = default;

	[SerializeField, Header("--メニュー画面のルートオブジェ")]
	Transform m_UnitEditRoot = default;

	RectTransform m_RectTransform;
	/// <summary>
	/// The component is looked up on first access and cached after that.
	/// </summary>
	public RectTransform rectTransform { get { return m_RectTransform ?? (m_RectTransform = GetComponent<RectTransform>()); } }

    /// <summary>
    /// 選択中の部隊インデックス
    /// </summary>
    public int nowDeckIndex { get; private set; }

    /// <summary>
    /// 編集中のカード一覧
    /// </summary>
    List<UnitCard> m_EditingCards;

    /// <summary>
    /// 変更部分のインデックス
    /// </summary>
    int m_ReplaceIndex;

    /// <summary>
    /// Holds one slot per deck, sized from the server's deck count on the first successful
    /// response. Slots are filled lazily and kept for reuse.
    /// </summary>
    CardList[] m_CardList;

    /// <summary>
    /// 透明度
    /// </summary>
    public float alpha
    {
        get { return m_CanvasGroup.alpha; }
        set
        {
            m_CanvasGroup.alpha = value;
        }
    }


    // 破棄
    void OnDestroy()
    {
        // SwitchUnit detaches the lists of unselected decks from any parent, so each list is
        // destroyed explicitly here.
        for (int i = m_CardList.Length - 1; i >= 0; --i)
        {
            if (m_CardList[i] != null)
            {
                Destroy(m_CardList[i].gameObject);
            }
        }
    }

    /// <summary>
	/// 初期化
	/// </summary>
    public YieldInstruction Init(UnitCard selectedCard)
    {
        // Callers can yield on the returned coroutine to wait until data is loaded, every list is
        // built and the selected deck is shown.
        return StartCoroutine(InitCoroutine(selectedCard));
    }

    // 表示切替
    public void OnSwitchDisp()
    {
        // Only the first deck's list gets true; every other list gets false.
        m_CardList[0].OnDispAddChange(true);
        for (int i = 1; i < m_CardList.Length; i++)
        {
            m_CardList[i].OnDispAddChange(false);
        }
    }

    /// <summary>
    /// [UI]
    /// オートユニット編集ボタンが押された
    /// </summary>
    public void OnAutoUnitEdit()
    {
        SoundManager.PlaySE(2);
        //ポップアップ表示
        PopupManager.ShowPopupAutoUnitEdit(OnAutoEdit);
    }

    /// <summary>
	/// [UI]
	/// セーブボタンが押された
	/// </summary>
    public void OnClickSave()
    {
        SoundManager.PlaySE(2);

        // CheckUnitEmpty shows its own popup when it refuses, so this method just stops.
        if (CheckUnitEmpty())
            return;

        // A request is sent only when the edited lineup differs from the stored deck.
        if (IsChangedUnit())
            Save();
    }

    /// <summary>
	/// 部隊を切り替える
	/// </summary>
    public void SwitchUnit(int index, Action onFinish = null)
    {
        // When the index is unchanged, the edits in m_EditingCards are kept; only a different deck
        // reloads its stored cards.
        if (nowDeckIndex != index)
        {
            nowDeckIndex = index;
            m_EditingCards = GameDataHub.GetDeckCards(nowDeckIndex);
        }

        UpdateTotalPowerLbl(); // 総合力テキスト更新
		// The stored index is what InitCoroutine reads on the next load, so the same deck is shown
		// again.
		PlayerPrefsStore.SaveInt(DeckDownloadState.SelectingDeckIndex, nowDeckIndex); // 選択した部隊のもの
		// The label is 1-based, so index 0 is shown as deck number 1.
		m_UnitNum.text=string.Format(TextCatalog.GetText(TextCategory.Menu, "unitedit_unit_number", string.Empty), nowDeckIndex + 1); // 部隊表示テキスト更新

		// Only the selected deck's list is active and under m_CardListRoot; the others are
		// deactivated and unparented.
		for (int i = 0, max = m_CardList.Length; i < max; ++i)
        {
            if (m_CardList[i] != null)
            {
                m_CardList[i].gameObject.SetActive(i == nowDeckIndex);
                if (i == nowDeckIndex)
                {
                    // worldPositionStays is false, and local position and scale are then reset so
                    // the list sits at the root's origin.
                    m_CardList[i].transform.SetParent(m_CardListRoot, false);
                    m_CardList[i].transform.localPosition = Vector3.zero;
                    m_CardList[i].transform.localScale = Vector3.one;
                }
                else
                {
                    if(m_CardList[i].transform.parent != null)
                    {
                        m_CardList[i].transform.SetParent(null, false);
                    }
                }
            }
		}
    }

    /// <summary>
	/// 部隊セーブ
	/// </summary>
    public void Save(Action onFinish = null)
    {
        Hashtable param = new Hashtable();
        param["userID"] = GameDataHub.UserId;
        // The server deck ID is 1-based: index 0 is sent as 1.
        param["deckID"] = (nowDeckIndex + 1);

        // Set cards move to the front and empty slots to the back, and the result replaces
        // m_EditingCards so the rebuilt list matches what was sent. Example: IDs [0,12,0,7] become
        // [12,7,0,0], sent as mstCardID1=12, mstCardID2=7, mstCardID3=0, mstCardID4=0.
        m_EditingCards = ArrangementEmptyCard(m_EditingCards);

		for (int i = 0, max = m_EditingCards.Count; i < max; ++i)
        {
            param["mstCardID" + (i + 1).ToString()] = m_EditingCards[i].MstCardId;
        }
        
        // Input stays blocked until the list is rebuilt after success, or until the error callback
        // runs.
        ScreenManager.TouchGuardEnabled = true;
        Api.Request("unit/unitSave", param, (res) =>
        {
            // The response replaces the stored deck data, so IsChangedUnit compares against the
            // saved lineup from then on.
            SuccessUnitList(res);
            CreateEditedCardList(() =>
            {
                ScreenManager.TouchGuardEnabled = false;
                if (onFinish != null)
                    onFinish();
            });
        },
		() =>
		{
			ScreenManager.TouchGuardEnabled = false;
			return null;
		});
    }
    
    /// <summary>
    /// 初期化コルーチン
    /// </summary>
    IEnumerator InitCoroutine(UnitCard selectedCard)
    {
        // The index saved by SwitchUnit is restored, defaulting to 0.
        nowDeckIndex = PlayerPrefsStore.LoadInt(DeckDownloadState.SelectingDeckIndex, 0);

        // カード選択から戻った場合以外はユニット情報を取得
        if (UnitySceneManager.GetMenuLog(1) != ScreenId.CardSelectBase)
        {
            // Waits until the request has either succeeded or failed. When the request is skipped,
            // m_EditingCards and m_CardList keep the values they already hold.
            yield return ReqUnitList();
        }

        //選択中のカードと入れ替える
        if (selectedCard != null)
            ReplaceCardParam(selectedCard);

        // 所持カードの情報に差し替える
        for (int i = 0; i < m_EditingCards.Count; ++i)
        {
            // Each slot is replaced by the owned-card record with the same ID. A slot with no
            // match becomes an empty UnitCard.
            UnitCard pCard = GameDataHub.CardList.FirstOrDefault(c => c.MstCardId == m_EditingCards[i].MstCardId);
            m_EditingCards[i] = pCard ?? new UnitCard();
        }

        // remaining counts the lists still being built: it goes up for each list started and down
        // in that list's finish callback. The selected deck is built from the edited cards. Any
        // other deck is built from stored data only if it has no list yet.
        int remaining = 0;
        for (int i = 0; i < m_CardList.Length; ++i)
        {
            if (i == nowDeckIndex)
            {
                remaining++;
                CreateEditedCardList(() => remaining--);
            }
            else if (m_CardList[i] == null)
            {
                remaining++;
                CreateCardList(GameDataHub.GetDeckCards(i), i, () => remaining--);
            }
        }

        // m_CardList 作成まで完了を待つ
        yield return new WaitWhile(() => remaining > 0);

        // By this point every slot holds a list, because the loop above created any that were
        // missing.
        for (int i = 0; i < m_CardList.Length; ++i)
        {
            m_CardList[i].GetItemListCreator.GetScrollRectEx().horizontal = false; // 横スクロールを無効
        }

        // The index has not changed, so SwitchUnit keeps the edits and only updates the labels and
        // which list is shown.
        SwitchUnit(nowDeckIndex);
    }

    /// <summary>
    /// ユニットカード情報要求
    /// </summary>
    CustomYieldInstruction ReqUnitList()
    {
        // While isFinish is true the wait continues; both callbacks set it to false, so the wait
        // ends on success or error.
        bool isFinish = true;
        Hashtable param = new Hashtable();
        param["userID"] = GameDataHub.UserId;
        param["deckID"] = GameDataHub.UserId;

        Api.Request("unit/unitList", param, (res) =>
        {
            SuccessUnitList(res);
            isFinish = false;
        },
        () =>
        {
            isFinish = false;
            return null;
        });

        return new WaitWhile(() => isFinish);
    }

    /// <summary>
    /// カード一覧情報取得
    /// </summary>
    void SuccessUnitList(object result)
    {
        // A null result leaves all state unchanged.
        if (result != null)
        {
            ObjectReader json = new ObjectReader(result);
            GameDataHub.Cards = json.GetObjectList<ResponseModel>("userDeckDataList", null);
            GameDataHub.CardList = json.GetObjectList<UnitCard>("userCardDataList", null);
            // A saved index beyond the deck count is pulled back into range. For example, index 5
            // with 3 decks becomes 2.
            nowDeckIndex = Mathf.Clamp(nowDeckIndex, 0, GameDataHub.Cards.Count - 1);
            m_EditingCards = GameDataHub.GetDeckCards(nowDeckIndex);

            // The array is allocated only once, so later responses reuse the existing lists.
            if (m_CardList == null)
            {
                m_CardList = new CardList[GameDataHub.Cards.Count];
            }
        }
    }

    /// <summary>
    /// カード一覧生成
    /// </summary>
    void CreateCardList(List<UnitCard> cardParams, int deckIndex, Action onFinish = null)
    {
        // Each card gets the same tap and long-press handlers, one entry per card.
        var actonFuncs = new List<Action<CardGridItem>>();
        for (int i = 0; i < cardParams.Count; i++)
        {
            actonFuncs.Add(OnClickCard);
        }
        var longpressFuncs = new List<Action<CardGridItem>>();
        for (int i = 0; i < cardParams.Count; i++)
        {
            longpressFuncs.Add(OnLongClickCard);
        }

        // A list already made for this deck is updated in place instead of being instantiated
        // again.
        var isCreate = false; // trueなら新規作成、falseなら更新
        if (m_CardList[deckIndex] == null)
        {
            var cardList = Instantiate<CardList>(m_CardListPrefab);
            cardList.GetScrollRectSe.IsListening = false;
            m_CardList[deckIndex] = cardList;
            isCreate = true;// 一度作成した一覧は使い回し、表示状態は部隊切替時に制御する
        }
        // Activated here; SwitchUnit later hides every deck except the selected one.
        m_CardList[deckIndex].gameObject.SetActive(true);

        if (isCreate)
        {
            m_CardList[deckIndex].UserListCreate(cardParams, actonFuncs, 5, longpressFuncs, onFinish, false);
        }
        else
        {
            m_CardList[deckIndex].UserListUpdate(cardParams, actonFuncs, 5, longpressFuncs, onFinish);
        }

    }

    /// <summary>
    /// 編集後のカード情報からカード一覧生成
    /// </summary>
    void CreateEditedCardList(Action onFinish = null)
    {
        // The selected deck is always drawn from the edited lineup, not the stored one.
        CreateCardList(m_EditingCards, nowDeckIndex, onFinish);
    }

    /// <summary>
    /// カードパラメータの入替
    /// </summary>
    void ReplaceCardParam(UnitCard selectedCard)
    {
        //同じカード重複時に置き換える処理
        for (int i = 0; i < m_EditingCards.Count; ++i)
        {
            // If the chosen card is already in the deck, its old slot takes the card being
            // replaced, which makes a swap. Example: [A,B,C], replacing slot 0 with C gives
            // [A,B,A] here and then [C,B,A] at the end.
            if (m_EditingCards[i].MstCardId == selectedCard.MstCardId)
            {
                m_EditingCards[i] = m_EditingCards[m_ReplaceIndex];
                break;
            }
        }

        // Choosing the same card for its own slot empties that slot. Example: [A,B,C], replacing
        // slot 0 with A gives [empty,B,C].
        if (selectedCard.MstCardId == m_EditingCards[m_ReplaceIndex].MstCardId)
        {
            //同じカードだったら表示を消す
            m_EditingCards[m_ReplaceIndex] = new UnitCard();
            return;
        }

        m_EditingCards[m_ReplaceIndex] = selectedCard;
    }


    /// <summary>
    /// Two passes keep the original order within set cards and within empty cards. A new list is
    /// returned and the input list is left as is.
    /// </summary>
    List<UnitCard> ArrangementEmptyCard(List<UnitCard> cards)
    {
        var tempEditCards = new List<UnitCard>();
        // 編集数分のデータだけ取得しリスト作成
		for (int i = 0, max = cards.Count; i < max; ++i)
        {
            if (cards[i].MstCardId != 0)
            {
                tempEditCards.Add(cards[i]);
            }
		}
        // 編集数(カード未設定)分のデータ取得しリスト作成
		for (int i = 0, max = cards.Count; i < max; ++i)
        {
            if (cards[i].MstCardId == 0)
            {
                tempEditCards.Add(cards[i]);
            }
        }
        return tempEditCards;
	}

    /// <summary>
    /// カード一覧の長押し
    /// </summary>
    void OnLongClickCard(CardGridItem item)
    {
        // If the item's data is not a UnitCard, only the return-menu entry is passed on.
        var cardParam = item.callbackData as UnitCard;
        var dict = new Dictionary<string, object>();
        dict.Add("back_menu", 27);
        if (cardParam != null)
        {
            dict.Add("mstCardId", cardParam.MstCardId);
            dict.Add("targetUserId", GameDataHub.UserId);
        }

        ScreenManager.TouchGuardEnabled = true;
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(ScreenId.CardStatus, dict, false);

        });
    }

    /// <summary>
    /// カード一覧の選択
    /// </summary>
    void OnClickCard(CardGridItem item)
    {
        // The slot is remembered so ReplaceCardParam knows where to put the chosen card when this
        // screen is initialized again.
        m_ReplaceIndex = item.ItemIndex;
        var dict = new Dictionary<string, object>();
        dict.Add("type", CardSelectBase.CardSelectKind.UnitEdit);
        dict.Add("replace_card_id", m_EditingCards[m_ReplaceIndex].MstCardId);
        // The dictionary holds a reference to the edit list itself, not a copy.
        dict.Add("editing_card_List", m_EditingCards);
        dict.Add("back", ScreenId.UnitEdit);
        dict.Add("unitEdit", 1);

        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(ScreenId.CardSelectBase, dict, false);

        });
    }

    /// <summary>
    /// ユニットを保存しているかのチェック
    /// </summary>
    public void CheckUnitSave(Action callBack)
    {
        // When nothing changed, the callback runs at once and no popup is shown.
        if (!IsChangedUnit())
        {
            // 変更していなかったら処理をさせる
            callBack();
            return;
        }

        // This flag is set only when saving is refused because deck 0 is empty. In that case
        // callBack is skipped when the popup closes and the user stays on this screen; saving or
        // cancelling runs callBack.
        bool isPopupClech = false;
        PopupManager.ShowTwoSelect(TextCatalog.GetText(TextCategory.Menu, "unitedit_not_save_title", string.Empty),
                   TextCatalog.GetText(TextCategory.Menu, "unitedit_not_save_text", string.Empty),
                   ((isOk, action) =>
                   {
                       if (isOk)
                       {
                           SoundManager.PlaySE(2);
                           if (CheckUnitEmpty())
                           {
                               //ユニットが0枚だったら通信しない
                               isPopupClech = true;
                               action();
                           }
                           else
                               Save(action);
                       }
                       else
                       {
                           SoundManager.PlaySE(3);

                           // Edits are discarded and the list is rebuilt from stored data before
                           // the popup closes.
                           CancelUnitChange();
                           action();
                       }
                   })
                   , TextCatalog.GetText(TextCategory.Menu, "unitedit_save", string.Empty)
                   , TextCatalog.GetText(TextCategory.Menu, "common_yameru", string.Empty)).Destroyed += (popup) =>
                   {
                       if (!isPopupClech)
                       {
                           callBack();
                       }
                   };

        return;
    }

    /// <summary>
    /// ユニットに変更があるかのチェック
    /// </summary>
    bool IsChangedUnit()
    {
        var dataUnit = GameDataHub.Cards[nowDeckIndex];
        // Comparison is by slot, so the same cards in a different order count as a change.
        if (m_EditingCards.Count != dataUnit.CardIds.Count)
            return true;

        bool isChanged = false;
        var current = GameDataHub.GetDeckCards(nowDeckIndex);
		for (int i = 0, max = m_EditingCards.Count; i < max; ++i)
        {
            if (m_EditingCards[i].MstCardId != current[i].MstCardId)
            {
                isChanged = true;
                break;
            }
        }

        return isChanged;
    }

    /// <summary>
    /// ユニットが編成済みかのチェック
    /// </summary>
    bool CheckUnitEmpty()
    {
        // Only the first deck must contain a card; other decks may be saved empty.
        if (nowDeckIndex != 0)
        {
            return false;
        }

        //ユニットが全部カードなしだったらポップアップ
        if (m_EditingCards.All(c => c.MstCardId == 0))
        {
            PopupManager.ShowMessage(TextCatalog.GetText(TextCategory.Menu, "unitedit_deck_empty_title", string.Empty),
                           TextCatalog.GetText(TextCategory.Menu, "unitedit_deck_empty_text", string.Empty),
                           (action) => { action(); }
                          , null);

            return true;
        }

        return false;
    }

    /// <summary>
    /// ユニット変更を破棄
    /// </summary>
    void CancelUnitChange()
    {
        m_EditingCards = GameDataHub.GetDeckCards(nowDeckIndex);
        CreateEditedCardList();
    }

    /// <summary>
    /// 自動編集が完了した
    /// </summary>
    void OnAutoEdit(List<UnitCard> cards)
    {
        // The auto-edited lineup is not stored until Save is called; the total is refreshed once
        // the list is rebuilt.
        m_EditingCards = cards;
        CreateEditedCardList(() =>
        {
            UpdateTotalPowerLbl();
        });
    }

    void UpdateTotalPowerLbl()
    {
        // The sum of TotalStats is shown with digit grouping, for example 12345 as "12,345".
        m_TotalPower.text = m_EditingCards.Sum(c => c.TotalStats).ToString("#,0");
    }
}
