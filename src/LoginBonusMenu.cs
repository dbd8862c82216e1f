/*
 * Fetches the player's login bonus data from the server and decides whether to show it or move on
 * to another scene. Each entry point resets the base menu, hides the letter and the shared UI,
 * then calls RequestLoginBonus. The Route methods share one pattern: they set the touch guard,
 * parse the payload into LoginBonusGroups, and either load a fixed scene when no bonus list has
 * entries or store the parsed groups in pendingResponse and start ResponseRoutine. The loaded
 * sprite and its id sit in one shared slot (cachedIcon, cachedIconId) that the Cache methods fill
 * and the Release methods free.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class LoginBonusMenu : BaseMenu
{
	/// <summary>
	/// Three list prefabs, one per kind of bonus group, all placed under m_GroupRoot.
	/// </summary>
	[Header("--通常ログボ一覧プレハブ")]
	[SerializeField] private LoginBonusGroup m_NormalGroupPrefab;

	[Header("--初心者ログボ一覧プレハブ")]
	[SerializeField] private LoginBonusGroup m_BeginnerGroupPrefab;

    [Header("--特別ログボ一覧プレハブ")]
    [SerializeField] private LoginBonusGroup m_SpecialGroupPrefab;
	
	[Header("--ログボ一覧オブジェの親")]
	[SerializeField] private RectTransform m_GroupRoot;

    [Header("--背景画像")]
    [SerializeField] private Image m_BGImage;

	[Header("--獲得時用項目プレハブ")]
	[SerializeField] private LoginBonusItem m_ItemPrefab;

	[Header("--手紙")]
	[SerializeField] private RewardLetter m_Letter;

	[Header("--CanvasGroup")]
	[SerializeField] private CanvasGroup m_CanvasGroup;

	private LoginBonusGroup currentGroup;
	/// <summary>
	/// Parsed groups waiting to be shown; a Route method sets this just before it starts
	/// ResponseRoutine.
	/// </summary>
	private LoginBonusGroups pendingResponse;
	private bool isReady;

    /// <summary>
    /// One slot for every icon kind: each Cache method overwrites it, so only the sprite loaded
    /// most recently can be released.
    /// </summary>
    private Sprite cachedIcon;
    private ulong cachedIconId;

    /// <summary>
    /// This and the next two entry points run the same steps, so any change here must be copied to
    /// both.
    /// </summary>
    public void OnEnterScreen(Dictionary<string, object> parameters)
    {
        base.Init(parameters);
        m_Letter.Hide();
        CommonUI.Hide();
        RequestLoginBonus();
    }

    public void OnShowAndRequest(Dictionary<string, object> parameters)
    {
        base.Init(parameters);
        m_Letter.Hide();
        CommonUI.Hide();
        RequestLoginBonus();
    }

    public void OnShowLocal(Dictionary<string, object> parameters)
    {
        base.Init(parameters);
        m_Letter.Hide();
        CommonUI.Hide();
        RequestLoginBonus();
    }

    /// <summary>
    /// Stores the sprite and its id as a pair so that a Release method can free it by id later; the
    /// handle argument is not kept.
    /// </summary>
    private void CacheRewardIcon(ulong id, AssetHandle handle, Sprite sprite)
    {
        cachedIcon = sprite;
        cachedIconId = id;
    }

    private void CacheMedalIcon(ulong id, AssetHandle handle, Sprite sprite)
    {
        cachedIcon = sprite;
        cachedIconId = id;
    }

    private void CacheStampIcon(ulong id, AssetHandle handle, Sprite sprite)
    {
        cachedIcon = sprite;
        cachedIconId = id;
    }

    private void CacheBannerIcon(ulong id, AssetHandle handle, Sprite sprite)
    {
        cachedIcon = sprite;
        cachedIconId = id;
    }

    private void CacheTitleIcon(ulong id, AssetHandle handle, Sprite sprite)
    {
        cachedIcon = sprite;
        cachedIconId = id;
    }

    private void CacheBadgeIcon(ulong id, AssetHandle handle, Sprite sprite)
    {
        cachedIcon = sprite;
        cachedIconId = id;
    }

    private void CacheFrameIcon(ulong id, AssetHandle handle, Sprite sprite)
    {
        cachedIcon = sprite;
        cachedIconId = id;
    }

    private void CacheCardIcon(ulong id, AssetHandle handle, Sprite sprite)
    {
        cachedIcon = sprite;
        cachedIconId = id;
    }

    /// <summary>
    /// StartCoroutine returns a Coroutine, which is a YieldInstruction, so a caller can yield on it
    /// to wait until the sprite has loaded and CacheTitleIcon has filled the slot. The uint id is
    /// widened to ulong for the loader.
    /// </summary>
    private YieldInstruction WaitForIconLoad(uint iconId)
    {
        return StartCoroutine(SpriteLoader.LoadItemSprite(iconId, new Action<ulong, AssetHandle, Sprite>(CacheTitleIcon)));
    }

    /// <summary>
    /// The sprite is shown only when at least one of the three lists has an entry. For example,
    /// with an empty rookie list, null event list and one normal entry, pendingResponse is set and
    /// ResponseRoutine runs. When all three lists are null or empty, the Download scene loads
    /// instead, with true as the third argument.
    /// </summary>
    private void RouteToDownloadWithFade(object payload)
    {
        ScreenManager.TouchGuardEnabled = false;
        LoginBonusGroups groups = new LoginBonusGroups(payload);
        if (groups == null ||
            (ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.RookieLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.NormalLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.EventLoginBonuses)))
        {
            UnitySceneManager.LoadScene(SceneName.Download, null, true);
        }
        else
        {
            pendingResponse = groups;
            StartCoroutine(ResponseRoutine());
        }
    }

    /// <summary>
    /// Same pattern as RouteToDownloadWithFade, but the touch guard stays on and Boot loads with
    /// false as the third argument; the other Route methods differ from it only in these three
    /// values.
    /// </summary>
    private void RouteToBootNoFade(object payload)
    {
        ScreenManager.TouchGuardEnabled = true;
        LoginBonusGroups groups = new LoginBonusGroups(payload);
        if (groups == null ||
            (ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.RookieLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.NormalLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.EventLoginBonuses)))
        {
            UnitySceneManager.LoadScene(SceneName.Boot, null, false);
        }
        else
        {
            pendingResponse = groups;
            StartCoroutine(ResponseRoutine());
        }
    }

    private void RouteToTestMenu(object payload)
    {
        ScreenManager.TouchGuardEnabled = true;
        LoginBonusGroups groups = new LoginBonusGroups(payload);
        if (groups == null ||
            (ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.RookieLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.NormalLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.EventLoginBonuses)))
        {
            UnitySceneManager.LoadScene(SceneName.TestIphone5MainMenu, null, false);
        }
        else
        {
            pendingResponse = groups;
            StartCoroutine(ResponseRoutine());
        }
    }

    private void RouteToDownloadNoFade(object payload)
    {
        ScreenManager.TouchGuardEnabled = false;
        LoginBonusGroups groups = new LoginBonusGroups(payload);
        if (groups == null ||
            (ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.RookieLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.NormalLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.EventLoginBonuses)))
        {
            UnitySceneManager.LoadScene(SceneName.Download, null, false);
        }
        else
        {
            pendingResponse = groups;
            StartCoroutine(ResponseRoutine());
        }
    }

    private void RouteToBootWithFade(object payload)
    {
        ScreenManager.TouchGuardEnabled = true;
        LoginBonusGroups groups = new LoginBonusGroups(payload);
        if (groups == null ||
            (ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.RookieLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.NormalLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.EventLoginBonuses)))
        {
            UnitySceneManager.LoadScene(SceneName.Boot, null, true);
        }
        else
        {
            pendingResponse = groups;
            StartCoroutine(ResponseRoutine());
        }
    }

    private void RouteToStory(object payload)
    {
        ScreenManager.TouchGuardEnabled = false;
        LoginBonusGroups groups = new LoginBonusGroups(payload);
        if (groups == null ||
            (ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.RookieLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.NormalLoginBonuses) &&
             ArrayUtility.IsNullOrEmpty<LoginBonusData>(groups.EventLoginBonuses)))
        {
            UnitySceneManager.LoadScene(SceneName.Story, null, true);
        }
        else
        {
            pendingResponse = groups;
            StartCoroutine(ResponseRoutine());
        }
    }

    /// <summary>
    /// The touch guard is turned on before the request is sent, so touches are blocked while it is
    /// in flight; the success or failure callbacks must turn it off again.
    /// </summary>
    private void RequestLoginBonus()
    {
        ScreenManager.TouchGuardEnabled = true;

        //ログインボーナスチェック
        Hashtable param = new Hashtable();
        // The server identifies whose bonus to return by this user id.
        param["userID"] = GameDataHub.UserId;
        // The response is handled by HandleMainMenuResponse. A failure runs OnLoginBonusFailed as
        // a coroutine instead.
        Api.Request("common/loginBonus", param, new Action<object>(HandleMainMenuResponse), new Func<IEnumerator>(OnLoginBonusFailed));
    }

    /// <summary>
    /// Sends the same user id to a different endpoint but with the touch guard off; the success and
    /// failure callbacks are the same as in RequestLoginBonus.
    /// </summary>
    private void RequestImageList()
    {
        ScreenManager.TouchGuardEnabled = false;
        Hashtable param = new Hashtable();
        param["userID"] = GameDataHub.UserId;
        Api.Request("listImage", param, new Action<object>(HandleMainMenuResponse), new Func<IEnumerator>(OnLoginBonusFailed));
    }

    /// <summary>
    /// Frees the cached sprite by its stored id, and does nothing when no sprite has been cached;
    /// the five methods that follow run the same steps.
    /// </summary>
    private void ReleaseIconOnHide()
    {
        if (cachedIcon != null)
        {
            SpriteLoader.ReleaseResource2(cachedIconId);
        }
    }

    private void ReleaseIconOnClose()
    {
        if (cachedIcon != null)
        {
            SpriteLoader.ReleaseResource2(cachedIconId);
        }
    }

    private void ReleaseIconOnExit()
    {
        if (cachedIcon != null)
        {
            SpriteLoader.ReleaseResource2(cachedIconId);
        }
    }

    private void ReleaseIconOnDispose()
    {
        if (cachedIcon != null)
        {
            SpriteLoader.ReleaseResource2(cachedIconId);
        }
    }

    private void ReleaseIconOnReset()
    {
        if (cachedIcon != null)
        {
            SpriteLoader.ReleaseResource2(cachedIconId);
        }
    }

    private void ReleaseIconOnLeave()
    {
        if (cachedIcon != null)
        {
            SpriteLoader.ReleaseResource2(cachedIconId);
        }
    }
}
