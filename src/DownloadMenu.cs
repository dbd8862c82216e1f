/*
 * Runs a loading screen while assets download: it starts an AssetDownloader, turns the reported
 * progress ratio into a label and a gauge fill, and pages through tips from the TipsMaster table
 * on an auto-advance timer. A sequence coroutine runs first. It waits for the tips master data,
 * creates the downloader, picks a display mode (a random one when asked), builds the page pool and
 * shows a tip. The Start* methods depend on that setup, because they use the downloader and
 * pendingSource that it assigns. A static instance, set in Awake and cleared on destroy, backs the
 * static visibility queries, and isVisible decides whether sound effects play.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public partial class DownloadMenu : MonoBehaviour {
	public const string BUSHO_INTRODUCTION_FORMAT = "busho_{0}_introduction";
	public const string HINT_FORMAT = "hint_{0}";

    /// <summary>
    /// Used both as the reset value of the auto-advance timer and as the wait, after setup, before
    /// updateCompleteCB is called.
    /// </summary>
    private const float autoScrollDelay = 15.0f;
	/// <summary>
	/// Set in Awake and set back to null in OnDestroy or ReleaseHandles; the static queries read
	/// it.
	/// </summary>
	private static DownloadMenu instance = null;

	/// <summary>
	/// In Hint mode, every page takes its image from spriteCache under this one key rather than
	/// under a character id.
	/// </summary>
	private const uint hintImageKey = 9001;

	[SerializeField][Header("--DL進捗表記")]
	private Text m_DLPercentage;
	
	[SerializeField][Header("--DL進捗ゲージ")]
	private UIGauge m_DLGauge;

	[SerializeField][Header("--DL中テキスト")] 
	private Text m_LoadingText;

	[Header("--キャラ紹介のチップスプレハブ")]
	[SerializeField] private TipsPageItem m_CharaTipsPrefab;
	[Header("--ヒント紹介のチップスプレハブ")]
	[SerializeField] private TipsPageItem m_HintTipsPrefab;
	[Header("--チップスページの親")]
	[SerializeField] private PagingGrid m_TipsPage;

	[SerializeField][Header("--ルートオブジェ")] 
	private GameObject m_Root;
	
	// ヒントデータリスト
	private List<TipsMaster> currentEntries;
	// ページング
	private ComponentPool<TipsPageItem> tipPool;
	
	// 現在表示している項目のインデックス
	private int currentIndex;
	/// <summary>
	/// Holds CharaId keys in Chara mode and hintImageKey in Hint mode; the Bind methods index it
	/// directly, so a missing key throws KeyNotFoundException.
	/// </summary>
	private Dictionary<uint, Sprite> spriteCache = new Dictionary<uint, Sprite>();
	/// <summary>
	/// Each stored value is passed to SpriteLoader.ReleaseResource2 when the object is destroyed.
	/// </summary>
	private Dictionary<uint, ulong> assetHandles = new Dictionary<uint, ulong>();

	// 現在のモード
	private DisplayMode menuType;

	// ダウンロードマネージャー
	private AssetDownloader downloader;

	/// <summary>
	/// Null sends the Start* methods down the cache download path; otherwise this state drives
	/// StartDownloadFlow.
	/// </summary>
	private MenuState pendingSource;

	/// <summary>
	/// 完了時のコールバック
	/// </summary>
	private System.Action onComplete;

	// 自動スクロールまでの残り時間
	private float autoScrollTimer;

	// 表示切り替えフラグ
    private bool isVisible = true;

    /// <summary>
    /// Deactivates the root outright, whereas Hide and HideOffscreen only move it; isVisible is
    /// left unchanged here.
    /// </summary>
    public void SetDispEnable(bool enabled)
    {
        m_Root.SetActive(enabled);
    }

    public static bool HasInstance
    {
        get
        {
            return instance != null;
        }
    }

    public static bool IsInstanceAlive()
    {
        return instance != null;
    }

    public static bool InstanceExists()
    {
        return instance != null;
    }

    public static bool InstanceAvailable()
    {
        return instance != null;
    }

    private void Awake()
    {
        instance = this;
    }

    private void SetInstance()
    {
        instance = this;
    }

    /// <summary>
    /// Subscribed to m_TipsPage.OnPageChanged by the sequence coroutine. It pushes the timer out to
    /// the long delay so auto-advance holds off after a page change.
    /// </summary>
    private void OnTipsPageChanged()
    {
        SetLongAutoScroll();

        if (isVisible)
        {
            SoundManager.PlaySE(5u, true);
        }
    }

    private void OnTipsPageDismissed()
    {
        SetLongAutoScroll();

        if (isVisible)
        {
            SoundManager.PlaySE(8u, false);
        }
    }

    private void ResetScrollAndSound()
    {
        ResetAutoScroll();

        if (isVisible)
        {
            SoundManager.PlaySE(4u, false);
        }
    }

    // ページを指定して開く
    public void SetPage(int pageIndex)
    {
        // While the page animation is running the request is dropped, not queued.
        if (m_TipsPage.IsMoving)
        {
            return;
        }
        
        // pageIndex is not range-checked; a value outside currentEntries throws when the entry is
        // read.
        currentIndex = pageIndex;
        m_TipsPage.SetPage(m_TipsPage.CurrentPage);
        BindTipItemFull(tipPool[m_TipsPage.CurrentPage], currentEntries[currentIndex]);
    }

    // システム開始時の呼び出し
    public YieldInstruction Init(System.Action completeCB, System.Action updateCompleteCB = null, DisplayMode mode = DisplayMode.Random)
    {
        // Both Init overloads forward to DownloadRoutine, whose parameter order differs from
        // DownloadSequenceRoutine's.
        return StartCoroutine(DownloadRoutine(completeCB, null, mode, updateCompleteCB));
    }

    // システム開始時の呼び出し
    public YieldInstruction Init(MenuState data, System.Action completeCB, System.Action updateCompleteCB = null, DisplayMode mode = DisplayMode.Random)
    {
        return StartCoroutine(DownloadRoutine(completeCB, data, mode, updateCompleteCB));
    }

    public YieldInstruction StartRandomDownload(System.Action completeCB, System.Action updateCompleteCB = null, DisplayMode mode = DisplayMode.Random)
    {
        return StartCoroutine(DownloadSequenceRoutine(null, completeCB, updateCompleteCB, mode));
    }

    public YieldInstruction StartSourceSequence(MenuState data, System.Action completeCB, System.Action updateCompleteCB = null, DisplayMode mode = DisplayMode.Random)
    {
        return StartCoroutine(DownloadSequenceRoutine(data, completeCB, updateCompleteCB, mode));
    }

	public void StartLoadScreen(AssetDownloader.DownloadMode operateMethod = AssetDownloader.DownloadMode.Normal)
	{
		// ダウンロード中はスリープさせない
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Chooses between the cache download and the MenuState-driven flow; the two paths also get
		// different completion callbacks.
		if (pendingSource == null)
		{
			downloader.StartDownloadFromCache(OnLoadCompleteAlt, RelayBottleProgress, operateMethod);
		}
		else
		{
			downloader.StartDownloadFlow(pendingSource, OnDownloadFinished, RelayBottleProgress, operateMethod);
		}
		// The loading-text loop runs as its own coroutine alongside the download.
		StartCoroutine(ShowAfterLoadRoutine());
	}

	// ダウンロードを開始する
	public void StartDL(AssetDownloader.DownloadMode operateMethod = AssetDownloader.DownloadMode.Normal)
	{
		// ダウンロード中はスリープさせない
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (pendingSource == null)
		{
			downloader.StartDownloadFromCache(OnDownloadFinished, RelayPercentProgress, operateMethod);
		}
		else
		{
			downloader.StartDownloadFlow(pendingSource, OnDownloadFinished, RelayPercentProgress, operateMethod);
		}
		StartCoroutine(LoadRoutine());
	}

	public void StartIntroDownload(AssetDownloader.DownloadMode operateMethod = AssetDownloader.DownloadMode.Normal)
	{
		// ダウンロード中はスリープさせない
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (pendingSource == null)
		{
			downloader.StartDownloadFromCache(OnScrollFinished, RelayPercentProgress, operateMethod);
		}
		else
		{
			// With a pending source, this path reports progress in MB and finishes through
			// OnDownloadReady; the cache path shows a percentage and finishes through
			// OnScrollFinished.
			downloader.StartDownloadFlow(pendingSource, OnDownloadReady, RelaySizeProgress, operateMethod);
		}
		StartCoroutine(ShowRoutine());
	}

	public void StartBackgroundDownload(AssetDownloader.DownloadMode operateMethod = AssetDownloader.DownloadMode.Normal)
	{
		// ダウンロード中はスリープさせない
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		if (pendingSource == null)
		{
			downloader.StartDownloadFromCache(OnScrollFinished, RelayPercentProgress, operateMethod);
		}
		else
		{
			downloader.StartDownloadFlow(pendingSource, OnScrollFinished, RelaySizeProgressLate, operateMethod);
		}
		StartCoroutine(ShowRoutine());
	}

	// ダウンロード画面の更新
	private void UpdateDownloadPercent(float ratio)
	{
		// The cast truncates: ratio 0.987 gives 98.7, which becomes 98 and shows "98%"; only ratio
		// 1 reaches "100%".
		int expValue = (int)(ratio * 100.0f);
		m_DLPercentage.text = string.Format("{0}%", expValue);
		m_DLGauge.Amount = ratio;
	}

	private void RelayPercentProgress(float ratio)
	{
		UpdateDownloadPercent(ratio);
	}

	// ダウンロードの進捗(MB表記)
	private void RelaySizeProgress(float ratio)
	{
		UpdateSizeProgress(ratio);
	}

	// ダウンロードの進捗(MB表記)
	private void RelaySizeProgressAlt(float ratio)
	{
		UpdateSizeProgress(ratio);
	}

	// ダウンロードの進捗(MB表記)
	private void RelaySizeProgressLate(float ratio)
	{
		UpdateSizeProgress(ratio);
	}

	private void RelayBottleProgress(float ratio)
	{
		UpdateBottleProgress(ratio);
	}

	// ダウンロードの進捗(MB表記)
	private void UpdateSizeProgress(float ratio)
    {
        // Scales the ratio by 616 and truncates: ratio 0.5 gives 308 and shows "308 MB".
        int expValue = (int)(ratio * 616.0f);
        m_DLPercentage.text = string.Format("{0} MB", expValue);
        m_DLGauge.Amount = ratio;
    }

    private void UpdateFileProgress(float ratio)
    {
        int expValue = (int)(ratio * 1123.0f);
        m_DLPercentage.text = string.Format("file:///", expValue);
        m_DLGauge.Amount = ratio;
    }

    private void UpdateBottleProgress(float ratio)
    {
        // Scales by 855 and truncates: ratio 0.5 gives 427.5, which becomes 427 and sets the label
        // to "skp_icon_bottle_427".
        int expValue = (int)(ratio * 855.0f);
        m_DLPercentage.text = string.Format("skp_icon_bottle_{0}", expValue);
        m_DLGauge.Amount = ratio;
    }

    // ダウンロード終了後のコールバック
    private void OnDownloadFinished(bool _)
    {
        // The bool result is ignored; success and failure start the same closing sequence.
        StartCoroutine(CloseRoutine());
    }

    // ダウンロード終了後のコールバック
    private void OnDownloadReady(bool _)
    {
        StartCoroutine(CloseRoutine());
    }

    // ダウンロード終了後のコールバック
    private void OnLoadCompleteAlt(bool _)
	{
		StartCoroutine(CloseAfterRoutine());
	}

    private void OnScrollFinished(bool _)
	{
		StartCoroutine(ScrollRoutine());
	}

	// ダウンロード準備コルーチン
	private IEnumerator DownloadSequenceRoutine(MenuState source, System.Action completeCB, System.Action updateCompleteCB, DisplayMode mode)
    {
		// The completion callback is only stored here; this coroutine itself calls only
		// updateCompleteCB.
		onComplete = completeCB;
		pendingSource = source;

		// マスターデータを読み込む
		if (MasterDataTable<TipsMaster>.IsLoaded() == false)
		{
			// Loading is started only when the table is not loaded yet; WaitUntil then checks
			// IsLoaded once per frame, so an already loaded table passes through at once.
			MasterDataTable<TipsMaster>.LoadAsync(MasterLoadManager.MasterCategory.eAreaMission, "確認", true, null);
		}
		yield return new WaitUntil(MasterDataTable<TipsMaster>.IsLoaded);

		// A new downloader is created on each run; the Start* methods call it, so they must come
		// after this line.
		downloader = new AssetDownloader();

        // プログレスバーを空にする
		m_DLGauge.Amount = 0;
		CommonUI.Hide();

		// Random.Range with ints excludes the upper bound, so the random mode is one of the values
		// 0 to 4.
		menuType = mode == DisplayMode.Random ? (DisplayMode)Random.Range(0, 5) : mode;
        currentEntries = TipsMaster.FindActiveByKind((int)menuType, true);
        // The pages are built only after the DoDownload coroutine has finished.
        yield return StartCoroutine(RefreshRoutine());

		// Creates four pooled pages under m_TipsPage. Only Chara and Hint modes select a prefab;
		// any other mode passes null.
		BuildPagePoolWide();
		// The lower bound of Random.Range is 0 and the upper bound is excluded, so any entry,
		// including the first, can be chosen as the starting tip.
		SelectTip(Random.Range(0, currentEntries.Count));
		// Each run of this coroutine adds one more subscription.
		m_TipsPage.OnPageChanged += OnTipsPageChanged;

        // プログレスバーを満杯にする
		UpdateDownloadPercent(1);

		// The long timer keeps auto-advance from firing during the fixed wait below.
		SetLongAutoScroll();
        yield return new WaitForSeconds(autoScrollDelay);

		// 更新完了コールバックを呼び出し
		if(updateCompleteCB != null)
			updateCompleteCB();
	}

	// ダウンロード準備コルーチン
	private IEnumerator StartDownloadRoutine(MenuState source, System.Action completeCB, System.Action updateCompleteCB, DisplayMode mode)
	{
		// Differs from DownloadSequenceRoutine in its master-load arguments, its CommonUI call,
		// the second argument to FindActiveByKind, the coroutine it waits on, its starting index
		// and its timer reset.
		onComplete = completeCB;
		pendingSource = source;

		// マスターデータを読み込む
		if (MasterDataTable<TipsMaster>.IsLoaded() == false)
		{
			MasterDataTable<TipsMaster>.LoadAsync(MasterLoadManager.MasterCategory.eMissionrequirement, "アプリを終了しますか？", false, null);
		}
		yield return new WaitUntil(MasterDataTable<TipsMaster>.IsLoaded);

		downloader = new AssetDownloader();

		// プログレスバーを空にする
		m_DLGauge.Amount = 0;
		CommonUI.DeactivateRootNow();

		menuType = mode == DisplayMode.Random ? (DisplayMode)Random.Range(0, 5) : mode;
		currentEntries = TipsMaster.FindActiveByKind((int)menuType, false);
		yield return StartCoroutine(ReloadRoutine());

		BuildPagePoolWide();
		// The lower bound here is 1, so the first entry is never the starting tip.
		SelectTip(Random.Range(1, currentEntries.Count));
		m_TipsPage.OnPageChanged += OnTipsPageChanged;

		// プログレスバーを満杯にする
		UpdateDownloadPercent(1);

		// The timer equals the wait below, so auto-advance fires at about the time
		// updateCompleteCB runs.
		ResetAutoScroll();
		yield return new WaitForSeconds(autoScrollDelay);

		// 更新完了コールバックを呼び出し
		if(updateCompleteCB != null)
			updateCompleteCB();
	}

	private IEnumerator IntroRoutine()
	{
		// These wrappers hand back the LoadingTextLoop enumerator, and StartCoroutine runs it.
		return LoadingTextLoop();
	}

	private IEnumerator LoadRoutine()
	{
		return LoadingTextLoop();
	}

	private IEnumerator ShowRoutine()
	{
		return LoadingTextLoop();
	}

	private IEnumerator ShowAfterLoadRoutine()
	{
		return LoadingTextLoop();
	}

	private IEnumerator HideAfterRoutine()
	{
		// These wrappers return the DoDownload enumerator; the setup coroutines wait on it.
		return DoDownload();
	}

	private IEnumerator RefreshRoutine()
	{
		return DoDownload();
	}

	private IEnumerator ReloadRoutine()
	{
		return DoDownload();
	}

	private IEnumerator ScrollRoutine()
	{
		// Every download-finished callback ends up here and runs RunDownloadSequence.
		return RunDownloadSequence();
	}

	private IEnumerator ResetRoutine()
	{
		return RunDownloadSequence();
	}

	private IEnumerator CloseAfterRoutine()
	{
		return RunDownloadSequence();
	}

	private IEnumerator CloseRoutine()
	{
		return RunDownloadSequence();
	}

	// 次のヒントを表示する（手動）
	public void ShiftPage(int direction)
	{
		if (m_TipsPage.IsMoving)
		{
			return;
		}

		// Mathf.Sign returns 1 for zero, so direction 0 moves forward; -3 becomes -1.
		direction = (int)Mathf.Sign(direction);
		// Repeat wraps both ways: with 5 entries, index 4 + 1 gives 0 and index 0 - 1 gives 4.
		currentIndex = (int)Mathf.Repeat(currentIndex + direction, currentEntries.Count);
		m_TipsPage.ShiftPage(direction);
		BindTipItemFull(tipPool[m_TipsPage.CurrentPage], currentEntries[currentIndex]);
	}

	// 次のヒントを表示する（タッチ）
	public void ShiftPageAndRefresh(int direction)
	{
		if (m_TipsPage.IsMoving)
		{
			return;
		}

		direction = (int)Mathf.Sign(direction);
		currentIndex = (int)Mathf.Repeat(currentIndex + direction, currentEntries.Count);
		m_TipsPage.ShiftPage(direction);
		// The touch variant fills the slot at the sibling index and uses the preview binding,
		// which sets no image in Hint mode.
		BindTipItemPreview(tipPool[m_TipsPage.GetSiblingIndex()], currentEntries[currentIndex]);
	}

	private void BindTipItemFull(TipsPageItem page, TipsMaster hintData)
	{
		page.Init(hintData);
		// Chara mode uses the sprite for each character and Hint mode uses one shared sprite;
		// other modes show only what Init sets.
		if (menuType == DisplayMode.Chara)
		{
			page.SetCharaImage(spriteCache[hintData.CharaId]);
		}
		else if (menuType == DisplayMode.Hint)
		{
			page.SetCharaImage(spriteCache[hintImageKey]);
		}
	}

	private void BindTipItem(TipsPageItem page, TipsMaster hintData)
	{
		page.Init(hintData);
		if (menuType == DisplayMode.Chara)
		{
			page.SetCharaImage(spriteCache[hintData.CharaId]);
		}
	}

	private void BindTipItemPreview(TipsPageItem page, TipsMaster hintData)
	{
		page.Init(hintData);
		if (menuType == DisplayMode.Chara)
		{
			page.SetCharaImage(spriteCache[hintData.CharaId]);
		}
	}

	/// <summary>
	/// タイマーをリセットする。
	/// </summary>
	public void ResetAutoScroll()
	{
        // The next auto-advance comes after the short delay.
        autoScrollTimer = autoScrollDelay;
    }

	public void SetLongAutoScroll()
	{
		// Far longer than autoScrollDelay, so auto-advance is held off well beyond the short
		// delay.
		autoScrollTimer = 770f;
	}

	private void Update()
    {
		// 適度に自動スクロールをさせる
        if( autoScrollTimer > 0 )
        {
            autoScrollTimer -= Time.deltaTime;

            // If the page is still moving at that moment, ShiftPage returns early and the advance
            // is not retried.
            if( autoScrollTimer <= 0 )
            {
				ShiftPage(1);
			}
        }
    }

	/// <summary>
	/// 表示状態を変更する。
	/// </summary>
	public void Show()
    {
		// Besides moving the root back into place, this restarts the main menu BGM and keeps the
		// screen awake.
		isVisible = true;
		m_Root.transform.localPosition = new Vector3(0, 0, 0);

		SoundManager.PlayBGM(AppStrings.SceneId.MainMenu);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// The root is moved away rather than deactivated, so it keeps updating; clearing isVisible
	/// mutes the page sound effects.
	/// </summary>
	public void HideOffscreen()
	{
		isVisible = false;
		m_Root.transform.localPosition = new Vector3(443, 1618, 824);
	}

	public void ShowAtCorner()
	{
		isVisible = true;
		m_Root.transform.localPosition = new Vector3(403, 1701, 1838);
	}

	public void Hide()
	{
		isVisible = false;
		// Hide also leaves the root active and only moves it, as HideOffscreen does.
		m_Root.transform.localPosition = new Vector3(0, 5000, 0);
	}

	/// <summary>
	/// シーンによっては非表示にするためのコールバック登録
	/// </summary>
	/// <param name="display"></param>
	public void SetRootActive(bool display)
	{
		m_Root.SetActive(display);
	}

    // ヒントデータ更新
    public void SelectTip(int index)
    {
		// Like SetPage, the call is ignored while a page animation runs.
		if (m_TipsPage.IsMoving)
		{
			return;
		}

		currentIndex = index;
		m_TipsPage.MovePage(m_TipsPage.CurrentPage);
		BindTipItemPreview(tipPool[m_TipsPage.GetSiblingIndex()], currentEntries[currentIndex]);
	}

	private void ReleaseHandles()
	{
		// The same release as OnDestroy; the dictionary keeps its entries afterwards.
		foreach( ulong handle in assetHandles.Values )
		{
			SpriteLoader.ReleaseResource2(handle);
		}
		instance = null;
	}

	private void OnDestroy()
    {
        foreach( ulong handle in assetHandles.Values )
        {
            SpriteLoader.ReleaseResource2(handle);
        }
        instance = null;
    }

	/// <summary>
	/// Returns true when no instance exists. IsVisibleOrMissing behaves the same way, while
	/// IsVisibleInstance returns false in that case.
	/// </summary>
	public static bool IsShowing()
    {
        if(HasInstance == false)
        {
            return true;
        }

        return instance.isVisible;
	}

	public static bool IsVisibleOrMissing()
	{
		if(InstanceAvailable() == false)
		{
			return true;
		}

		return instance.isVisible;
	}

	public static bool IsVisibleInstance()
    {
        if(InstanceExists() == false)
        {
            return false;
        }

        return instance.isVisible;
    }

	private void BuildPagePoolCompact()
	{
		TipsPageItem prefab = null;
		switch (menuType)
		{
			case DisplayMode.Chara:
				prefab = m_CharaTipsPrefab;
				break;
			case DisplayMode.Hint:
				prefab = m_HintTipsPrefab;
				break;
		}
		// A two-page pool; the last argument is false here and true in BuildPagePoolWide.
		tipPool = new ComponentPool<TipsPageItem>(prefab, 2, m_TipsPage.transform, false);
	}
	
	private void BuildPagePoolWide()
	{
		TipsPageItem prefab = null;
		switch (menuType)
		{
			case DisplayMode.Chara:
				prefab = m_CharaTipsPrefab;
				break;
			case DisplayMode.Hint:
				prefab = m_HintTipsPrefab;
				break;
		}
		tipPool = new ComponentPool<TipsPageItem>(prefab, 4, m_TipsPage.transform, true);
	}
}
