/*
 * Drives the friend list screen's tab switching between the follow list and the follower list,
 * each tab's sort state, the sort popups, and the fade-out transitions to other scenes. Every
 * piece of per-tab state comes in pairs, and currentTab == 1 chooses the follow field while any
 * other value chooses the follower field. Sort popups write a column number into that tab's field,
 * and ApplySortChange then re-sorts and rebuilds the list through a coroutine. The nested
 * FriendListLoadRoutine fades the screen back in and starts a tutorial step when it finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
	//
	// 内部列挙型
	//
	private enum FriendSortField
	{
		/// <summary>
		/// SortFriendList casts a tab's sort column to this enum; a column other than 1 or 2
		/// matches no case and leaves the list in its copied order.
		/// </summary>
		USER_LEVEL = 1, //	ユーザーレベル順
		LAST_LOGIN = 2  //	最終ログイン順
	}

	private enum FriendListKind
	{
		FOLLOW = 1,	// フォロー
		FOLLOWER = 2 // フォロワー
	}


	private enum SortDirection
	{
		ASC = 1,	// 昇順
		DESC = 2 // 降順
	}


	/// <summary>
	/// Sort direction for the follow tab; ToggleSortDirection flips it between 0 and 1.
	/// </summary>
	private int followSortOrder = 1;

	/// <summary>
	/// Sort column for the follow tab, written by ApplySortChange and read by SortFriendList and
	/// the sort popups.
	/// </summary>
	private int followPageIndex = 1;

	/// <summary>
	/// Sort direction for the follower tab, also flipped between 0 and 1.
	/// </summary>
	private int followSortOrder2 = 1;

	/// <summary>
	/// Sort column for the follower tab.
	/// </summary>
	private int followerPageIndex = 1;

	/// <summary>
	/// 1 selects the follow list; every other value selects the follower list.
	/// </summary>
	private int currentTab = 1;

	private List<UserSummary> followEntries = new List<UserSummary>();

	private List<UserSummary> followerEntries = new List<UserSummary>();

	private event Action LoadCompleted;

	/// <summary>
	/// Clears canSwitchTab before switching, so later taps return at once until that flag is set
	/// true again.
	/// </summary>
	public void OnFllowSelect(int tab)
	{
		if (!canSwitchTab)
		{
			return;
		}
		canSwitchTab = false;
		SoundManager.PlaySE(8u, false);
		currentTab = tab;
		ShowListViewReady();
		if (currentTab == 1)
		{
			m_FollowListScrollSe.CanTrigger = true;
		}
		else
		{
			m_FollowerListScrollSe.CanTrigger = true;
		}
	}

	/// <summary>
	/// Flips only the active tab's direction, then reverses the entries already shown rather than
	/// sorting them again.
	/// </summary>
	public void ToggleSortDirection()
	{
		SoundManager.PlaySE(3u, false);
		if (currentTab == 1)
		{
			followSortOrder = ((followSortOrder == 0) ? 1 : 0);
		}
		else
		{
			followSortOrder2 = ((followSortOrder2 == 1) ? 0 : 1);
		}
		UpdateSortArrowForTab();
		ReverseEntries();
	}

	/// <summary>
	/// Clears both callback events after base.Init so handlers added during an earlier showing
	/// don't fire; the server response then goes to OnResultResponse.
	/// </summary>
	public void InitializeFromParams(Dictionary<string, object> menuArgs)
	{
		base.Init(menuArgs);
		this.LoadCompleted = null;
		this.InitCallbacks = null;
		TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.EventCondition.BattlePvP);
		Hashtable request = new Hashtable { { ")", GameDataHub.UserId } };
		Api.RequestCharaMini("battleselect_main", request, delegate(object response)
		{
			OnResultResponse(response);
		}, () => RunStoryEmptyCoroutine(), false);
	}

	/// <summary>
	/// Drops the touch guard before fading out; the third argument to LoadMenu is true here and
	/// false in LoadDefaultScene.
	/// </summary>
	public void ReturnToMainMenu()
	{
		SoundManager.PlaySE(4u, false);
		ScreenManager.TouchGuardEnabled = false;
		ScreenManager.FadeOut(LoadMainMenuScene);
	}

	/// <summary>
	/// Unlike ReturnToMainMenu, this keeps touch input guarded during the fade.
	/// </summary>
	public void FadeToDefaultScene()
	{
		SoundManager.PlaySE(4u, false);
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(LoadDefaultScene);
	}

	/// <summary>
	/// Follows the same steps as InitializeFromParams, but with a different tutorial lock and a
	/// different request call.
	/// </summary>
	public void InitializeSettlementView(Dictionary<string, object> menuArgs)
	{
		base.Init(menuArgs);
		this.LoadCompleted = null;
		this.InitCallbacks = null;
		TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.EventCondition.EventRaid);
		Hashtable request = new Hashtable();
		request.Add("shop/deleteSettlement", GameDataHub.UserId);
		Api.SendRequestWithRetries("{0} / {1}", request, delegate(object response)
		{
			OnResultResponse(response);
		}, () => FetchEmptyRoutine(), false);
	}

	public void CloseAndReturnToMainMenu()
	{
		SoundManager.PlaySE(4u, true);
		ScreenManager.TouchGuardEnabled = false;
		ScreenManager.FadeOut(LoadDefaultScene);
	}

	private static void LoadMainMenuScene()
	{
		UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
	}

	private static void LoadDefaultScene()
	{
		UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, false);
	}

	private static void LoadLoginBonusScene2()
	{
		UnitySceneManager.LoadMenu(ScreenId.LoginBonus, null, true);
	}

	private static void ReturnToMainMenuScene()
	{
		UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, false);
	}

	/// <summary>
	/// Passes the card id in the loader's SceneParameters; LoadProfilePageMenu runs only once the
	/// fade-out completes.
	/// </summary>
	private void OpenCardDetail(uint cardId)
	{
		SceneLoader loader = new SceneLoader();
		loader.SceneParameters = new Dictionary<string, object>();
		loader.SceneParameters.Add("mstCardID5", cardId);
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(loader.LoadProfilePageMenu);
	}

	private void OnDestroy()
	{
		ReleaseLoadedHandles();
	}

	private void ReleaseHandlesOnClose()
	{
		ReleaseLoadedHandles();
	}

	/// <summary>
	/// Both OnDestroy and ReleaseHandlesOnClose come here; a null list is skipped.
	/// </summary>
	private void ReleaseLoadedHandles()
	{
		if (this.loadedHandles != null)
		{
			for (int i = 0; i < this.loadedHandles.Count; i++)
			{
				SpriteLoader.ReleaseResource2(this.loadedHandles[i]);
			}
		}
	}

	/// <summary>
	/// Disables the active tab's button so it can't be pressed again, and gives it the "on" tab
	/// sprite while the other tab gets "off".
	/// </summary>
	private void RefreshTabButtons2()
	{
		if (currentTab == 1)
		{
			m_FollowListBtn.enabled = false;
			m_FollowerListBtn.enabled = true;
			SpriteExtensions.SetSprite(m_FollowerListBtnImg, m_CommmonUIAtlas, string.Format("com_btn_tab_{0}", "off"), false);
			SpriteExtensions.SetSprite(m_FollowListBtnImg, m_CommmonUIAtlas, string.Format("com_btn_tab_{0}", "on"), false);
		}
		else
		{
			m_FollowerListBtn.enabled = false;
			m_FollowListBtn.enabled = true;
			SpriteExtensions.SetSprite(m_FollowListBtnImg, m_CommmonUIAtlas, string.Format("com_btn_tab_{0}", "off"), false);
			SpriteExtensions.SetSprite(m_FollowerListBtnImg, m_CommmonUIAtlas, string.Format("com_btn_tab_{0}", "on"), false);
		}
	}

	private int GetCurrentSortOrder()
	{
		int result = 0;
		if (currentTab == 1)
		{
			result = followSortOrder;
		}
		else
		{
			result = followSortOrder2;
		}
		return result;
	}

	/// <summary>
	/// Returns the same field as GetSortPageForTab: the active tab's sort column.
	/// </summary>
	private int GetCurrentPageCount()
	{
		int result = 0;
		if (currentTab == 1)
		{
			result = followPageIndex;
		}
		else
		{
			result = followerPageIndex;
		}
		return result;
	}

	private int GetSortPageForTab()
	{
		int result = 0;
		if (currentTab == 1)
		{
			result = followPageIndex;
		}
		else
		{
			result = followerPageIndex;
		}
		return result;
	}

	/// <summary>
	/// Unlike OnFllowSelect, this leaves canSwitchTab true and shows the loading view.
	/// </summary>
	public void OnFollowerTabSelected(int tab)
	{
		if (!canSwitchTab)
		{
			return;
		}
		canSwitchTab = true;
		SoundManager.PlaySE(6u, false);
		currentTab = tab;
		ShowListViewLoading();
		if (currentTab == 1)
		{
			m_FollowListScrollSe.CanTrigger = true;
		}
		else
		{
			m_FollowerListScrollSe.CanTrigger = true;
		}
	}

	/// <summary>
	/// Opens the popup with the active tab's sort column preselected; the chosen value goes to
	/// ApplySortKeyToVisible.
	/// </summary>
	public void OnSortPopup()
	{
		SoundManager.PlaySE(2u, false);
		int nowcolumnnum = ((currentTab != 1) ? followerPageIndex : followPageIndex);
		PopupManager.ShowPopupFriendListSort(TextCatalog.GetText(TextKeys.JDFELBPPMEH, string.Empty), nowcolumnnum, ApplySortKeyToVisible);
	}

	public void OpenFilterPopup()
	{
		SoundManager.PlaySE(7u, false);
		int nowcolumnnum = ((currentTab != 1) ? followerPageIndex : followPageIndex);
		PopupManager.ShowFriendListSortPopup(TextCatalog.GetText(TextKeys.JDFELBPPMEH, string.Empty), nowcolumnnum, ApplyAlternateSort);
	}

	/// <summary>
	/// Stores the column before checking the list, so an empty tab still keeps the choice for
	/// later; only a non-empty list is sorted, stored and rebuilt.
	/// </summary>
	private void ApplySortChange(int columnNum)
	{
		if (currentTab == 1)
		{
			followPageIndex = columnNum;
		}
		else
		{
			followerPageIndex = columnNum;
		}
		if (GetCurrentEntriesOrEmpty().Count == 0)
		{
			return;
		}
		List<UserSummary> data = SortEntries(GetCurrentEntriesOrEmpty());
		StoreEntries(data);
		StartCoroutine(SortListRoutine(data));
	}

	private IEnumerator LoadSortedPageRoutine(int startIndex, List<UserSummary> friends)
	{
		return LoadFriendPortraits(friends, startIndex);
	}

	private IEnumerator SortListRoutine(List<UserSummary> friends)
	{
		return CreateListItems(friends);
	}

	/// <summary>
	/// Returns a configured iterator without starting it; the caller has to hand it to
	/// StartCoroutine.
	/// </summary>
	private IEnumerator LoadFollowListRoutine(int firstIndex, List<UserSummary> entries)
	{
		AvatarLoadIterator iterator = new AvatarLoadIterator();
		iterator.FirstIndex = firstIndex;
		iterator.Entries = entries;
		iterator.Owner = this;
		return iterator;
	}

	private IEnumerator LoadFollowerPageRoutine(int batchSize, List<UserSummary> entries)
	{
		FriendIconIterator iterator = new FriendIconIterator();
		iterator.Entries = entries;
		iterator.BatchSize = batchSize;
		iterator.Owner = this;
		return iterator;
	}

	private IEnumerator LoadSortedFollowersRoutine(int batchSize, List<UserSummary> friends)
	{
		return LoadPagedThumbnails(friends, batchSize);
	}

	private IEnumerator LoadSortedFollowingRoutine(int batchSize, List<UserSummary> friends)
	{
		return LoadPagedThumbnails(friends, batchSize);
	}

	private IEnumerator ProcessPagedFollowRoutine(int firstIndex, List<UserSummary> entries)
	{
		AvatarLoadIterator iterator = new AvatarLoadIterator();
		iterator.FirstIndex = firstIndex;
		iterator.Entries = entries;
		iterator.Owner = this;
		return iterator;
	}

	private IEnumerator CreateApiResponseRoutine(object response)
	{
		FriendListLoadRoutine routine = new FriendListLoadRoutine();
		routine.Source = response;
		routine.Owner = this;
		return routine;
	}

	private IEnumerator CreateWaitForResponseRoutine(object response)
	{
		FriendListLoadRoutine routine = new FriendListLoadRoutine();
		routine.Source = response;
		routine.Owner = this;
		return routine;
	}

	/// <summary>
	/// Yields one frame and ends; passed as the second callback to SendRequestWithRetries.
	/// </summary>
	private IEnumerator FetchEmptyRoutine()
	{
		yield return null;
	}

	private IEnumerator CreateIdleRoutine()
	{
		yield return null;
	}

	/// <summary>
	/// Sorts a copy, so the caller's list keeps its order. The column comes from GetSortPageForTab
	/// and the direction from GetActiveSortOrder, and direction 1 picks the descending comparer.
	/// Example: column 2 with direction 1 uses CompareByIdDescending, so login times 100, 300, 200
	/// come out as 300, 200, 100.
	/// </summary>
	private List<UserSummary> SortFriendList(List<UserSummary> friends)
	{
		List<UserSummary> list = new List<UserSummary>(friends);
		int num = GetSortPageForTab();
		int currentSortType = GetActiveSortOrder();
		switch ((FriendSortField)num)
		{
		case FriendSortField.USER_LEVEL:
			if (currentSortType == 1)
			{
				list.Sort(CompareByLoginTimeDescending);
			}
			else
			{
				list.Sort(CompareByLoginTimeAscending);
			}
			break;
		case FriendSortField.LAST_LOGIN:
			if (currentSortType == 1)
			{
				list.Sort(CompareByIdDescending);
			}
			else
			{
				list.Sort(CompareByIdAscending);
			}
			break;
		}
		return list;
	}

	/// <summary>
	/// Orders by LastLoginTime, oldest first.
	/// </summary>
	private static int CompareByDisplayKey(UserSummary left, UserSummary right)
	{
		return left.LastLoginTime.CompareTo(right.LastLoginTime);
	}

	private static int CompareByIdAscending(UserSummary left, UserSummary right)
	{
		return left.LastLoginTime.CompareTo(right.LastLoginTime);
	}

	/// <summary>
	/// Swaps the operands, so the latest LastLoginTime sorts first.
	/// </summary>
	private static int CompareByIdDescending(UserSummary left, UserSummary right)
	{
		return right.LastLoginTime.CompareTo(left.LastLoginTime);
	}

	private static int CompareByIdDescendingKey(UserSummary left, UserSummary right)
	{
		return right.LastLoginTime.CompareTo(left.LastLoginTime);
	}

	/// <summary>
	/// Orders by level through subtraction: left 10 and right 3 give 7, so the higher level sorts
	/// after the lower one.
	/// </summary>
	private static int CompareByDifference(UserSummary left, UserSummary right)
	{
		return left.UserLevel - right.UserLevel;
	}

	private static int CompareByNameKey(UserSummary left, UserSummary right)
	{
		return left.LastLoginTime.CompareTo(right.LastLoginTime);
	}

	private static int CompareByIdReversed(UserSummary left, UserSummary right)
	{
		return right.LastLoginTime.CompareTo(left.LastLoginTime);
	}

	/// <summary>
	/// Plays a different sound than CloseAndReturnToMainMenu, but reaches the same scene with the
	/// touch guard off.
	/// </summary>
	public void CloseToDefaultScene()
	{
		SoundManager.PlaySE(2u, false);
		ScreenManager.TouchGuardEnabled = false;
		ScreenManager.FadeOut(LoadDefaultScene);
	}

	private sealed partial class FriendListLoadRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// The server response this routine was built from.
		/// </summary>
		internal object Source;

		internal FriendListMenu Owner;

		internal object CurrentValue;

		internal bool IsDisposing;

		/// <summary>
		/// Progress marker for the routine's iteration.
		/// </summary>
		internal int State;

		/// <summary>
		/// Static and assigned only while null, so the first fade method to run picks the tutorial
		/// callback for every later call in any instance.
		/// </summary>
		private static Action cachedCallback;

		/// <summary>
		/// Applies the header layout before fading in, then runs the cached tutorial callback.
		/// </summary>
		internal void FadeInAndUpdatePage()
		{
			Owner.ApplyHeaderLayout();
			if (cachedCallback == null)
			{
				cachedCallback = new Action(RunFirstTutorialStep);
			}
			ScreenManager.FadeIn(cachedCallback);
		}

		internal void FadeOutToTutorial()
		{
			Owner.ApplyHeaderLayout();
			if (cachedCallback == null)
			{
				cachedCallback = new Action(RunFirstTutorialStep);
			}
			ScreenManager.FadeIn(cachedCallback);
		}

		internal void FadeInAfterRefresh()
		{
			Owner.ApplyHeaderLayout();
			if (cachedCallback == null)
			{
				cachedCallback = new Action(RunFirstTutorialStep);
			}
			ScreenManager.FadeIn(cachedCallback);
		}

		/// <summary>
		/// Uses the awaking tutorial only when cachedCallback has not yet been set.
		/// </summary>
		internal void FadeOutAfterRefresh()
		{
			Owner.ApplyHeaderLayout();
			if (cachedCallback == null)
			{
				cachedCallback = new Action(RunAwakingTutorial);
			}
			ScreenManager.FadeIn(cachedCallback);
		}

		private static void RunFirstTutorialStep()
		{
			TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.Friend, null);
		}

		private static void RunAwakingTutorial()
		{
			TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.SkinshipAwaking, null);
		}

		private static void RunSeparationTutorial()
		{
			TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.SkinshipSeparation, null);
		}
	}
}
