/*
 * Shows one army's page in a paged story menu. Load fetches the background sprite of every
 * main-story chapter in every union, plus the chapter group's data, and returns a wait that ends
 * when all of them have called back. Init and SetPageState fill in the army name, crest and
 * underline color for a page index. ScrollPage fades the page out, moves it under a new root,
 * refills it and fades it back in. OnUpdateChapter needs the sprites from Load before it runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArmyPageItem : MonoBehaviour
{
    /// <summary>
    /// Fallback key looked up in m_BGSprites when no chapter is selected or a chapter has no
    /// background name.
    /// </summary>
    private const string DEFAULT_BG_NAME = "st_a_00001";

    [SerializeField, Header("--CanvasGroup")]
    private CanvasGroup m_CanvasGroup;
    [Header("--章選択グループ")]
    [SerializeField]
    private ChapterSelectGroup m_ChapterGroup;
    [SerializeField, Header("--軍名")]
    private Text m_ArmyName;
    [SerializeField, Header("--家紋画像")]
    private Image m_FamilyCrest;
    [SerializeField, Header("--軍名ライン画像")]
    private Image m_NameUnderLine;
    [SerializeField, Header("--章背景画像")]
    private UICrossFade m_ChapterImage;
    [Header("--章あらすじテキスト")]
    [SerializeField]
    private Text m_ChapterSummary;
    [SerializeField, Header("--家紋アトラス")]
    private UnityUIAtlas m_CrestAtlas;

    // 章選択時、ストーリー選択画面に遷移するコールバック
    private Action<StorySelectItem> m_OnClickStory;
    // スクロールエフェクトのコルーチン
    private Coroutine m_ScrollEffectCoroutine;
    // 背景画像
    private Dictionary<string, Sprite> m_BGSprites;
    /// <summary>
    /// Maps each background name to the asset key its loader returned, so OnDestroy can release it.
    /// </summary>
    private Dictionary<string, ulong> m_BGKeys;

    /// <summary>
    /// index
    /// </summary>
    public int pageIndex { get; private set; }
    /// <summary>
    /// ページ内の章管理グループ
    /// </summary>
    public ChapterSelectGroup chapterGroup { get { return m_ChapterGroup; } }
    /// <summary>
    /// アルファ値
    /// </summary>
    private float alpha
    {
        get { return m_CanvasGroup.alpha; }
        set { m_CanvasGroup.alpha = value; }
    }
    // スクロールエフェクト中か
    public bool isScrollEffecting { get { return m_ScrollEffectCoroutine != null; } }

    /// <summary>
    /// OnDestroy
    /// </summary>
    private void OnDestroy()
    {
        // Releases each asset key that a Load callback recorded, once per distinct background
        // name.
        foreach(var key in m_BGKeys.Values)
        {
            SpriteLoader.ReleaseResource2(key);
        }
    }

    #region スクロールエフェクトのコルーチン
    private IEnumerator ScrollEffectCoroutine(Transform pageRoot)
    {
        // Each fade takes 0.1 seconds. At 0.02 seconds per frame, the fade-out reaches alpha 0.4
        // after three frames and 0 after five.
        const float MAX_TIME = 0.1f;

        // スクロールで消える演出
        var time = 0.0f;
        while (time < MAX_TIME)
        {
            time += Time.deltaTime;
            var rate = 1.0f - Mathf.Clamp(time / MAX_TIME, 0, 1);
            alpha = rate;
            yield return null;
        }

        // Stories are hidden while the page is fully transparent, before it is moved and refilled
        // for the pageIndex that ScrollPage set.
        m_ChapterGroup.HideStory();

        // 親を移動
        transform.SetParent(pageRoot, false);

        // ページの状態をセットする
        SetPageState(pageIndex);

        // スクロールで再生される演出
        time = 0.0f;
        while (time < MAX_TIME)
        {
            time += Time.deltaTime;
            var rate = Mathf.Clamp(time / MAX_TIME, 0, 1);
            alpha = rate;
            yield return null;
        }

        // Clearing the field makes isScrollEffecting false. If ScrollPage stops this coroutine
        // early, the new coroutine overwrites the field instead.
        m_ScrollEffectCoroutine = null;
        yield break;
    }
    #endregion

    /// <summary>
    /// 章切り替えのコールバック
    /// </summary>
    /// <param name="item"></param>
    private void OnUpdateChapter(ChapterSelectItem item)
    {
        Sprite sprite = null;
        if (item != null)
        {
            // あらすじ
            var unitID = item.chapterData.Stories[0].PrimaryId;
            var data = MasterDataTable<StoryChapterMaster>.GetRecord(unitID.ToString());
            // 表示する画像を切り替える
            sprite = string.IsNullOrEmpty(data.ChapterBackgroundImage) ? m_BGSprites[DEFAULT_BG_NAME] : m_BGSprites[data.ChapterBackgroundImage];
            // あらすじ文
            m_ChapterSummary.text = data.ChapterDesc;
        }
        else
        {
            sprite = m_BGSprites[DEFAULT_BG_NAME];
        }

        // 章背景画像
        m_ChapterImage.CrossFade(sprite, 0.15f);
    }

    /// <summary>
    /// ページの状態をセットする
    /// </summary>
    /// <param name="_pageIndex"></param>
    private void SetPageState(int _pageIndex)
    {
        // 章選択グループの初期化
        m_ChapterGroup.Init(_pageIndex, OnUpdateChapter, m_OnClickStory);

        // 軍名
        var name = TextCatalog.GetText(TextCategory.Menu, string.Format("common_union_{0}", _pageIndex + 1), string.Empty);
        // Adds the army suffix at size 42 in rich text. For page 0 the name comes from text key
        // common_union_1.
        name += string.Format("<size=42>{0}</size>", TextCatalog.GetText(TextCategory.Menu, "common_army", string.Empty));
        // 軍名
        m_ArmyName.text = name;

        // 家紋
        m_FamilyCrest.sprite = GameDataHub.GetSymbolSprite(m_CrestAtlas, (uint)(_pageIndex + 1));

        // ユニオンカラー
        m_NameUnderLine.color = GameDataHub.RarityColors[_pageIndex];
    }

    /// <summary>
    /// 画像などの情報をセット
    /// </summary>
    public void Init(int _pageIndex, Action<StorySelectItem> onClickStory)
    {
        pageIndex = _pageIndex;
        m_OnClickStory = onClickStory;

        // Init loads no images. Load must finish before a chapter change picks a background.
        SetPageState(pageIndex);
    }

    /// <summary>
    /// 画像の読み込み
    /// </summary>
    /// <returns></returns>
    public CustomYieldInstruction Load()
    {
        // A repeat call returns null, which a coroutine treats as a one-frame wait.
        if (m_BGSprites != null)
        {
            return null;
        }
        m_BGSprites = new Dictionary<string, Sprite>();
        m_BGKeys = new Dictionary<string, ulong>();
        // 読み込みカウント
        var count = 0;

        // 背景
        for (int union = 0; union < GameDataHub.UserSession.DataRefs.Count; union++)
        {
            // 章一覧
            var chapters = StoryChapterMaster.CollectMainStoryChapters(GameDataHub.UserSession.DataRefs[union].MenuStoryId);
            // count tracks callbacks still pending. For two unions with 3 and 4 chapters it
            // reaches 7 here and 8 after the chapter group's increment, and the wait ends after
            // all 8 decrements.
            count += chapters.Count;
            for (int i = 0; i < chapters.Count; i++)
            {
                // キー
                var key = chapters[i].ChapterBackgroundImage;

                // 読み込み開始
                StartCoroutine(SpriteLoader.LoadBGSprite(key, (assetKey, type, asset) =>
                {
                    // key is declared inside the loop, so each callback writes its own chapter's
                    // entry. A repeated name is overwritten, but its callback still decrements
                    // count.
                    m_BGSprites[key] = asset;
                    m_BGKeys[key] = assetKey;

                    --count;
                }));
            }
        }

        ++count;
        chapterGroup.Load(() =>
        {
            --count;
        });

        // 待つんじゃよ
        return new WaitWhile(() => { return count > 0; });
    }

    /// <summary>
    /// ページめくり時
    /// </summary>
    /// <param name="_pageIndex"></param>
    /// <param name="pageRoot"></param>
    public void ScrollPage(int _pageIndex, Transform pageRoot)
    {
        pageIndex = _pageIndex;

        // 処理中のエフェクトコルーチンのキャンセル
        if (m_ScrollEffectCoroutine != null)
        {
            // Stopping leaves alpha where the old fade was. The new coroutine starts again from
            // that value's fade-out.
            StopCoroutine(m_ScrollEffectCoroutine);
        }

        // エフェクトコルーチンの開始
        m_ScrollEffectCoroutine = StartCoroutine(ScrollEffectCoroutine(pageRoot));
    }

    /// <summary>
    /// 再表示
    /// </summary>
    public void UpdatePage()
    {
        // 章選択グループの初期化
        m_ChapterGroup.Init(pageIndex, OnUpdateChapter, m_OnClickStory);
    }
}
