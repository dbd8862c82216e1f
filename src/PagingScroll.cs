/*
 * Pages a ScrollRect horizontally, treating each child of its content's GridLayoutGroup as one
 * page. SetPage jumps there at once and MovePage eases there with a coroutine tween; both clamp
 * the index, update CurrentPage and raise PageChanged. A drag stops any snap in progress, and
 * releasing it starts SnapToPage, which waits for inertia to slow, then moves to the nearest page.
 * Awake must run before the other methods, since it caches the ScrollRect, the grid and the page
 * pitch.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// ※ContentにGridLayoutGroupが必要
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class PagingScroll : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    /// <summary>
    /// currentPageが更新に呼ばれる
    /// </summary>
    public event Action PageChanged;

    /// <summary>
    /// Snap started at drag end, kept so the next drag can stop it before it moves the content.
    /// </summary>
    private Coroutine _snappingCoroutine;
    /// <summary>
    /// Running tween; each new tween stops the previous one so two never write the position at
    /// once.
    /// </summary>
    private Coroutine _tempCoroutine;

    public ScrollRect Scroller { get; private set; }
    private RectTransform Content => Scroller.content;
    public GridLayoutGroup GridLayout { get; private set; }

    /// <summary>
    /// Distance between page positions; stays 0 if Awake finds no GridLayoutGroup.
    /// </summary>
    public float ItemPitch { get; private set; }

    public int CurrentPage { get; private set; }
    /// <summary>ページの総数</summary>
    public int PageCount => GridLayout.transform.childCount;

    /// <summary>
    /// Compared with the content's movement in a single frame, not a per-second speed.
    /// </summary>
    [Header("--センタリングを開始するスクロール速度")]
    [SerializeField] private float startCenteringSpeed = 8f;
    [Header("--センタリングにかかる時間")]
    [SerializeField] private float centeringTime = 0.2f;

    /// <summary>
    /// Editorで初期化される際に呼ばれる
    /// </summary>
    private void Reset()
    {
        startCenteringSpeed = 0.8f;
        centeringTime = 0.2f;
    }

    /// <summary>
    /// instantiate後に呼ばれるメソッド
    /// </summary>
    private void Awake()
    {
        // 必要なコンポーネントをキャッシュ
        Scroller = GetComponent<ScrollRect>();
        GridLayout = Content.GetComponent<GridLayoutGroup>();
        if (GridLayout != null)
        {
            // For example, cell width 300 and spacing 20 give a pitch of 320.
            ItemPitch = GridLayout.cellSize.x + GridLayout.spacing.x;
        }
        else
        {
            Debug.LogError("not found GridLayoutGroup");
        }

        // 左端のページを表示
        SetPage(0);
    }

    /// <summary>
    /// 指定したページにスクロール
    /// </summary>
    /// <param name="page"></param>
    public void SetPage(int page)
    {
        // page値を補正
        page = Mathf.Clamp(page, 0, PageCount - 1);
        Content.anchoredPosition = GetAnchoredAbsPos(page);
        CurrentPage = page;
        PageChanged?.Invoke();
    }

    /// <summary>
    /// ページ移動してほしいときに外部から呼ぶメソッド
    /// </summary>
    /// <param name="page"></param>
    /// <returns></returns>
    public YieldInstruction MovePage(int page)
    {
        // page値を補正
        page = Mathf.Clamp(page, 0, PageCount - 1);
        // CurrentPage and the event change immediately, before the tween finishes.
        YieldInstruction inst = TweenToPage(page);
        CurrentPage = page;
        PageChanged?.Invoke();
        return inst;
    }

    /// <summary>
    /// スクロールが始まった時に呼ばれるイベント
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (_snappingCoroutine != null)
        {
            StopCoroutine(_snappingCoroutine);
        }
    }

    /// <summary>
    /// スクロール終了時
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        _snappingCoroutine = StartCoroutine(SnapToPage());
    }

    private void Start()
    {
    }

    private YieldInstruction TweenToPage(int page)
    {
        if (_tempCoroutine != null)
        {
            StopCoroutine(_tempCoroutine);
        }

        var startPos = Content.anchoredPosition;
        var endPos = GetAnchoredAbsPos(page);

        // Eases from the position at call time to the target over centeringTime, leaving y
        // unchanged.
        _tempCoroutine = StartCoroutine(TweenHelper.IAENOHHLJEI(centeringTime, TweenHelper.EaseType.OutQuad, x => Content.anchoredPosition = Vector2.Lerp(startPos, endPos, x), null));
        return _tempCoroutine;
    }

    /// <summary>
    /// 指定した座標を求める（anchorは0.5,0.5）
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private Vector2 GetAnchoredAbsPos(int index)
    {
        // Page n sits at x = -n × pitch, so with pitch 320 page 2 is at -640.
        float pagePos = -index * ItemPitch;

        Vector2 anchoredAbsPos = new Vector2(pagePos, Content.anchoredPosition.y);

        return anchoredAbsPos;
    }

    /// <summary>
    /// currentPageに応じてスクロールする
    /// </summary>
    /// <returns></returns>
    private IEnumerator SnapToPage()
    {
        Vector2 tempPos = Vector2.zero;

        // Note: ScrollRect's movement type must be unrestricted
        while (true)
        {
            tempPos = Content.anchoredPosition;
            // Waits one frame so the movement over that frame can be measured.
            yield return null;

            // content本体の移動する速度(スクロールが終っているか)を判定してから次の処理に移る
            if (Vector2.Distance(tempPos, Content.anchoredPosition) < startCenteringSpeed) break;
        }

        // scrollを停止
        Scroller.StopMovement();

        // Subtracting half a pitch and truncating toward zero picks the nearest page: pitch 100
        // and x -230 give -2.8, so index -2; x -140 gives -1.9, so index -1.
        float tempX = (Content.anchoredPosition.x - ItemPitch / 2) / ItemPitch;
        int index = (int)tempX;

        // Negated because page positions are negative; waits for the tween to end.
        yield return MovePage(-index);
        yield return null;

        // Stopping again clears any velocity left from the tween.
        Scroller.StopMovement();
    }
}
