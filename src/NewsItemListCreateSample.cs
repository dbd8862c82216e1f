/*
 * Builds a list of m_ItemCount items on Start through NewsItemListCreator, alternating item
 * heights of 202 for even and 152 for odd indices.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewsItemListCreateSample : MonoBehaviour
{
    private int m_ItemCount = 50;

    private void CreateList()
    {
        float totalHeight = 0F;
        // With 50 items, 25 even and 25 odd give 25×202 + 25×152 = 8850.
        for (int i = 0; i < m_ItemCount; i += 1)
        {
            if (i%2 == 0)
            {
                totalHeight += 202F;
            }
            else
            {
                totalHeight += 152F;
            }
        }
        m_NewsItemListCreator.Init(m_ItemCount, m_Item, OnUpdateItem, null, totalHeight);
    }

    private void OnUpdateItem(int index, GameObject item)
    {
        item.GetComponentInChildren<Text>().text = index.ToString();
        RectTransform rectTransform = item.GetComponent<RectTransform>();
        Vector2 size = rectTransform.sizeDelta;
        // Must use the same heights summed in CreateList, or the total passed to Init won't match
        // the items' sizes.
        if (index%2 == 0)
        {
            size.y = 202F;
        }
        else
        {
            size.y = 152F;
        }
        rectTransform.sizeDelta = size;
    }

    private void Start()
    {
        CreateList();
    }

    [SerializeField]
    RectTransform m_Item;

    [SerializeField]
    NewsItemListCreator m_NewsItemListCreator;
}
