/*
 * Builds and runs the chapter list for one main story page. Load fetches the banners for every
 * page's chapters once, and Init then fills a pool of chapter rows sized for the largest page. A
 * single story sub-panel is moved under whichever row is open. Clicking a row plays an animated
 * open or close while a touch guard blocks input, and m_AnimCoroutine both marks an animation in
 * progress and keeps a second one from starting. Load must be called before Init, because Init
 * reads the banner cache that Load creates.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 章選択メニューで使用する編成を管理するクラス
/// </summary>
public class ChapterSelectGroup : MonoBehaviour
{

    [SerializeField, Header("--ボタン管理用")]
    MenuButtonGroup m_ButtonGroup;
    [SerializeField, Header("--章項目プレハブ")]
    ChapterSelectItem m_ChapterItemPrefab;
    [SerializeField, Header("--スクロール機能")]
    ScrollRect m_ScrollRect;
    [SerializeField, Header("--話選択グループ")]
    StorySelectGroup m_StoryGroup;
    /// <summary>
    /// Compared with the per-frame horizontal touch movement after scaling by Time.deltaTime, so it
    /// acts as a speed in pixels per second; for example, 600 at 60 fps gives a threshold of 10
    /// pixels per frame.
    /// </summary>
    [SerializeField, Header("--横スクロールしてる時にリストスクロールを止める速度")]
    float m_ScrollIgnoreSpeed;

    public StorySelectGroup storyGroup
    {
        get { return m_StoryGroup; }
    }

    /// <summary>表示するメインストーリーの番号</summary>
    public int pageIndex
    {
        get;
        private set;
    }

    public StoryMenuInfo mainStory
    {
        // Only valid after Init has set pageIndex to an index inside DataRefs.
        get { return GameDataHub.UserSession.DataRefs[this.pageIndex]; }
    }

    /// <summary>オブジェクト生成情報</summary>
    ComponentPool<ChapterSelectItem> m_Items;

    System.Action<StorySelectItem> m_OnSelectStory;
    System.Action<ChapterSelectItem> m_OnSelectChapter;

    /// <summary>現在開いてる章</summary>
    ChapterSelectItem m_OpeningItem;

    /// <summary>演出用コルーチン</summary>
    Coroutine m_AnimCoroutine;

    /// <summary>バナー画像キャッシュ</summary>
    Dictionary<string, Sprite> m_BannerSprites;
    /// <summary>
    /// Holds the loader key for each banner file name, so OnDestroy can release every loaded
    /// banner.
    /// </summary>
    Dictionary<string, ulong> m_BannerKeys;


    void Start()
    {
        m_ButtonGroup.onClickEvent += OnClickCapter;
        StartCoroutine(ScrollControllCoroutine());

        if (TutorialManager.IsTutorialIncomplete)
        {
            m_ScrollRect.vertical = false;
        }
    }

    /// <summary>読み込んだバナーを解放</summary>
    void OnDestroy()
    {
        foreach (ulong key in m_BannerKeys.Values)
        {
            SpriteLoader.ReleaseResource2(key);
        }
    }


    /// <summary>
    /// 横スクロール時は縦スクロールを止めるコルーチン
    /// </summary>
    IEnumerator ScrollControllCoroutine()
    {
        Vector2 prev, cur, diff;

        if (!SingletonMonoBehaviour<InputManager>.HasInstance)
        {
            yield break;
        }

        // Seeding both samples with the same position makes the first frame's difference zero.
        cur = InputManager.GetTouchPos(0);
        prev = cur;

        while (true)
        {
            prev = cur;

            cur = InputManager.GetTouchPos(0);
            diff = cur - prev;

            // Only a held touch counts. Any frame whose sideways movement is over the threshold
            // disables the whole ScrollRect, and it re-enables on the first frame below it.
            if (InputManager.IsTouchDown(0) && Mathf.Abs(diff.x) > m_ScrollIgnoreSpeed * Time.deltaTime)
            {
                m_ScrollRect.enabled = false;
            }
            else
            {
                m_ScrollRect.enabled = true;
            }

            yield return null;
        }
    }

    /// <summary>
    /// 章が選択された時の動作
    /// </summary>
    void OnClickCapter(int index)
    {
        // 演出中は何もしない
        if (m_AnimCoroutine != null)
        {
            // Clicks are dropped until the running open or close animation clears m_AnimCoroutine.
            return;
        }

        // 一度開いたものを閉じる動作
        if (m_OpeningItem == m_Items[index])
        {
            // Clicking the row that is already open closes it and reports null as the selected
            // chapter.
            SoundManager.PlaySE(3, false);
            CloseStory();

            if (m_OnSelectChapter != null)
            {
                m_OnSelectChapter.Invoke(null);
            }

            return;
        }

        // 選択された要素を選択状態にする
        SoundManager.PlaySE(2, false);
        // Keeping the handle blocks further clicks until ShowStoryCoroutine clears it at its end.
        m_AnimCoroutine = StartCoroutine(ShowStoryCoroutine(m_Items[index]));
    }

    /// <summary>話を表示するための演出</summary>
    IEnumerator ShowStoryCoroutine(ChapterSelectItem item)
    {
        var storyRect = m_StoryGroup.rectTransform;

        ScreenManager.TouchGuardEnabled = true;
        // The old row's shrink is started but not awaited, so it plays at the same time as the new
        // row's growth.
        if (m_OpeningItem != null)
        {
            // 前に開いてたグループをたたむ
            yield return m_StoryGroup.Close();

            // 前に開いてた項目をリサイズ
            m_OpeningItem.ResizeAnime(item.baseHeight, TweenHelper.EaseType.OutQuad);
        }

        // 開いてる項目を更新
        m_OpeningItem = item;

        // Listeners hear of the new chapter before its grow animation runs.
        if (m_OnSelectChapter != null)
        {
            m_OnSelectChapter.Invoke(m_OpeningItem);
        }

        // サイズを変えつつリサイズ
        yield return item.ResizeAnime(item.baseHeight + storyRect.sizeDelta.y, TweenHelper.EaseType.OutQuad);

        // 親変更
        SetStoryGroupRoot(item);

        // グループを開く
        m_StoryGroup.Open(item, OnClickStory);

        ScreenManager.TouchGuardEnabled = false;

        // Clearing the handle lets OnClickCapter accept clicks again.
        m_AnimCoroutine = null;
    }

    /// <summary>話を閉じるための演出</summary>
    IEnumerator CloseStoryCoroutine(ChapterSelectItem item)
    {
        ScreenManager.TouchGuardEnabled = true;

        // 前に開いてたグループをたたむ
        yield return m_StoryGroup.Close();

        // 前に開いてた項目をリサイズ
        yield return item.ResizeAnime(item.baseHeight, TweenHelper.EaseType.OutQuad);

        ScreenManager.TouchGuardEnabled = false;

        m_AnimCoroutine = null;
    }

    /// <summary>親変更</summary>
    void SetStoryGroupRoot(ChapterSelectItem item)
    {
        var storyRect = m_StoryGroup.rectTransform;

        // 親変更
        storyRect.SetParent(item.rectTransform, false);
        storyRect.anchoredPosition = Vector2.zero;
        // Sets the width offset to zero and keeps the panel's current height, which the row
        // resizes use as its extra height.
        storyRect.sizeDelta = new Vector2(0, storyRect.sizeDelta.y);
    }

    /// <summary>話が選択された時の動作</summary>
    void OnClickStory(StorySelectItem storyItem)
    {
        (m_OnSelectStory ?? (n => { }))(storyItem);
    }


    /// <summary>
    /// 非同期ロードを開始する
    /// </summary>
    public YieldInstruction Load(System.Action onFinish)
    {
        // A repeat call returns null and does not invoke onFinish; the caches are created only on
        // the first call.
        if(m_BannerSprites != null)
        {
            return null;
        }
        m_BannerSprites = new Dictionary<string, Sprite>();
        m_BannerKeys = new Dictionary<string, ulong>();

        return StartCoroutine(LoadCoroutine(onFinish));
    }

    /// <summary>
    /// 非同期読み込み開始
    /// </summary>
    IEnumerator LoadCoroutine(System.Action onFinish)
    {
        int reqCount = 0;

        for (int i = 0; i < GameDataHub.UserSession.DataRefs.Count; i++)
        {
            var list = StoryChapterMaster.CollectMainStoryChapters(GameDataHub.UserSession.DataRefs[i].MenuStoryId);
            // The count is raised for a whole page before its loads start, and each load callback
            // lowers it by one. The wait below ends when every request has answered. Chapters
            // sharing a file name each count once and overwrite the same cache entry.
            reqCount += list.Count;
            // バナー画像を読み込む
            foreach (var model in list)
            {
                string fileName = model.ChapterListImage;
                StartCoroutine(SpriteLoader.LoadBGSprite(fileName, (key, handle, data) =>
                {
                    m_BannerSprites[fileName] = data;
                    m_BannerKeys[fileName] = key;
                    --reqCount;
                }));
            }
        }

        // リソースの読み込み待機
        yield return new WaitWhile(() => reqCount > 0);

        if (onFinish != null)
        {
            onFinish();
        }
    }


    /// <summary>
    /// 表示する情報を初期化
    /// <summary>
    public void Init(int _pageIndex,
            System.Action<ChapterSelectItem> onSelectChapter, System.Action<StorySelectItem> _onSelectStory)
    {
        this.pageIndex = _pageIndex;
        this.m_OnSelectChapter = onSelectChapter;
        this.m_OnSelectStory = _onSelectStory;

        // オブジェクト生成
        if (m_Items == null)
        {
            // The pool is built once with the largest chapter count of any page, so later Init
            // calls for other pages reuse the same rows.
            int maxItemsCount = 0;
            for (int i = 0; i < GameDataHub.UserSession.DataRefs.Count; i++)
            {
                if (maxItemsCount < GameDataHub.UserSession.DataRefs[i].Chapters.Count)
                {
                    maxItemsCount = GameDataHub.UserSession.DataRefs[i].Chapters.Count;
                }
            }


            // 最大要素数で生成
            m_Items = new ComponentPool<ChapterSelectItem>(
                m_ChapterItemPrefab, maxItemsCount, m_ScrollRect.content, false);

            // ボタンごと更新
            m_ButtonGroup.ResetChildReference();
        }

        // Ends as the highest row index with a visible chapter, and stays 0 when no chapter is
        // shown.
        int lastOpendIndex = 0;

        // 情報を更新
        for (int i = 0; i < m_Items.Count; i++)
        {
            if (i < mainStory.Chapters.Count)
            {
                // A chapter is shown when at least one of its stories is in a lock state other
                // than NotOpen.
                if (mainStory.Chapters[i].Stories.Count(s => s.LockState != StoryMenuInfo.StoryLockType.NotOpen) > 0)
                {
                    // The banner name comes from the master record for the chapter's first story.
                    // If that file was not cached by Load, the row gets a null banner.
                    uint storyId = mainStory.Chapters[i].Stories[0].PrimaryId;
                    var storyModel = MasterDataTable<StoryChapterMaster>.GetRecord(storyId.ToString());

                    Sprite banner = null;

                    // 既に読み込んでる場合は取り出す
                    if (m_BannerSprites.ContainsKey(storyModel.ChapterListImage))
                    {
                        banner = m_BannerSprites[storyModel.ChapterListImage];
                    }

                    // アクティブにして設定をセット
                    m_Items[i].gameObject.SetActive(true);
                    m_Items[i].Init(pageIndex, i, banner);
                    lastOpendIndex = i;
                    continue;
                }
            }

            // 表示しない要素は非アクティブにする
            m_Items[i].gameObject.SetActive(false);
        }

        // Opens the last visible chapter at once, without animation.
        ShowStory(lastOpendIndex);

        // オブジェクトの設定を初期化
        StartCoroutine(ResetScrollCoroutine());
    }

    /// <summary>スクロールする位置を初期化して更新</summary>
    IEnumerator ResetScrollCoroutine()
    {
        // Waits one frame before setting the position. Zero is the bottom of the vertical range.
        yield return null;

        m_ScrollRect.verticalNormalizedPosition = 0;
    }

    /// <summary>
    /// 開いてる章を閉じる
    /// <summary>
    public void CloseStory()
    {
        if (m_OpeningItem == null)
        {
            return;
        }

        if (m_AnimCoroutine != null)
        {
            // A running open animation is stopped and replaced by the close.
            StopCoroutine(m_AnimCoroutine);
        }

        m_AnimCoroutine = StartCoroutine(CloseStoryCoroutine(m_OpeningItem));
        // The open row is cleared at once, so GetOpeningItem returns null while the close
        // animation is still playing.
        m_OpeningItem = null;
    }

    /// <summary>
    /// 指定した章を開く
    /// <summary>
    void ShowStory(int index)
    {
        // 親を変更する
        SetStoryGroupRoot(m_Items[index]);
        // Show is the instant counterpart of the animated Open used in ShowStoryCoroutine.
        m_StoryGroup.Show(m_Items[index], OnClickStory);

        // リサイズしておく
        m_Items[index].Resize(m_Items[index].baseHeight + m_StoryGroup.rectTransform.sizeDelta.y);
        m_OpeningItem = m_Items[index];

        // 開いたことを通知
        if (m_OnSelectChapter != null)
        {
            m_OnSelectChapter.Invoke(m_OpeningItem);
        }
    }


    /// <summary>話を閉じる</summary>
    public void HideStory()
    {
        if (m_OpeningItem == null)
        {
            return;
        }

        // Closes at once, without animation. It leaves m_AnimCoroutine untouched and does not
        // notify the chapter callback.
        m_StoryGroup.Hide();

        // リサイズしておく
        m_OpeningItem.Resize(m_OpeningItem.baseHeight);
        m_OpeningItem = null;
    }

    /// <summary>
    /// Returns null when no chapter is open.
    /// </summary>
    public ChapterSelectItem GetOpeningItem()
    {
        return m_OpeningItem;
    }
}
