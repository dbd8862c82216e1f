/*
 * Displays one deck as a row of five card thumbnails with its total power, its name or number, and
 * optionally a sixth friend card. BeforeInit must run first: it creates the five thumbnails from a
 * Resources prefab and hides them. InitMinFriend, InitMin and InitBig each set their own labels
 * and then call Init, which fills those thumbnails. InitBig also stores the unit-edit and
 * recommendation callbacks that the two button handlers later invoke, and m_DeckIndex, set by
 * InitMin or InitBig, feeds both the number label and the recommendation callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 子供+大人:バトル画面のデッキ1つ分
/// </summary>
public class BattleCardDeck : MonoBehaviour
{
	/// <summary>
	/// カードサムネイル
	/// </summary>
	private List<BattleCardThum> m_ThumList = new List<BattleCardThum>();

	/// <summary>
	/// カードサムネイルの親
	/// </summary>
	[Header("--カードサムネイルの親")]
	[SerializeField]
	private Transform m_ThumParent = null;

	/// <summary>
	/// ロードキー達
	/// </summary>
	private List<ulong> m_uKeyList = new List<ulong>();

	/// <summary>
	/// 総合力見出し
	/// </summary>
	[SerializeField]
	private Text m_Total = null;

	/// <summary>
	/// 部隊名称
	/// </summary>
	[SerializeField]
	private Text m_DeckName = null;

	/// <summary>
	/// 部隊総合力
	/// </summary>
	[SerializeField]
	private Text m_TotalPawor = null;

	/// <summary>
	/// 部隊番号テキスト
	/// </summary>
	[SerializeField]
	private Text m_DeckNumText;

	/// <summary>
	/// 部隊番号得オブジェクト
	/// </summary>
	[SerializeField]
	private GameObject m_DeckNum;

	/// <summary>
	/// デッキデータ
	/// </summary>
	private ResponseModel m_Deck;

	/// <summary>
	/// デッキ数
	/// </summary>
	private const int DECK_CARD_NUM = 5;

	private const string TEXT_KEY_TOTALPOWER = "status_total_power";

    private const string TEXT_KEY_UNIT = "status_union";

    private const string TEXT_KEY_TOTALPOWER_FORMAT = "result_reward_cammaformat";

	/// <summary>
	/// デッキ番号
	/// </summary>
	private int m_DeckIndex;

	/// <summary>
	/// ユニット編成への遷移ボタンが押された時のコールバック
	/// </summary>
	private System.Action m_GoUnitEditCallback;

	/// <summary>
	/// おすすめ呼び出しボタンが押された時のコールバック
	/// </summary>
	private System.Action<int> m_AutoEditCallback;

	public void BeforeInit()
	{
		string path = "MenuPrefabs/CardThumnail";
		UnityEngine.Object obj = Resources.Load(path);

		// The count check lets this run more than once: a second call adds nothing because the
		// list already holds five thumbnails.
		for (int i = 0; i < DECK_CARD_NUM; i++)
		{
			if (m_ThumList.Count <= i)
			{
				// スクロールViewに動的に同じスクロールアイテムを生成
				GameObject card = UnityEngine.Object.Instantiate(obj) as GameObject;
				GameHelper.AttachAndReset(m_ThumParent, card.transform);
				m_ThumList.Add(card.GetComponent<BattleCardThum>());
			}
		}

		// Thumbnails stay hidden until Init turns the parent back on, so before data arrives only
		// the cleared labels show.
		m_ThumParent.gameObject.SetActive(false);

		if (m_DeckName != null)
		{
			m_DeckName.text = string.Empty;
		}
		m_TotalPawor.text = string.Empty;
		m_Total.text = TextCatalog.GetText(TEXT_KEY_TOTALPOWER, string.Empty);
	}

	/// <summary>
	/// 破棄
	/// </summary>
	void OnDestroy()
	{
		for(int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource2(m_uKeyList[i]);
		}
	}

	/// <summary>
	/// 部隊フレンドの表示
	/// </summary>
	/// <param name="data"></param>
	public void InitMinFriend(MasterDataEntry data, Dictionary<uint, Sprite> cardList, System.Action<uint, uint> onLongClickCallback = null)
	{

		m_DeckName.gameObject.SetActive(true);
		// Friend decks show the friend's text instead of a deck number, and their cards carry the
		// friend's user id rather than the local player's.
		m_DeckNum.SetActive(false);
		m_DeckName.text = data.Text;
        Init(data.DeckData, cardList, null, data.UserId, false, onLongClickCallback);
	}

	/// <summary>
	/// 部隊（小）の表示
	/// </summary>
	/// <param name="data"></param>
	public void InitMin(ResponseModel data, Dictionary<uint, Sprite> cardList, int num, System.Action<uint, uint> onLongClickCallback = null)
	{
		if (m_DeckName)
		{
			m_DeckName.gameObject.SetActive(false);
		}
		m_DeckNum.SetActive(true);
		// Must be set before Init, which reads m_DeckIndex for the number label.
		m_DeckIndex = num;
        Init(data, cardList, null, GameDataHub.UserId,false,onLongClickCallback);
	}

	/// <summary>
	/// 部隊（大）の表示
	/// </summary>
	/// <param name="data"></param>
	public void InitBig(int deckIndex, ResponseModel data, Dictionary<uint, Sprite> cardList, MasterDataEntry friend, System.Action<uint, uint> onLongClickCallback = null, System.Action goUnitEditCallback = null, System.Action<int> autoEditCallback = null)
	{
		// Overwritten on each InitBig call, including with null, in which case OnGoUnitEdit and
		// OnRecommended do nothing.
		m_GoUnitEditCallback = goUnitEditCallback;
		m_AutoEditCallback = autoEditCallback;

		m_DeckIndex = deckIndex;
		if (m_DeckName != null)
		{
			m_DeckName.text = data.DeckName;
		}

		Init(data, cardList, friend, GameDataHub.UserId, true, onLongClickCallback);
	}

	/// <summary>
	/// 戦闘前表示のデッキ
	/// </summary>
	public void Init(ResponseModel data, Dictionary<uint, Sprite> cardList, MasterDataEntry friend, uint cardUserId,bool isLvDisp, System.Action<uint, uint> onLongClickCallback = null)
	{
		m_Deck = data;
		m_ThumParent.gameObject.SetActive(true);
		string string2 = string.Format(TextCatalog.GetText(TEXT_KEY_TOTALPOWER_FORMAT, string.Empty), m_Deck.TotalPower);
		m_TotalPawor.text = string2;

		if (m_DeckNumText != null)
		{
            // The index is zero-based, so deck index 0 is shown as unit 1.
            m_DeckNumText.text = string.Format(TextCatalog.GetText(TEXT_KEY_UNIT, string.Empty), m_DeckIndex + 1);
		}

        int cardLv = 0;
		for (int i = 0; i < DECK_CARD_NUM; i++)
		{
		// Level per slot: when levels are shown and the slot exists, a nonzero id defaults to 1
		// and takes the Level of the matching owned card in GameDataHub.CardList if one is found;
		// id 0 or hidden levels give 0, which BattleCardThum shows as a blank label. E.g. an id
		// owned at level 40 gives 40, an unowned id gives 1.
		if (isLvDisp && i < m_Deck.CardIds.Count)
		{
                    if (m_Deck.CardIds[i]!=0) 
                    {
                        cardLv = 1;
                        UnitCard playerData = GameDataHub.CardList.Find((UnitCard p) => p.MstCardId == m_Deck.CardIds[i]);

                        if (playerData != null)
                        {
                            cardLv = playerData.Level;
                        }
                    }
                    else
                    {
                        cardLv = 0;
					}
				}
				else
				{
					cardLv = 0;
				}
				
			// The sprite is looked up in cardList by card id, so cardList needs an entry for every
			// id in the deck, including 0 when a slot is empty.
			m_ThumList[i].Init(cardList[ m_Deck.CardIds[i]], false, GameDataHub.GetCardCost( m_Deck.CardIds[i]),  m_Deck.CardIds[i], cardUserId, cardLv, onLongClickCallback);
		}

		if (friend != null)
		{
			// The friend thumbnail is cloned from the first one only once; later calls reuse index
			// DECK_CARD_NUM.
			if(m_ThumList.Count <= DECK_CARD_NUM)
			{
				GameObject friendCard = UnityEngine.Object.Instantiate(m_ThumList[0].gameObject);
				GameHelper.AttachAndReset(m_ThumParent, friendCard.transform);
				BattleCardThum item = friendCard.GetComponent<BattleCardThum>();
				m_ThumList.Add(item);
			}

			// The friend card ignores onLongClickCallback; its long tap opens the card detail
			// screen for the friend's card and user, with MenuStageBattleSelect passed as the
			// screen id.
			m_ThumList[DECK_CARD_NUM].Init(cardList[friend.DisplayId], false, GameDataHub.GetCardCost(friend.DisplayId), friend.DisplayId, friend.UserId, friend.DeviceCode, (_mstCardId, _cardUserId) =>
				{
					// カード詳細画面へ遷移
					GameDataHub.TransitionToScreen(_mstCardId, _cardUserId, ScreenId.MenuStageBattleSelect, null, null);
				});
		}

		gameObject.SetActive(true);
	}

	/// <summary>
	/// ユニット編成への遷移ボタンが押された時
	/// </summary>
	public void OnGoUnitEdit()
	{
		if (m_GoUnitEditCallback != null)
		{
			m_GoUnitEditCallback();
		}
	}

	/// <summary>
	/// おすすめ呼び出しボタンが押された時
	/// </summary>
	public void OnRecommended()
	{
		if (m_AutoEditCallback != null)
		{
			// Passes the stored deck index so the handler knows which deck's button was pressed.
			m_AutoEditCallback(m_DeckIndex);
		}
	}

}
