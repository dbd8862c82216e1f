/*
 * Drives a screen with two user lists, follows and followers, which share one empty label, one
 * pair of count labels, one sort arrow and one sort popup. An Init variant sends an API request
 * and hands the response to a coroutine that fills the lists. After that, currentTab decides which
 * list, sort key and sort order the helpers read and write; most helpers treat tab 1 as the follow
 * side and any other value as the follower side. Sorting and reversing build a new list, store it
 * back through StoreEntries, and rebuild the visible items with CreateListItems in a coroutine.
 * Navigation methods set the touch guard, fade out, and load the next screen only from the fade
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections;
using System.Collections.Generic;

public partial class FriendListMenu : BaseMenu
{
    //---------------------------------------
	// inspector params
	//---------------------------------------
	[SerializeField]	private Button		m_FollowListBtn		=null;	// フォローリストボタン
    [SerializeField]	private Button		m_FollowerListBtn	=null;	// フォロワーリストボタン

	[SerializeField]	private Image		m_FollowListBtnImg    = null;
    [SerializeField]	private Image		m_FollowerListBtnImg  = null;
    [SerializeField]	private Image		m_UpDownSortBtnLblImg = null;

    /// <summary>
    /// Shown only while the active tab is 1 and followEntries is non-empty; ShowListViewLoading and
    /// ShowListViewReady set this each time they run.
    /// </summary>
    [SerializeField]	private ItemListCreator		 m_FollowList		  = null;
	[SerializeField]	private UtilScrollRectSe	 m_FollowListScrollSe = null;

	[SerializeField]	private ItemListCreator		 m_FollowerList		= null;
	[SerializeField]	private UtilScrollRectSe     m_FollowerListScrollSe	= null;

	[SerializeField]	private UnityUIAtlas m_CommmonUIAtlas = null;

	[SerializeField]	private RectTransform m_FriendListRectItem    = null;
	/// <summary>
	/// One label serves both tabs; its text and visibility are reset from the active tab whenever
	/// the list view is shown.
	/// </summary>
	[SerializeField]	private Text		  m_FriendListEmptyLbl    = null;
	[SerializeField]	private Text		  m_FriendListCountDispLbl = null;
	[SerializeField]	private Text		  m_FriendListCountHelpLbl = null;

	//---------------------------------------
    // private member params
    //---------------------------------------

	// フォロー/フォロワーの人数
	private string friendCountText;
	/// <summary>
	/// Text placed on the count label when the active tab is not 1; friendCountText is used on tab
	/// 1.
	/// </summary>
	private string followerCountText;

	private const string TabButtonSpriteFormat = "com_btn_tab_{0}";

    private SocialDataContainer tabIcons;

    /// <summary>
    /// Read only by plain indexing in the sprite accessors below, so an index outside the array
    /// throws IndexOutOfRangeException.
    /// </summary>
    private Sprite[] tabSprites;
	private Sprite[] alternateTabSprites;

	private List<ulong> loadedHandles;

	// The loader that fills the follow list's icons past the first page, kept so that a rebuilt
	// list can stop it.
	private IEnumerator followIconLoader;

	// The same for the follower list.
	private IEnumerator followerIconLoader;

    /// <summary>
    /// A format with two slots; for example string.Format(CountFormat, 3, 50) gives "3/50".
    /// </summary>
    private const string CountFormat  = "{0}/{1}";
    private const string OffState     = "off";
    private const string OnState      = "on";
	
	/// <summary>
	/// Gates SwitchTab. ShowListViewReady sets it to true and ShowListViewLoading sets it to false,
	/// so taps on a tab are ignored while the loading view is up.
	/// </summary>
	private bool canSwitchTab;

	private const int MaxEntriesPerPage = 10;

	/// <summary>
	/// A 180 degree turn about Z, which draws the sort arrow image upside down; the arrow methods
	/// switch between this and Vector3.zero.
	/// </summary>
	private static readonly Vector3 FlippedArrowRotation = new Vector3(0f, 0f, 180f);

	/// <summary>
	/// Cleared to null at the start of each Init variant.
	/// </summary>
	private event Action InitCallbacks;

    //---------------------------------------
    // public methods
    //---------------------------------------

	protected override void OnBack()
	{
		// The touch guard goes up before the fade so no further taps land on this menu, and
		// MainMenu is loaded only from the callback after the fade finishes.
		base.OnBack();
        ScreenManager.TouchGuardEnabled = true;
        ScreenManager.FadeOut(() =>
        {
            //  ========遷移========
            UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
        });
    }

    public void OnHome()
	{
        // Same sequence as OnBack, with a sound effect instead of base.OnBack.
        SoundManager.PlaySE(2u, false);
        ScreenManager.TouchGuardEnabled = true;

        ScreenManager.FadeOut(() => {
            //  ========遷移========
            UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
        });
    }

	 //---------------------------------------
    // button events
    //---------------------------------------

	// ユーザー検索へ
	public void OnUserSerach()
	{
        SoundManager.PlaySE(2u, false);
        ScreenManager.TouchGuardEnabled = true;

        ScreenManager.FadeOut(() => {
            //  ========遷移========
            UnitySceneManager.LoadMenu(ScreenId.FriendSearchMenu, null, true);
        });
    }

	// 昇順と降順を入れ替える
	public void OnSortOrder()
	{
		// Tab 1 flips followSortOrder and any other tab flips followSortOrder2. Each flips between
		// 1 and 2, and any other stored value, such as 0, becomes 1.
		SoundManager.PlaySE(8u, false);

		if( currentTab == 1 )
		{
			followSortOrder		= (followSortOrder		== 1) ? 2 : 1;
		}
		else
		{
			followSortOrder2	= (followSortOrder2 	== 1) ? 2 : 1;
		}

		// The arrow is set from the new order first. The stored list is then reversed rather than
		// sorted again, so the order flips even when the sort key matches no case in SortEntries.
		UpdateSortArrowAfterSort();

		ReverseEntries();
	}

	public void OpenSortPopup()
	{
		SoundManager.PlaySE(3u, false);

		// The key stored for the active tab is passed to the popup as its current choice; whatever
		// the user picks comes back through ApplySortKey.
		int sortKey = 0;

		if( currentTab == 1 )
		{
			sortKey = followPageIndex;
		}
		else
		{
			sortKey = followerPageIndex;
		}

		PopupManager.ShowPopupFriendListSort(TextCatalog.GetText(TextKeys.JDFELBPPMEH, string.Empty), sortKey, ApplySortKey);
	}

	public void OpenFollowerSortPopup()
	{
		SoundManager.PlaySE(7u, false);

		// Branches on tab 0: tab 0 passes followPageIndex and any other tab passes
		// followerPageIndex. The choice still goes to ApplySortKey, which stores it by testing for
		// tab 1.
		int sortKey = 1;

		if( currentTab == 0 )
		{
			sortKey = followPageIndex;
		}
		else
		{
			sortKey = followerPageIndex;
		}

		PopupManager.ShowPopupFriendListSort(TextCatalog.GetText(TextKeys.JDFELBPPMEH, string.Empty), sortKey, ApplySortKey);
	}

	// フォローリストかフォロワーリストか
	public void SwitchTab(int tab)
	{
		// ShowListViewReady below sets the flag back to true before this method returns, so the
		// early return applies only while ShowListViewLoading has left it false.
		if(!canSwitchTab)
		{
			return;
		}

		canSwitchTab = false;

		SoundManager.PlaySE(6u, false);

		currentTab = tab;

		ShowListViewReady();

		// On tab 1 scroll sound triggering is enabled on the follow list's scroll component, and
		// otherwise on the follower list's.
		if( currentTab == 1 )
		{
			m_FollowListScrollSe.CanTrigger = true;
		}
		else
		{
			m_FollowerListScrollSe.CanTrigger = true;
		}
	}

	public override void Init(Dictionary<string, object> optionDic)
	{
        base.Init(optionDic);

        // Clearing both delegates means handlers attached before this Init cannot run when the new
        // load completes.
        LoadCompleted = null;
        InitCallbacks = null;

        TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.EventCondition.Friend);

        //API

        Hashtable hash = new Hashtable();
		hash["userID"] = GameDataHub.UserId;
		// The user id is sent under "userID". On success the response goes to
		// CreateApiResponseRoutine, started on this component; FetchEmptyRoutine is passed as the
		// other handler.
		Api.Request("friend/followList", hash, (response) =>
        {
			StartCoroutine(CreateApiResponseRoutine(response));
        }, FetchEmptyRoutine, true);
	}

	/// <summary>
	/// Same setup as Init with a different tutorial condition. The user id is sent under
	/// "story_name" through RequestCharaMini, and the response goes to OnFollowListResponse, which
	/// runs FriendListLoadRoutine.
	/// </summary>
	public void InitForStory(Dictionary<string, object> optionDict)
	{
		base.Init(optionDict);

		LoadCompleted = null;
		InitCallbacks = null;

		TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.EventCondition.StoryCorrelation);

		Hashtable hash = new Hashtable();
		hash["story_name"] = GameDataHub.UserId;

		Api.RequestCharaMini("https://dev-cdn.example", hash, OnFollowListResponse, RunStoryEmptyCoroutine, true);
	}

	/// <summary>
	/// Same setup again, with the battle-loss tutorial condition. The response goes to
	/// OnResultResponse, and false is passed as the last argument instead of true.
	/// </summary>
	public void InitForResult(Dictionary<string, object> optionDict)
	{
        base.Init(optionDict);

		LoadCompleted = null;
		InitCallbacks = null;

		TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.EventCondition.BattleLoss);

		//API

		Hashtable hash = new Hashtable();
		
		hash["common_decision"] = GameDataHub.UserId;

		Api.Request("Base Layer.Idle_Result", hash, OnResultResponse, CreateIdleRoutine, false);
	}

	public override void OnExit()
    {
        // The footer is shown again here because ApplyHeaderLayout hides it while this menu is
        // open.
        base.OnExit();

		// ヘッダー・フッター表示
		CommonUI.ShowFooter();
    }

    //---------------------------------------
    // private methods
    //---------------------------------------

    //  共通部分の表記を変更
    private void ApplyHeaderLayout()
    {
        // Sets the header title, hides the footer, shows the home button and picks button layout
        // A; OnExit undoes the footer part.
        CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextKeys.NDMMKHAHBFB, string.Empty));
        CommonUI.HideFooter();
        CommonUI.ShowHome();
        CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
    }

	/// <summary>
	/// Identical to ShowListViewReady except for the final flag, which keeps tab switching locked.
	/// </summary>
	private void ShowListViewLoading()
	{
		m_FriendListEmptyLbl.text = (currentTab == 1 ) ? TextCatalog.GetText(TextKeys.CNNEGGAPGEK, string.Empty) : TextCatalog.GetText(TextKeys.HMHIEDEEEIA, string.Empty);
		m_FriendListCountHelpLbl.text = (currentTab == 1 ) ? TextCatalog.GetText(TextKeys.ABLBIGMOEKP, string.Empty) : TextCatalog.GetText(TextKeys.MHIKIGKJLGI, string.Empty);
		// The count label uses the friend count on tab 1 and the follower count otherwise.
		m_FriendListCountDispLbl.text = (currentTab == 1 ) ? friendCountText : followerCountText;
		
		// Each list object is shown only when it belongs to the active tab and has entries. For
		// example, on tab 1 with zero follow entries both lists are hidden and the empty label
		// shows the tab 1 text.
		m_FollowList.gameObject.SetActive(currentTab == 1 && followEntries.Count != 0);
		
		m_FollowerList.gameObject.SetActive(currentTab != 1 && followerEntries.Count != 0);

		if( currentTab == 1 )
		{
			m_FriendListEmptyLbl.gameObject.SetActive(followEntries.Count == 0);
		}
		else
		{
			m_FriendListEmptyLbl.gameObject.SetActive(followerEntries.Count == 0);
		}

		// Tab button visuals and the sort arrow are brought in line with the active tab after the
		// labels are set.
		RefreshTabButtons2();

		UpdateSortArrowAfterSort();

		canSwitchTab = false;
	}

	/// <summary>
	/// Redraws labels, lists and tab state for the current tab, then allows tab switching again;
	/// SwitchTab calls this right after changing currentTab.
	/// </summary>
	private void ShowListViewReady()
	{
		m_FriendListEmptyLbl.text = (currentTab == 1 ) ? TextCatalog.GetText(TextKeys.CNNEGGAPGEK, string.Empty) : TextCatalog.GetText(TextKeys.HMHIEDEEEIA, string.Empty);
		m_FriendListCountHelpLbl.text = (currentTab == 1 ) ? TextCatalog.GetText(TextKeys.ABLBIGMOEKP, string.Empty) : TextCatalog.GetText(TextKeys.MHIKIGKJLGI, string.Empty);
		m_FriendListCountDispLbl.text = (currentTab == 1 ) ? friendCountText : followerCountText;
		
		m_FollowList.gameObject.SetActive(currentTab == 1 && followEntries.Count != 0);
		
		m_FollowerList.gameObject.SetActive(currentTab != 1 && followerEntries.Count != 0);

		if( currentTab == 1 )
		{
			m_FriendListEmptyLbl.gameObject.SetActive(followEntries.Count == 0);
		}
		else
		{
			m_FriendListEmptyLbl.gameObject.SetActive(followerEntries.Count == 0);
		}

		RefreshTabButtons2();

		UpdateSortArrowAfterSort();

		canSwitchTab = true;
	}

	/// <summary>
	/// Both buttons end up enabled on either branch; only the sprites set on the two button images
	/// and the last SetSprite argument differ between tab 0 and other tabs.
	/// </summary>
	private void RefreshTabButtons()
	{
		if( currentTab == 0 )
		{
			m_FollowListBtn.enabled = true;
			m_FollowerListBtn.enabled = true;
			SpriteExtensions.SetSprite(m_FollowerListBtnImg, m_CommmonUIAtlas, string.Format("totalPower", "name"), true);
			SpriteExtensions.SetSprite(m_FollowListBtnImg, m_CommmonUIAtlas, string.Format("chara", "btr_event_id"), true);
		}
		else
		{
			m_FollowerListBtn.enabled = true;
			m_FollowListBtn.enabled = true;
			SpriteExtensions.SetSprite(m_FollowListBtnImg, m_CommmonUIAtlas, string.Format("{0} / {1}", "common_week_friday"), false);
			SpriteExtensions.SetSprite(m_FollowerListBtnImg, m_CommmonUIAtlas, string.Format("deckName", "tutorial/cardList"), true);
		}
	}

    //---------------------------------------
    // private methods (sort)
    //---------------------------------------

	private void ApplySortKey(int sortKey)
	{
		if( currentTab == 1 )
		{
			followPageIndex = sortKey;
		}
		else
		{
			followerPageIndex = sortKey;
		}

		// GetCurrentEntriesOrEmpty hands back a fresh empty list when the active list is empty, so
		// this check never sorts or stores an empty result.
		if (GetCurrentEntriesOrEmpty().Count == 0) {
            return;
        }

		List<UserSummary> sortedLst = SortEntries(GetCurrentEntries());

		StoreEntries( sortedLst );

		StartCoroutine(RunListRefresh( sortedLst ));
	}

	/// <summary>
	/// Stores the key by testing for tab 0, while SortEntries reads it back through
	/// GetActiveSortKey, which tests for tab 1.
	/// </summary>
	private void ApplySortKeyToAllEntries(int sortKey)
	{
		if( currentTab == 0 )
		{
			followPageIndex = sortKey;
		}
		else
		{
			followerPageIndex = sortKey;
		}

		if (GetCurrentEntriesOrEmpty().Count == 0) {
            return;
        }

		List<UserSummary> sortedLst = SortEntries(GetCurrentEntriesOrEmpty());

		StoreEntries( sortedLst );

		StartCoroutine(RunListRefreshWithItems( sortedLst ));
	}

	/// <summary>
	/// Same flow as ApplySortKey, but SortFriendList orders the copy and RunListRefreshWithItems
	/// rebuilds the items.
	/// </summary>
	private void ApplyAlternateSort(int sortKey)
	{
		if( currentTab == 1 )
		{
			followPageIndex = sortKey;
		}
		else
		{
			followerPageIndex = sortKey;
		}

		if (GetCurrentEntriesOrEmpty().Count == 0) {
            return;
        }

		List<UserSummary> sortedLst = SortFriendList(GetCurrentEntriesOrEmpty());

		StoreEntries( sortedLst );

		StartCoroutine(RunListRefreshWithItems( sortedLst ));
	}

	private void ApplySortKeyToVisible(int sortKey)
	{
		if( currentTab == 1 )
		{
			followPageIndex = sortKey;
		}
		else
		{
			followerPageIndex = sortKey;
		}

		if (GetCurrentEntries().Count == 0) {
            return;
        }

		List<UserSummary> sortedLst = SortEntries(GetCurrentEntries());

		StoreEntries( sortedLst );

		StartCoroutine(RunListRefreshWithItems( sortedLst ));
	}

	// リストを反転させる
	private void ReverseEntries()
	{
		// Builds a new list from last to first; for example [A, B, C] becomes [C, B, A]. The new
		// list replaces the stored one, so anything still holding the old list keeps the old
		// order.
		if (GetCurrentEntries().Count == 0) {
            return;
        }

		List<UserSummary> reversedLst = new List<UserSummary>();
		List<UserSummary> entries = GetCurrentEntries();

		for (int i = entries.Count - 1; i >= 0; i--)
		{
			reversedLst.Add(entries[i]);
		}

		StoreEntries( reversedLst );

		StartCoroutine(RunListRefreshWithItems( reversedLst ));
	}

    /// <summary>
    /// Sorts a copy, so the caller's list is unchanged until StoreEntries. List.Sort is not stable,
    /// so users with equal values may change places.
    /// </summary>
    private List<UserSummary> SortEntries(List<UserSummary> lst)
    {
		List<UserSummary> sortedLst = new List<UserSummary>(lst);

		int sortKey = GetActiveSortKey();
		int sortOrder = GetActiveSortOrder();

		// With USER_LEVEL and order 1, levels 5, 12, 3 come out as 12, 5, 3; any other order gives
		// 3, 5, 12. A key matching no case returns the copy in its original order.
		switch ((FriendSortField)sortKey)
        {
            case FriendSortField.USER_LEVEL:
                if (sortOrder == 1){
                    sortedLst.Sort((a, b) => b.UserLevel - a.UserLevel);
                }
                else {
                    sortedLst.Sort((a, b) => a.UserLevel - b.UserLevel);
				}
                break;

            case FriendSortField.LAST_LOGIN:
                if (sortOrder == 1){
                    sortedLst.Sort(CompareByIdDescending);
                }
                else {
                    sortedLst.Sort(CompareByIdAscending);
                }
			    break;

            default:
                break;
        }

        return sortedLst;
    }

    /// <summary>
    /// Subtracts rhs.UserLevel from lhs.UserLevel, which orders users by level from low to high
    /// when used as a Comparison.
    /// </summary>
    private static int CompareByRankDescending(UserSummary lhs, UserSummary rhs)
    {
        return lhs.UserLevel - rhs.UserLevel;
    }

    private static int CompareByLoginTimeAscending(UserSummary lhs, UserSummary rhs)
    {
        return lhs.UserLevel - rhs.UserLevel;
    }

    private static int CompareByRankAscending(UserSummary lhs, UserSummary rhs)
    {
        return lhs.UserLevel - rhs.UserLevel;
    }

    /// <summary>
    /// Subtracts in the reverse direction, ordering users by level from high to low.
    /// </summary>
    private static int CompareByLoginTimeDescending(UserSummary lhs, UserSummary rhs)
    {
        return rhs.UserLevel - lhs.UserLevel;
    }

    /// <summary>
    /// Compares LastLoginTime with CompareTo, ordering from the earliest value to the latest.
    /// </summary>
    private static int CompareByNameAscending(UserSummary lhs, UserSummary rhs)
    {
        return lhs.LastLoginTime.CompareTo(rhs.LastLoginTime);
    }

    private static int CompareByLevelReversed(UserSummary lhs, UserSummary rhs)
    {
        return rhs.UserLevel - lhs.UserLevel;
    }

	/// <summary>
	/// Both branches assign a value, so the initial 0 is never returned: followSortOrder on tab 1,
	/// followSortOrder2 otherwise.
	/// </summary>
	private int GetActiveSortOrderRaw(){

		int sortOrder = 0;

		if( currentTab == 1)
		{
			sortOrder = followSortOrder;
		}
		else
		{
			sortOrder = followSortOrder2;
		}

		return sortOrder;
	}

	private int GetActiveSortOrder(){

		int sortOrder = 1;

		if( currentTab == 1)
		{
			sortOrder = followSortOrder;
		}
		else
		{
			sortOrder = followSortOrder2;
		}

		return sortOrder;
	}

	/// <summary>
	/// The page index fields hold the sort key; SortEntries casts this value to FriendSortField.
	/// </summary>
	private int GetActiveSortKey(){

		int sortKey = 1;

		if( currentTab == 1)
		{
			sortKey = followPageIndex;
		}
		else
		{
			sortKey = followerPageIndex;
		}

		return sortKey;
	}

	/// <summary>
	/// Tests for tab 0, so tab 0 yields followPageIndex and any other tab yields followerPageIndex.
	/// </summary>
	private int GetInactiveSortKey(){

		int sortKey = 0;

		if( currentTab == 0)
		{
			sortKey = followPageIndex;
		}
		else
		{
			sortKey = followerPageIndex;
		}

		return sortKey;
	}

	/// <summary>
	/// Returns the stored list itself when it has entries, so changes to the result affect state.
	/// An empty list yields a new list that is never stored.
	/// </summary>
	private List<UserSummary> GetCurrentEntries()
	{
		List<UserSummary> entries = new List<UserSummary>();

		if( currentTab == 1 )
		{
			if (followEntries.Count != 0)
			{
				entries = followEntries;
			}
		}
		else if (followerEntries.Count != 0)
		{
			entries = followerEntries;
		}

		return entries;
	}

	private List<UserSummary> GetCurrentEntriesOrEmpty()
	{
		List<UserSummary> entries = new List<UserSummary>();

		if( currentTab == 1 )
		{
			if (followEntries.Count != 0)
			{
				entries = followEntries;
			}
		}
		else if (followerEntries.Count != 0)
		{
			entries = followerEntries;
		}

		return entries;
	}

	/// <summary>
	/// Replaces the reference for the active side instead of copying into the existing list.
	/// </summary>
	private void StoreEntries(List<UserSummary> entries)
	{
		if( currentTab == 1 )
		{
			followEntries = entries;
		}
		else
		{
			followerEntries = entries;
		}
	}

	// ソートラベルを昇降順切り替え
	private void UpdateSortArrowForTab()
	{
		// Here order 0 draws the arrow upright and any other value flips it;
		// UpdateSortArrowAfterSort treats order 1 as upright instead.
		int sortOrder = GetActiveSortOrderRaw();

		if (sortOrder == 0)
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = Vector3.zero;
		}
		else
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = FlippedArrowRotation;
		}
	}

	private void UpdateSortArrow()
	{
		int sortOrder = GetActiveSortOrder();

		if (sortOrder == 0)
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = Vector3.zero;
		}
		else
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = FlippedArrowRotation;
		}
	}

	private void UpdateSortArrowAfterPopup()
	{
		int sortOrder = GetActiveSortOrder();

		if (sortOrder == 0)
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = Vector3.zero;
		}
		else
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = FlippedArrowRotation;
		}
	}

	private void UpdateSortArrowAfterSort()
	{
		int sortOrder = GetActiveSortOrder();

		// For example, after OnSortOrder turns order 1 into 2, the arrow is rotated 180 degrees.
		if (sortOrder == 1)
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = Vector3.zero;
		}
		else
		{
			m_UpDownSortBtnLblImg.transform.eulerAngles = FlippedArrowRotation;
		}
	}

    private ItemListCreator GetCurrentItemList()
	{
        // Tab 0 maps to the follow list here, while GetOtherItemList maps tab 1 to it.
        if (currentTab == 0)
        {
            return m_FollowList;
        }
		else {

            return m_FollowerList;
        }
	}

	private ItemListCreator GetOtherItemList()
	{
		if (currentTab == 1)
        {
            return m_FollowList;
        }
		else {

            return m_FollowerList;
        }
	}

    //---------------------------------------
    // Sprite
    //---------------------------------------

	private Sprite GetTabIconSprite(int index)
	{
		// The five accessors down to GetAltTabIconSprite all index tabSprites with no bounds
		// check.
		return tabSprites[index];
	}

	private Sprite GetTabIconSpriteFallback(int index)
	{
		return tabSprites[index];
	}

	private Sprite GetTabIconSpriteForList(int index)
	{
		return tabSprites[index];
	}

	private Sprite GetTabIconSpriteByIndex(int index)
	{
		return tabSprites[index];
	}

	private Sprite GetAltTabIconSprite(int index)
	{
		return tabSprites[index];
	}

	private Sprite GetAlternateTabSprite(int index)
	{
        // The only reader of alternateTabSprites.
        return alternateTabSprites[index];
	}

    //---------------------------------------
    // Coroutines
    //---------------------------------------

	private IEnumerator RunListRefresh(List<UserSummary> friends)
	{
		// Returns the CreateListItems enumerator without running it; nothing happens until it is
		// passed to StartCoroutine.
		return CreateListItems(friends);
	}

	private IEnumerator RunListRefreshWithItems(List<UserSummary> friends)
	{
		return CreateListItems(friends);
	}

	private IEnumerator RunItemLoad(int batchSize, List<UserSummary> entries)
	{
		// The iterator object carries the entries, batch size and owner, and does its work only
		// when iterated as a coroutine.
		FriendIconIterator iterator = new FriendIconIterator();
		iterator.Entries = entries;
		iterator.BatchSize = batchSize;
		iterator.Owner = this;
		return iterator;
	}

	private IEnumerator RunTabItemLoad(int batchSize, List<UserSummary> friends)
	{
		return LoadPagedThumbnails(friends, batchSize);
	}

	private IEnumerator RunTabItemLoadAlt(int batchSize, List<UserSummary> friends)
	{
		return LoadPagedThumbnails(friends, batchSize);
	}

	private IEnumerator RunCloseCoroutine(Action onComplete)
	{
		// Wraps onComplete and the owner in a FriendListBuilder that runs only when passed to
		// StartCoroutine.
		FriendListBuilder builder = new FriendListBuilder();
		builder.OnComplete = onComplete;
		builder.Owner = this;
		return builder;
	}

	private IEnumerator CreateFollowListCoroutine(object response)
	{
		FriendListLoadRoutine routine = new FriendListLoadRoutine();
		routine.Source = response;
		routine.Owner = this;
		return routine;
	}

	private IEnumerator RunStoryEmptyCoroutine()
	{
		// Waits a single frame and ends; InitForStory passes it as the request's other handler.
		yield return null;
	}

	private void OnFollowListResponse(object response)
	{
		// The three response handlers differ only in which routine they start on this component.
		StartCoroutine(CreateFollowListCoroutine(response));
	}

	private void OnFollowerListResponse(object response)
	{
		StartCoroutine(CreateApiResponseRoutine(response));
	}

	private void OnResultResponse(object response)
	{
		StartCoroutine(CreateWaitForResponseRoutine(response));
	}

	private void RefreshFriendList()
	{
		// Only releases loaded handles; the lists themselves are not touched.
		ReleaseLoadedHandles();
	}

    //---------------------------------------
	// プロフィール
	//---------------------------------------

	private void NavigateToUserPage(uint userId)
	{
		// A fresh loader with one parameter holds the user id. The profile menu loads only after
		// the fade, with touch input blocked in the meantime.
		SceneLoader loader = new SceneLoader();
		loader.SceneParameters = new Dictionary<string, object>();
		loader.SceneParameters.Add("targetUserID", userId);

        ScreenManager.TouchGuardEnabled = true;
        ScreenManager.FadeOut(loader.LoadProfilePageMenu);
    }

	private void NavigateToUserLevelScreen(uint userId)
	{
		SceneLoader loader = new SceneLoader();
		loader.SceneParameters = new Dictionary<string, object>();
		loader.SceneParameters.Add("user_level", userId);

        ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(loader.LoadProfilePageMenu);
	}

	private void NavigateToTeamView(uint userId)
	{
		SceneLoader loader = new SceneLoader();
		loader.SceneParameters = new Dictionary<string, object>();
		loader.SceneParameters.Add("actorsTeamType", userId);

		// Unlike the two methods above, this and NavigateToProfile turn the touch guard off before
		// fading.
		ScreenManager.TouchGuardEnabled = false;

		ScreenManager.FadeOut(loader.LoadProfilePageMenu);
	}

	private void NavigateToProfile(uint userId)
	{
		SceneLoader loader = new SceneLoader();
		loader.SceneParameters = new Dictionary<string, object>();
		// Same as NavigateToTeamView apart from the parameter key.
		loader.SceneParameters.Add("「param1」", userId);

		ScreenManager.TouchGuardEnabled = false;

		ScreenManager.FadeOut(loader.LoadProfilePageMenu);
	}

	private static void LoadLoginBonusScene()
	{
		// Static helpers that load a fixed screen immediately, with no fade or touch guard.
		UnitySceneManager.LoadMenu(ScreenId.LoginBonus, null, true);
	}

	private static void LoadSceneByCode()
	{
		UnitySceneManager.LoadMenu(ScreenId.Boot, null, true);
	}
}
