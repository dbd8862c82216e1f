/*
 * Refreshes one page of a card grid: it waits for the initial thumbnail load, replaces any running
 * thumbnail-update coroutine with a new one, then shows and sets up one grid item per card, hides
 * the rest, and finally calls the completion callback.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class CardList : MonoBehaviour
{
    public IEnumerator UpdatePaging(List<UnitCard> _CardParamList , int PageCntPara ,
                                    List<System.Action<CardGridItem>> SelectListFunctions ,
                                    List<System.Action<CardGridItem>> KickListFunctions ,
                                    System.Action OnComplete)
    {
        m_CardParamList = _CardParamList;

        // The coroutine yields here until InitThumnailLoad finishes, before any grid item is
        // touched.
        yield return InitThumnailLoad(PageCntPara);

        if(m_ThumnailLoadUpdateCor != null)
        {
            // Stops the coroutine held in m_ThumnailLoadUpdateCor before starting a new one.
            StopCoroutine(m_ThumnailLoadUpdateCor);
        }

        m_ThumnailLoadUpdateCor = UpdateThumnailLoad(PageCntPara);

        if(m_ThumnailLoadUpdateCor != null)
        {
            StartCoroutine(m_ThumnailLoadUpdateCor);
        }
        var itemList = GetItemList();
        for (int i = 0; i < itemList.Count; ++i)
        {
            // Items past the card count are hidden. For example, with 10 items and 7 cards, items
            // 7 to 9 are deactivated.
            if(i >= _CardParamList.Count)
            {
                itemList[i].gameObject.SetActive(false);
                continue;
            }

            itemList[i].gameObject.SetActive(true);
            // A card with no entry in m_ThumnailDic gets a null thumbnail. Non-null callback lists
            // are indexed by i, so they need an entry for every shown card.
            UserListItemInit(itemList[i], i, _CardParamList[i],
                                            m_ThumnailDic.ContainsKey(_CardParamList[i].MstCardId) ? m_ThumnailDic[_CardParamList[i].MstCardId] : null ,
                                            SelectListFunctions!=null? SelectListFunctions[i]:null , 
                                            KickListFunctions!=null? KickListFunctions[i]:null);

        }

        // This runs only after every item has been shown or hidden.
        if (OnComplete != null)
            OnComplete();
    }
}
