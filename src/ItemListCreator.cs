/*
 * Shows a long list with a fixed pool of item objects cloned from a template, so only
 * m_MaxDispCount instances exist whatever the data count. Init sizes the content to hold every
 * row, lays the pool out from the start and binds each item through the caller's callback. After
 * that, Update watches the scroll position and moves items from one end of the pool to the other,
 * rebinding each to its new data index. VisibleItems, FirstIndex and ScrollOffset together track
 * which data index each pooled item shows, and Update does nothing until Init has set IsReady.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ItemListCreator : MonoBehaviour
{
    public ItemListCreator.ScrollDirection m_Direction;
    /// <summary>
    /// Scroll position at which the pool layout was last shifted; it moves by one stride (item size
    /// plus padding) for each recycled item.
    /// </summary>
    protected float ScrollOffset;
    /// <summary>
    /// Data index shown by the head of VisibleItems; it can go below zero if ScrollPosition rises
    /// above zero.
    /// </summary>
    protected int FirstIndex;
    protected int DataCount;
    [SerializeField] protected int m_MaxDispCount = 16;
    [SerializeField] protected RectTransform m_ContentRect;
    [SerializeField] protected ScrollRect m_ScrollRect;
    [SerializeField] protected float m_ThresHold;
    [SerializeField] protected float m_Padding;
    [SerializeField] protected float m_Bottom;
    /// <summary>
    /// Pooled items ordered by data index, head first; Update relies on this order, not on sibling
    /// order under the content.
    /// </summary>
    protected LinkedList<RectTransform> VisibleItems = new LinkedList<RectTransform>();
    protected RectTransform ItemTemplate;
    /// <summary>
    /// -1 marks the size as not yet read from the template.
    /// </summary>
    protected float CachedItemSize = -1;
    private System.Action<int, GameObject> m_OnUpdateItem;
    private bool m_HideOutOfRange = true;
    protected bool IsReady;

    protected virtual void Update()
    {
        if (!this.IsReady)
        {
            return;
        }
        // Forward recycling moves the head item past the tail once the position is more than two
        // strides below ScrollOffset. With item 100 and padding 10, a position of -221 moves one
        // item and sets ScrollOffset to -110; then -111 is not below -220, so the loop stops.
        while (ScrollPosition - ScrollOffset < (-ItemSize - m_Padding) * 2f)
        {
	        ScrollOffset -= (ItemSize + m_Padding);
            RectTransform rect = this.VisibleItems.First.Value;
            this.VisibleItems.RemoveFirst();
            this.VisibleItems.AddLast(rect);
            // Places the item one pool length past the old head: stride 110, 16 items and
            // FirstIndex 0 give 1760, the slot of data index 16.
            float offset = (ItemSize + m_Padding) * m_MaxDispCount + (ItemSize + m_Padding) * FirstIndex;
            rect.anchoredPosition = (m_Direction == ScrollDirection.Horizontal) ? new Vector2(offset + m_ThresHold, 0f) : new Vector2(0f, -offset - m_ThresHold);
            this.SetItemActiveI(FirstIndex + m_MaxDispCount, rect.gameObject);
            this.FirstIndex++;
        }
        // Backward recycling starts as soon as the position rises above ScrollOffset, while
        // forward recycling waits for two strides, so a small scroll back and forth does not move
        // an item every frame.
        while (ScrollPosition - ScrollOffset > 0f) {
            ScrollOffset += (ItemSize + m_Padding);
            RectTransform rect = this.VisibleItems.Last.Value;
            this.VisibleItems.RemoveLast();
            this.VisibleItems.AddFirst(rect);
            // FirstIndex is decremented before positioning because the moved item becomes the new
            // head.
            FirstIndex--;
            float offset = (ItemSize + m_Padding) * FirstIndex;
            rect.anchoredPosition = (m_Direction == ScrollDirection.Horizontal) ? new Vector2(offset + m_ThresHold, 0f) : new Vector2(0f, -offset - m_ThresHold);
            this.SetItemActiveI(this.FirstIndex, rect.gameObject);
        }
    }

    /// <summary>
    /// Children come back in sibling order, which recycling does not change; it is not the data
    /// order held in VisibleItems.
    /// </summary>
    public List<GameObject> GetContents()
    {
        List<GameObject> list = new List<GameObject>();
        if (this.m_ScrollRect.content.childCount != 0)
        {
            for (int i = 0; i < this.m_ScrollRect.content.childCount; i++)
            {
                list.Add(this.m_ScrollRect.content.GetChild(i).gameObject);
            }
        }
        return list;
    }

    /// <summary>
    /// Sets ItemTemplate, which ItemSize needs for layout, but leaves CachedItemSize alone, so a
    /// size read from an earlier template stays in use.
    /// </summary>
    protected void ResetStateAtStart(int dataCount, RectTransform itemTemplate, System.Action<int, GameObject> onUpdateItem)
    {
        ScrollOffset = 0f;
        FirstIndex = 0;
        IsReady = false;
        // Clears whatever the ScrollRect's content pointed at before it is reassigned below; Unity
        // defers Destroy, so old items remain children until the frame ends.
        this.ListClear();
        if (this.m_Direction == ScrollDirection.Horizontal)
        {
            // 0 is the left end horizontally and 1 the top vertically, matching FirstIndex 0 and
            // ScrollOffset 0.
            this.m_ScrollRect.horizontalNormalizedPosition = 0f;
        }
        else
        {
            this.m_ScrollRect.verticalNormalizedPosition = 1f;
        }
        this.VisibleItems.Clear();
        this.VisibleItems = new LinkedList<RectTransform>();

        this.DataCount = dataCount;
        this.ItemTemplate = itemTemplate;
        this.m_OnUpdateItem = onUpdateItem;

        this.m_ScrollRect.horizontal = (this.m_Direction == ScrollDirection.Horizontal);
        this.m_ScrollRect.vertical = (this.m_Direction == ScrollDirection.Vertical);
        this.m_ScrollRect.content = this.m_ContentRect;
    }

    public float ScrollPosition
    {
        // Negated for vertical so that on both axes the value falls as the list moves forward
        // (content x decreasing, or content y increasing).
        get { return (this.m_Direction == ScrollDirection.Horizontal) ? m_ContentRect.anchoredPosition.x : -m_ContentRect.anchoredPosition.y; }
    }

    /// <summary>
    /// Grows the content by addCount strides and raises DataCount; pooled items keep their current
    /// bindings until Update next moves them.
    /// </summary>
    public virtual void AddList(int addCount, bool moveContent = false)
    {
        // += adds the full vector, so only the axis being extended gets a non-zero component.
        this.m_ContentRect.sizeDelta += (m_Direction == ScrollDirection.Horizontal)
            ? new Vector2(((ItemSize + m_Padding) * addCount), 0f)
            : new Vector2(0f, ((ItemSize + m_Padding) * addCount));
        this.DataCount += addCount;
        if (moveContent)
        {
            // With moveContent, the anchored position on the scroll axis is raised by the added
            // length, e.g. 3 rows at stride 110 add 330.
            float num = (m_Direction == ScrollDirection.Horizontal)
                ? this.m_ContentRect.anchoredPosition.x + ((ItemSize + m_Padding) * addCount)
                : this.m_ContentRect.anchoredPosition.y + ((ItemSize + m_Padding) * addCount);
            this.m_ContentRect.anchoredPosition = (m_Direction == ScrollDirection.Horizontal)
                ? new Vector2(num, this.m_ContentRect.anchoredPosition.y)
                : new Vector2(this.m_ContentRect.anchoredPosition.x, num);
        }
    }

    public virtual void AddList(int addCount, bool moveContent, System.Action onComplete)
    {
        // onComplete runs synchronously once the first overload returns.
        AddList(addCount, moveContent);
        if (onComplete != null)
        {
            onComplete();
        }
    }

    /// <summary>
    /// Row bound that a paging screen records once a page comes back empty.
    /// </summary>
    public ListLimit limit = new ListLimit();

    public class ListLimit
    {
        public int Max;
    }

    /// <summary>
    /// Brings the first shown row back into view.
    /// </summary>
    public virtual void SetFocusItem()
    {
        // Scrolls so FirstIndex's row sits at the start, with MoveItem's clamp applied.
        MoveItem(FirstIndex);
    }

    public virtual void Init(int dataCount, RectTransform itemTemplate, System.Action<int, GameObject> onUpdateItem, System.Action onComplete = null, bool hideOutOfRange = true)
    {
        ResetStateAtStart(dataCount, itemTemplate, onUpdateItem);
        m_HideOutOfRange = hideOutOfRange;
        this.ResizeContentI();
        // Creates m_MaxDispCount items whatever DataCount is; surplus items get indexes past the
        // data, and SetItemActiveI decides whether they show.
        for (int i = 0; i < m_MaxDispCount; i++)
        {
            RectTransform item = Object.Instantiate<RectTransform>(this.ItemTemplate);
            itemTemplate.gameObject.SetActive(true);
            item.SetParent(this.m_ContentRect.transform, false);
            item.localScale = Vector3.one;

            // Both branches give the same result at i = 0: stride times i plus m_ThresHold, so
            // stride 110 and m_ThresHold 20 put item 3 at 350 (y -350 vertically).
            if (i == 0)
            {
	            item.anchoredPosition = (m_Direction == ScrollDirection.Horizontal) ? new Vector2(ItemSize * i + m_ThresHold, 0f) : new Vector2(0f, -ItemSize * i - m_ThresHold);
            }
            else
            {
	            item.anchoredPosition = (m_Direction == ScrollDirection.Horizontal) ? new Vector2((ItemSize + m_Padding) * i + m_ThresHold, 0f) : new Vector2(0f, (-ItemSize - m_Padding) * i - m_ThresHold);
            }

            this.VisibleItems.AddLast(item);
            this.SetItemActiveI(i, item.gameObject);
        }

        // The clones' active state comes from SetItemActiveI; only the template is hidden here.
        this.ItemTemplate.gameObject.SetActive(false);
        IsReady = true;
        if (onComplete != null)
        {
            onComplete();
        }
    }

    public UtilScrollRectEx GetScrollRectEx()
    {
        return this.m_ScrollRect.GetComponent<UtilScrollRectEx>();
    }

    public float ItemSize
    {
        get
        {
            // Reads the template's size on the scroll axis once; while no template is set, the
            // getter returns the cached -1.
            if ((this.ItemTemplate != null) && GameHelper.ApproximatelyEqual(this.CachedItemSize, -1f, 0.001f))
            {
                return this.CachedItemSize = (m_Direction == ScrollDirection.Horizontal) ? this.ItemTemplate.sizeDelta.x : this.ItemTemplate.sizeDelta.y;
            }
            return this.CachedItemSize;
        }
    }

    public virtual void MoveItem(int index)
    {
        float position = (this.m_Direction == ScrollDirection.Horizontal)
            ? (ItemSize + m_Padding) * index
            : this.m_ContentRect.anchoredPosition.x + (ItemSize + m_Padding) * index;
        // The clamp uses the size along the scroll axis, so it bounds scrolling to content size
        // minus viewport size.
        Rect viewRect = this.m_ScrollRect.GetComponent<RectTransform>().rect;
        float maxPosition = (this.m_Direction == ScrollDirection.Horizontal)
            ? this.m_ContentRect.rect.width - viewRect.width
            : this.m_ContentRect.rect.height - viewRect.height;
        // Only the upper bound is clamped: horizontally, index 5 at stride 110 gives 550, and a
        // 1000-wide content in a 600-wide viewport clamps it to 400.
        if (maxPosition < position)
        {
            position = maxPosition;
        }
        // Horizontal content goes to negative x and vertical to positive y, matching the sign
        // convention of ScrollPosition.
        this.m_ContentRect.anchoredPosition = (this.m_Direction == ScrollDirection.Horizontal)
            ? new Vector2(-position, this.m_ContentRect.anchoredPosition.y)
            : new Vector2(this.m_ContentRect.anchoredPosition.x, position);
    }

    public virtual void ListClear()
    {
        if (this.m_ScrollRect.content.childCount != 0)
        {
            // childCount stays fixed during the loop because Destroy takes effect only at the end
            // of the frame.
            for (int i = 0; i < this.m_ScrollRect.content.childCount; i++)
            {
                Destroy(this.m_ScrollRect.content.GetChild(i).gameObject);
            }
        }
    }

    protected virtual void SetItemActiveI(int index, GameObject item)
    {
        // When m_HideOutOfRange is false, out-of-range indexes reach the callback, so it must
        // accept indexes below 0 or at DataCount and above.
        if (index < 0 || index >= DataCount)
        {
            if (m_HideOutOfRange)
            {
                item.SetActive(false);
                return;
            }
        }
        item.SetActive(true);
        if (this.m_OnUpdateItem != null)
        {
            this.m_OnUpdateItem(index, item);
        }
    }

    protected virtual void ResizeContentI()
    {
        Vector2 sizeDelta = this.m_ContentRect.sizeDelta;
        if (this.m_Direction == ScrollDirection.Horizontal)
        {
            // Covers every row and the padding between rows, plus the leading m_ThresHold and
            // trailing m_Bottom, with no padding after the last row: item 100, padding 10, 5 rows,
            // threshold 20 and bottom 30 give 590.
            sizeDelta.x = (ItemSize + m_Padding) * DataCount + m_ThresHold + m_Bottom - m_Padding;
        }
        else
        {
            sizeDelta.y = (ItemSize + m_Padding) * DataCount + m_ThresHold + m_Bottom - m_Padding;
        }
        this.m_ContentRect.sizeDelta = sizeDelta;
    }

    /// <summary>
    /// Vertical is the zero value, so m_Direction defaults to it.
    /// </summary>
    public enum ScrollDirection
    {
        Vertical,
        Horizontal
    }    
}
