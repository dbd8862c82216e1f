/*
 * Rebinds the card list to a new set of cards: it stores the list, clears thumbnail update
 * handlers, waits for the first thumbnail load from loadIndex, then restarts the background
 * loader. The item creator then gets a binding callback that hides slots outside the list and
 * fills the rest with card data and any cached thumbnail.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class CardList : MonoBehaviour
{
    public virtual IEnumerator SetupCardList(List<UnitCard> cardParamList, System.Action<CardGridItem> stepCallback = null, System.Action onLoadEnd = null, int loadIndex = 0, System.Action<int, CardGridItem> onItemBound = null, List<System.Action<CardGridItem>> initCallbacks = null, List<System.Action<CardGridItem>> clickCallbacks = null)
    {
        m_CardParamList = cardParamList;
        ThumnailUpdateEvent = null;

        m_CardListThumResourceKeyList = new List<ulong>();
        // The yield waits for this load to finish before the loader and grid start.
        yield return InitThumnailLoad(loadIndex);

        // Stops any earlier run of the loader before starting the new one, so only one
        // background loader advances.
        if (m_ThumnailLoadUpdateCor != null)
        {
            StopCoroutine(m_ThumnailLoadUpdateCor);
        }
        m_ThumnailLoadUpdateCor = UpdateThumnailLoad(loadIndex);
        if (m_ThumnailLoadUpdateCor != null)
        {
            StartCoroutine(m_ThumnailLoadUpdateCor);
        }

        m_ItemListCreator.Init(
            cardParamList.Count, m_CardGridItemRect,
            (idx, obj) =>
            {
                // A slot asked for idx 10 with ten cards falls outside the list and is hidden.
                if (idx < 0 || idx >= cardParamList.Count)
                {
                    obj.SetActive(false);
                }
                else
                {
                    obj.SetActive(true);
                    var item = obj.GetComponent<CardGridItem>();
                    // When given, both callback lists are read at idx, so each needs an entry for
                    // every card; an uncached thumbnail binds as null.
                    UserListItemInit(
                        item,
                        idx,
                        cardParamList[idx],
                        m_ThumnailDic.ContainsKey(cardParamList[idx].MstCardId) ? m_ThumnailDic[cardParamList[idx].MstCardId] : null,
                        initCallbacks != null ? initCallbacks[idx] : null,
                        clickCallbacks != null ? clickCallbacks[idx] : null);
                    onItemBound?.Invoke(idx, item);
                }
            }
            ,
            null,
            true);

        OnDispChange(false);
        onLoadEnd?.Invoke();
    }
}
