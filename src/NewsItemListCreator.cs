/*
 * Builds and recycles a fixed pool of m_MaxDispCount list items inside m_ContentRect for a
 * scrolling news list. Init sizes the content through ResizeContentI and instantiates the pool
 * from ItemTemplate. It lays the items out one after another, with m_ThresHold before the first
 * and m_Padding between them, then sets IsReady. Once ready, Update compares ScrollPosition with
 * ScrollOffset and moves items between the two ends of the VisibleItems linked list, keeping
 * FirstIndex, ScrollOffset and the list order in step. AddList grows or shrinks the content length
 * and can shift the content by the same amount.
 */
using UnityEngine;
using RectTransform = UnityEngine.RectTransform;

public class NewsItemListCreator : ItemListCreator
{
    /// <summary>
    /// 渡されたコンテンツの長さ（0なら要素のサイズから計算）
    /// </summary>
    private float m_ContentLength;

    /// <summary>
    /// 最後の要素を取得
    /// </summary>
    public float LastItemWidth
    {
        get
        {
            // Reads the last visible item's extent along the scroll axis and also stores it in
            // CachedItemSize, which is returned unchanged while VisibleItems is null.
            if (VisibleItems != null)
            {
                var v = CachedItemSize = m_Direction == ScrollDirection.Horizontal
                    ? VisibleItems.Last.Value.sizeDelta.x
                    : VisibleItems.Last.Value.sizeDelta.y;

                return v;
            }
            return CachedItemSize;
        }
    }

    /// <summary>
    /// 最初の要素を取得
    /// </summary>
    public float FirstItemWidth
    {
        get
        {
            // Same as LastItemWidth but for the head of VisibleItems; either getter overwrites the
            // shared CachedItemSize.
            if (VisibleItems != null)
            {
                var v = CachedItemSize = m_Direction == ScrollDirection.Horizontal
                    ? VisibleItems.First.Value.sizeDelta.x
                    : VisibleItems.First.Value.sizeDelta.y;

                return v;
            }
            return CachedItemSize;
        }
    }

    /// <summary>
    /// コンテンツの大きさを設定
    /// </summary>
    protected override void ResizeContentI()
    {
        var contentSize = m_ContentRect.sizeDelta;

        // Only the axis of m_Direction is changed. With ItemSize 100, m_Padding 10, DataCount 5
        // and m_ThresHold 20, a length of zero gives 110*5+20 = 570, while a given length of 400
        // gives 400+50+20 = 470.
        if (m_Direction == ScrollDirection.Horizontal)
        {
            if (m_ContentLength == 0)
                contentSize.x = (ItemSize + m_Padding) * DataCount + m_ThresHold;
            else
                contentSize.x = m_ContentLength + m_Padding * DataCount + m_ThresHold;
        }
        else
        {
            if (m_ContentLength == 0)
                contentSize.y = (ItemSize + m_Padding) * DataCount + m_ThresHold;
            else
                contentSize.y = m_ContentLength + m_Padding * DataCount + m_ThresHold;
        }

        m_ContentRect.sizeDelta = contentSize;
    }

    #region Unity Event Functions

    /// <summary>
    /// 描画UIの順序を決める
    /// </summary>
    protected override void Update()
    {
        // Nothing is recycled until Init has built the pool and set IsReady, because the loops
        // below read VisibleItems.
        if (!IsReady)
            return;

        // こちらはTopにくる判定
        if (ScrollPosition > 0)
            return;

        // 最初の要素がスクロール枠の外に出たら、末尾に移動
        while (ScrollPosition - ScrollOffset < -FirstItemWidth * 2)
        {
            // Each pass moves the head item to the tail: ScrollOffset drops by its width plus
            // padding, the item is rebound and placed next to the previous tail, and FirstIndex
            // advances. The loop repeats while the head lies more than two of its widths past the
            // view.
            ScrollOffset -= FirstItemWidth + m_Padding;

            var last = VisibleItems.Last.Value;
            var first = VisibleItems.First.Value;

            VisibleItems.RemoveFirst();
            VisibleItems.AddLast(first);
            // Runs before FirstIndex++ so the recycled item gets index FirstIndex +
            // m_MaxDispCount, the entry just after the current last one.
            SetItemActiveI(FirstIndex + m_MaxDispCount, first.gameObject);

            var anchoredPosition = last.anchoredPosition;

            if (m_Direction == ScrollDirection.Horizontal)
                anchoredPosition.x -= last.sizeDelta.x + m_Padding;
            else
                anchoredPosition.y -= last.sizeDelta.y + m_Padding;

            first.anchoredPosition = anchoredPosition;

            FirstIndex++;
        }

        // 最初の要素の上に隙間ができたら、最後の要素を先頭に移動
        while (ScrollPosition - ScrollOffset > 0)
        {
            // The reverse case: the tail item moves to the head and ScrollOffset grows by its
            // width plus padding. FirstIndex is decremented before binding, so the item shows the
            // entry just before the old first. It is then offset from the old head by its own size
            // plus padding.
            ScrollOffset += LastItemWidth + m_Padding;

            var first = VisibleItems.First.Value;
            var last = VisibleItems.Last.Value;

            VisibleItems.RemoveLast();
            VisibleItems.AddFirst(last);
            FirstIndex--;
            SetItemActiveI(FirstIndex, last.gameObject);

            var anchoredPosition = first.anchoredPosition;

            if (m_Direction == ScrollDirection.Horizontal)
                anchoredPosition.x += VisibleItems.First.Value.sizeDelta.x + m_Padding;
            else
                anchoredPosition.y += VisibleItems.First.Value.sizeDelta.y + m_Padding;

            last.anchoredPosition = anchoredPosition;
        }
    }
    #endregion

