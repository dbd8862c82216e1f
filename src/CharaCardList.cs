/*
 * Shows a paged list of a user's album cards. InitAlbum stores the selection callback, chooses
 * OnInitAlbumCard as the per-item initializer, and starts paging over the screen model's card
 * list. OnItemInit scales each item and passes it to that initializer. The card list field is read
 * by every item initialization.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharaCardList : PagingListBase<CardInfo>
{
	private Action<CardInfo> m_OnCardSelect;
	private Func<int, CardInfo, Action, IEnumerator> m_OnInitCard;
	private List<uint> m_CardIDs;
	private List<GameDataRecord> m_AlbumCardParams = new List<GameDataRecord>();

	private void OnDestroy()
	{
		AlbumRequester.DeleteCache();
	}

	public YieldInstruction InitAlbum(ScreenModel charaParam, Action<CardInfo> onCardSelect, Action onFinish = null)
	{
		// Stored before paging starts so each initialized card receives it as its click callback.
		m_OnCardSelect = onCardSelect;
		m_OnInitCard = OnInitAlbumCard;
		return StartCoroutine(InitAlbumCoroutine(charaParam, onFinish));
	}

	private IEnumerator InitAlbumCoroutine(ScreenModel charaParam, Action onFinish)
	{
		m_AlbumCardParams = charaParam.UserCards;
		// The page count comes from the number of user cards, and onFinish runs only after paging
		// has started.
		yield return StartPagingWithSetPage(m_AlbumCardParams.Count);
		if (onFinish != null)
		{
			onFinish();
		}
	}

	protected override IEnumerator OnItemInit(int index, CardInfo item, Action onFinish)
	{
		item.transform.localScale = Vector3.one * 0.288f;
		if (m_OnInitCard != null)
		{
			yield return StartCoroutine(m_OnInitCard(index, item, onFinish));
		}
	}

	private IEnumerator OnInitAlbumCard(int index, CardInfo item, Action onFinish)
	{
		// Slots past the end of the list are hidden, but onFinish below still runs for them.
		item.gameObject.SetActive(index < m_AlbumCardParams.Count);
		if (item.gameObject.activeSelf && !item.isInitialized && index < m_AlbumCardParams.Count)
		{
			uint num = 0u;
			bool isAwakeCharacterImage = false;
			// Takes the first record with a matching CardId. If ids repeat, for example two
			// records with id 5, both slots use the first record's IsAlbum.
			GameDataRecord apiCardObject = m_AlbumCardParams.FirstOrDefault((GameDataRecord gr) => gr.CardId == m_AlbumCardParams[index].CardId);
			if (apiCardObject != null)
			{
				num = apiCardObject.CardId;
				isAwakeCharacterImage = apiCardObject.IsAlbum;
			}
			uint key = num;
			// Master data is keyed by the id's decimal string. If no record is found, the card
			// still initializes with flags 0.
			CardData cardData = MasterDataTable<CardData>.GetRecord(key.ToString());
			int cardVisibilityFlags = 0;
			if (cardData != null && cardData.EvolutionType != 0)
			{
				cardVisibilityFlags = 2;
			}
			yield return item.InitSetCoroutine(num, cardVisibilityFlags);
			item.SetClickCallback(m_OnCardSelect);
			item.SetAlbumFlag(isAwakeCharacterImage);
		}
		onFinish();
	}
}
