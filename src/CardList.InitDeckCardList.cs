/*
 * Coroutine that fills a card grid. For gacha lists it first loads an item sprite for each card
 * whose AcquisitionType is 3, then waits for the first thumbnail batch and restarts the background
 * thumbnail loader. The item creator then gets a per-index callback that binds each cell to its
 * card, thumbnail and callbacks, and only then do the display refresh and end callback run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CardList : MonoBehaviour {
	public IEnumerator InitDeckCardList(List<UnitCard> cardParamList, int initThumnailLoadCount, List<Action<CardGridItem>> initCallbackList, List<Action<CardGridItem>> onLongClickCallbackList, Action createEndCallback) {
		m_CardParamList = cardParamList;
		ThumnailUpdateEvent = null;
		m_CardListThumResourceKeyList = new List<ulong>();
		if (m_IsGacha) {
			// Sized to the card list so slot i matches card i; other cards' slots stay null.
			m_MaxLimitBreakItemThumnails = new Sprite[cardParamList.Count];
			for (int i = 0; i < cardParamList.Count; ++i) {
				if (cardParamList[i].AcquisitionType != 3)
					continue;
				// Only the first item of each card is used, and the handle is released once the
				// sprite is stored.
				yield return StartCoroutine(SpriteLoader.LoadItemSprite(cardParamList[i].GetItemList[0].MstItemId, (key, handle, sprite) => {
					m_MaxLimitBreakItemThumnails[i] = sprite;
					handle.ReleaseHandle();
				}));
			}
		}
		yield return InitThumnailLoad(initThumnailLoadCount);
		// Stopping the earlier enumerator before starting keeps two loaders from running at once.
		if (m_ThumnailLoadUpdateCor != null) {
			StopCoroutine(m_ThumnailLoadUpdateCor);
		}
		m_ThumnailLoadUpdateCor = UpdateThumnailLoad(initThumnailLoadCount);
		if (m_ThumnailLoadUpdateCor != null) {
			StartCoroutine(m_ThumnailLoadUpdateCor);
		}
		m_ItemListCreator.Init(cardParamList.Count, m_CardGridItemRect, (index, itemObject) => {
			// Indices outside the card list hide the cell instead of binding it.
			if (index < 0 || index >= cardParamList.Count) {
				itemObject.SetActive(false);
				return;
			}
			itemObject.SetActive(true);
			CardGridItem item = itemObject.GetComponent<CardGridItem>();
			// The thumbnail is null until the card's id is in m_ThumnailDic; non-null callback
			// lists are indexed like cardParamList, so they must be at least as long.
			UserListItemInit(item, index, cardParamList[index], m_ThumnailDic.ContainsKey(cardParamList[index].MstCardId) ? m_ThumnailDic[cardParamList[index].MstCardId] : null, initCallbackList != null ? initCallbackList[index] : null, onLongClickCallbackList != null ? onLongClickCallbackList[index] : null);
		}, null, true);
		OnDispChange(false);
        if (createEndCallback != null) {
            createEndCallback();
        }
    }
}