    #region Public Functions

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="_argCount">要素数</param>
    /// <param name="_prefab">表示用オブジェクトのプレハブ</param>
    /// <param name="_func">表示時に呼びだすメソッドの参照</param>
    /// <param name="_onComplete">初期化完了時に呼びだすメソッドの参照</param>
    /// <param name="_contentLength">コンテンツの長さ（0なら要素のサイズから計算）</param>
    public void Init(int _argCount, RectTransform _prefab, System.Action<int, GameObject> _func, System.Action _onComplete = null, float _contentLength = 0f)
    {
        ResetStateAtStart(_argCount, _prefab, _func);

        // Stored before ResizeContentI, which reads it to choose its formula.
        m_ContentLength = _contentLength;

        ResizeContentI();
        {
            // 先にPaddingを含めたサイズを入れておく
            // 表示用UIを配置するために使用する
            var set_pos = 0f;

            // Layout example with m_ThresHold 20, item size 100 and m_Padding 10: items start at
            // 20, 130 and 240 along the axis. Vertical lists use the negated value so items run
            // downward.
            for (var i = 0; i < m_MaxDispCount; i++)
            {
                var instance = Instantiate(ItemTemplate);

                // プレハブを有効にしてあげます
                _prefab.gameObject.SetActive(true);

                // 親に登録し、ローカル座標値は表示エリアの規定位置
                instance.SetParent(m_ContentRect.transform, false);
                instance.localScale = Vector3.one;

                // The threshold is added once, ahead of the first item only.
                if (i == 0) set_pos += m_ThresHold;
                instance.anchoredPosition = (m_Direction == ScrollDirection.Horizontal ? new Vector2(set_pos, 0f) : new Vector2(0f, -set_pos));

                // リストも含めて管理したほうが今後なにかと都合がいいかもしれない
                // 議論していただいた結果リストを用いて格納などして管理するようにしました
                VisibleItems.AddLast(instance);

                // The i-th pooled object starts bound to data index i.
                SetItemActiveI(i, instance.gameObject);

                // サイズはわかっているので、こちらで事前に計算しておきます
                set_pos += (m_Direction == ScrollDirection.Horizontal ? instance.sizeDelta.x : instance.sizeDelta.y);

                set_pos += m_Padding;
            }

            // 複製元のオブジェクトを隠す
            ItemTemplate.gameObject.SetActive(false);
        }

        // Set only after the pool is built, so Update starts recycling from here; _onComplete runs
        // afterwards.
        IsReady = true;

        if (_onComplete != null)
        {
            _onComplete();
        }
    }

    /// <summary>
    /// リストを指定した数だけ増減して更新
    /// </summary>
    /// <param name="_count"></param>
    public override void AddList(int _count, bool _keepPosition = false)
    {
        // The extra length counts ItemSize plus m_Padding per item.
        m_ContentRect.sizeDelta += m_Direction == ScrollDirection.Horizontal
            ? new Vector2((ItemSize + m_Padding) * _count, 0f)
            : new Vector2(0f, (ItemSize + m_Padding) * _count);

        // With ItemSize 100, m_Padding 10 and _count 3 the content grows by 330, and a negative
        // _count shrinks it by the same rule. When requested, the content's anchored position is
        // shifted by that same 330 along the scroll axis.
        if (_keepPosition)
        {
            // The content position along the scroll axis is read, shifted by the added
            // length.
            var first = (m_Direction == ScrollDirection.Horizontal ? m_ContentRect.anchoredPosition.x : m_ContentRect.anchoredPosition.y) + (ItemSize + m_Padding) * _count;

            m_ContentRect.anchoredPosition = m_Direction == ScrollDirection.Horizontal
                ? new Vector2(first, m_ContentRect.anchoredPosition.y)
                : new Vector2(m_ContentRect.anchoredPosition.x, first);
        }
    }
    #endregion
}
