/*
 * Menu screen that lists event story banners so the user can delete downloaded event voice data,
 * either for one event or for every event currently shown. Init requests the event list from the
 * server, wraps the response in MenuConfigLoader, filters it through PopupSelectPeriod using the
 * saved selection states, sorts it by start time and hands it to the banner list. The sort
 * direction is held only in the Y scale of the sort icon. Sort and filter rebuilds raise the touch
 * guard and loading count, which their list-loaded callbacks lower again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventStoryVoiceMenu : BaseMenu
{
	[SerializeField]
	[Header("--イベント一覧")]
	private EventStoryBannerList m_EventItemList;

	[SerializeField]
	[Header("--ソート順ボタンアイコン")]
	private RectTransform m_SortOrderIcon;

	[SerializeField]
	[Header("--表示物がない時の表示物")]
	private GameObject m_EmptyObj;

	private MenuConfigLoader m_SelectedType;

	private List<IBannerData> m_items;

	/// <summary>
	/// Static, so filter choices outlive this menu instance; it stays null until OnFilterSelected
	/// stores the popup's states.
	/// </summary>
	private static bool[] s_SelectionStates;

	private static readonly string CATEGORY_NAME = "voice_non_text";

	private List<IBannerData> InfoSortedList
	{
		get
		{
			return m_items;
		}
		set
		{
			m_items = value;
		}
	}

	/// <summary>
	/// Direction is the sign of the icon's Y scale: 1 means ascending, -1 (icon flipped) means
	/// descending.
	/// </summary>
	private bool IsSortOrderIconUp
	{
		get
		{
			return ArrayUtility.GetLocalScaleY(m_SortOrderIcon) > 0f;
		}
		set
		{
			ArrayUtility.SetLocalScaleY(m_SortOrderIcon, value ? 1 : -1);
		}
	}

	public override void Init(Dictionary<string, object> bindDic)
	{
		base.Init(bindDic);
		CommonUI.ShowTitle(CommonUI.ContentTab.Story, TextCatalog.GetText(TextCategory.Menu, "eventstory_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowHome();
		Hashtable postData = new Hashtable();
		postData["userID"] = GameDataHub.UserId;
		Api.Request("story/eventList", postData, delegate(object obj)
		{
			m_SelectedType = new MenuConfigLoader(obj);
			// Restore the saved filter choices before filtering so the list matches the last
			// filter used.
			PopupSelectPeriod.SelectionStates = s_SelectionStates;
			InfoSortedList = PopupSelectPeriod.Filtering(m_SelectedType);
			m_EmptyObj.SetActive(InfoSortedList.Count == 0);
			InfoSortedList.Sort(SortByStartTime);
			m_EventItemList.Init(InfoSortedList, OnPushedStartStory, OnListFirstLoaded, null);
		}, null);
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(ScreenId.VoiceManageMenu, null, false);
		});
	}

	/// <summary>
	/// With the icon up, earlier start times come first, e.g. left 5 and right 3 returns 1, so 3
	/// sorts before 5; with the icon flipped the results invert.
	/// </summary>
	private int SortByStartTime(IBannerData leftInfo, IBannerData rightInfo)
	{
		int num = 0;
		if (leftInfo.StartTime == rightInfo.StartTime)
		{
			num = 0;
		}
		else if (leftInfo.StartTime > rightInfo.StartTime)
		{
			if (IsSortOrderIconUp)
			{
				num = 1;
			}
			if (!IsSortOrderIconUp)
			{
				num = -1;
			}
		}
		else
		{
			if (IsSortOrderIconUp)
			{
				num = -1;
			}
			if (!IsSortOrderIconUp)
			{
				num = 1;
			}
		}
		return num;
	}

	public void OnClickSort()
	{
		SoundManager.PlaySE(8u);
		// Flip before sorting, because the comparer reads the direction from the icon.
		IsSortOrderIconUp = !IsSortOrderIconUp;
		InfoSortedList.Sort(SortByStartTime);
		// Released in OnSortedListLoaded; these must stay paired or input stays blocked.
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.LoadingScreen.AddCount();
		m_EventItemList.Init(InfoSortedList, OnPushedStartStory, OnSortedListLoaded, null);
	}

	public void OnClickFilter()
	{
		SoundManager.PlaySE(2u);
		PopupManager.ShowPopupSelectPeriod(TextCatalog.GetText(TextCategory.Menu, "common_filter", string.Empty), m_SelectedType.Keys, OnFilterSelected, s_SelectionStates);
	}

	public void OnAllDelete()
	{
		SoundManager.PlaySE(2u);
		string[] array = new string[InfoSortedList.Count];
		for (int i = 0; i < array.Length; i++)
		{
			// Same key format as DeleteEventVoice, built only from the events left after
			// filtering.
			array[i] = "event/" + InfoSortedList[i].MstEventId;
		}
		StartCoroutine(AssetLoader.DeleteVoiceRoutine(TextCatalog.GetText("voice_all_event", string.Empty), TextCatalog.GetText(CATEGORY_NAME, string.Empty), null, array));
	}

	private void OnFilterSelected()
	{
		InfoSortedList = PopupSelectPeriod.Filtering(m_SelectedType);
		// Save the popup's states so the next Init reapplies them.
		s_SelectionStates = PopupSelectPeriod.SelectionStates;
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.LoadingScreen.AddCount();
		InfoSortedList.Sort(SortByStartTime);
		m_EventItemList.Init(InfoSortedList, OnPushedStartStory, OnFilteredListLoaded, null);
		m_EmptyObj.SetActive(InfoSortedList.Count == 0);
	}

	private void OnPushedStartStory(IBannerData info)
	{
		// Pressing a banner deletes that event's voice data rather than starting a story.
		DeleteEventVoice(info);
	}

	private void DeleteEventVoice(IBannerData info)
	{
		string num = info.MstEventId.ToString();
		string format = string.Format(TextCatalog.GetText(TextCategory.Menu, "voice_event", string.Empty), info.EventName);
		StartCoroutine(AssetLoader.DeleteVoiceRoutine(format, TextCatalog.GetText(CATEGORY_NAME, string.Empty), null, new string[1] { "event/" + num }));
	}

	private static void OnSortedListLoaded()
	{
		ScreenManager.TouchGuardEnabled = false;
		ScreenManager.LoadingScreen.SubCount();
	}

	private static void OnListFirstLoaded()
	{
		// The first load raised no guard or loading count, so it only fades the screen in.
		ScreenManager.FadeIn(null);
	}

	private static void OnFilteredListLoaded()
	{
		ScreenManager.TouchGuardEnabled = false;
		ScreenManager.LoadingScreen.SubCount();
	}
}
