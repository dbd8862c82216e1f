/*
 * Shows the list of event-story banners. Init sets up the shared header and requests the event
 * list, and APISuccess wraps the response in a loader. ChangeSortIndex and SortUpdate then filter
 * that data by the period popup's switches and sort it by start time, and PageUpdate rebuilds the
 * banner list. Filter states are held in a static array, so later instances of this screen reuse
 * them. Clicking a banner fades out and opens the event story screen with the banner's event id
 * and type.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MenuEventSelect : BaseMenu
{
	/// <summary>
	/// Start writes these into m_Texts by matching index, so m_Texts needs at least this many
	/// entries, in this order.
	/// </summary>
	private static readonly string[] TXT_KEYS = new string[]
	{
		"common_filter",
		"common_symbol_slash",
		"eventstory_non_text",
	};

	private static readonly float NEW_BIGTIME = 0.2f;
	private static readonly float NEW_SMALLTIME = 0.15f;
	private static readonly float NEW_WAITTIME = 0.2f;

	private static readonly float NEW_ADDSIZE = 0.3f;
	private static readonly int MAX_SHOW_CNT = 6;
	private static readonly int MAX_NEW_MOVE_CNT = 4;

	private const string TXT_KEY_TITLE = "eventstory_title";
	private const string TXT_KEY_POPUP_TITLE = "common_filter";

	[Header("--イベント一覧")]
	[SerializeField]
	private EventStoryBannerList m_EventItemList;

	[Header("--そーとアイコン")]
	[SerializeField]
	private RectTransform m_SortIcon;

	[SerializeField]
	[Header("--表示するものがない時のテキスト")]
	private GameObject m_NoneText;

	[SerializeField]
	private MenuButtonGroup m_ButtonGroup;

	[SerializeField]
	private Text[] m_Texts;

	private List<IBannerData> m_ShowDataList = new List<IBannerData>();
	private MenuConfigLoader m_Data;
	private List<MenuEventSelectItem> m_BannerItemList = new List<MenuEventSelectItem>();
	private Dictionary<string, Sprite> m_BannerDic = new Dictionary<string, Sprite>();
	private List<ulong> m_uKeyList = new List<ulong>();
	/// <summary>
	/// Static, so the filter switches outlive this menu instance: APISuccess hands them to the
	/// popup, and ChangeSortIndex reads them back.
	/// </summary>
	private static bool[] s_SwitchStatus;
	private List<MenuDataRecord> m_NowFilterList;
	private bool m_IsUpper = false;
	/// <summary>
	/// The setter also flips the sort icon vertically, with y scale 1 for ascending and -1 for
	/// descending.
	/// </summary>
	private bool isupper
	{
		get
		{
			return m_IsUpper;
		}
		set
		{
			m_IsUpper = value;
			int r = m_IsUpper ? 1 : -1;
			ArrayUtility.SetLocalScale(m_SortIcon, 1f, r, 1f);
		}
	}

	private int m_NowPageIndex;

	private Coroutine m_MoveNewCoro;
	private Coroutine m_MoveEasingCoro;
	private bool m_IsInitEnd;

	void Start()
	{
		for (int i = 0, max = TXT_KEYS.Length; i < max; ++i)
		{
			m_Texts[i].text = TextCatalog.GetText(TXT_KEYS[i], string.Empty);
		}
	}

	public override void Init(Dictionary<string, object> hash) {
		base.Init(hash);

		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);
		CommonUI.ShowTitle(CommonUI.ContentTab.Story, TextCatalog.GetText(TXT_KEY_TITLE, string.Empty));
		CommonUI.ShowHome();

		m_NowFilterList = new List<MenuDataRecord>();
		isupper = true;
		// While false, the next PageUpdate fades the screen in instead of using the loading
		// counter.
		m_IsInitEnd = false;

		Api.Request(
			"story/eventList",
			null,
			(result) =>
			{
				APISuccess(result);
			},
			null
		);
	}

	private void APISuccess(object result)
	{
		m_Data = new MenuConfigLoader(result);

		m_ShowDataList = m_Data.Entries;
		m_NowFilterList = m_Data.Keys;

		// Restores the previous filter switches before the first filtering, so the list matches
		// the last choice made.
		PopupSelectPeriod.SelectionStates = s_SwitchStatus;
		ChangeSortIndex();
	}

	private void PageUpdate()
	{
		// After the first build, each rebuild raises the loading counter, and the completion
		// callback below lowers it again.
		if (m_IsInitEnd)
		{
			ScreenManager.LoadingScreen.AddCount();
		}

		m_EventItemList.Init(
			m_ShowDataList,
			OnClickBunner,
			()=>
			{
				if (!m_IsInitEnd)
				{
					ScreenManager.FadeIn(null);
					m_IsInitEnd = true;
				}
				else
				{
					ScreenManager.LoadingScreen.SubCount();
				}
				m_BannerItemList = m_EventItemList.GetItemList();
				MoveNew();
			},
			MoveNew);

		// Shows the placeholder text when filtering leaves no banners.
		m_NoneText.SetActive(m_ShowDataList.Count <= 0);
	}

	void SortUpdate()
	{
		// Every re-filter or re-sort starts again from the first page.
		m_NowPageIndex = 0;
		List<IBannerData> cc = new List<IBannerData>();
		cc = PopupSelectPeriod.Filtering(m_Data);
		cc.Sort(Compare);
		m_ShowDataList = cc;

		PageUpdate();
	}

	/// <summary>
	/// Orders by StartTime, ascending while isupper is true and descending otherwise. For example,
	/// with a=10 and b=20 it returns -1 when ascending, so a comes first, and 1 when descending.
	/// </summary>
	int Compare(IBannerData a, IBannerData b)
	{
		int r = 0;
		if(a.StartTime == b.StartTime)
		{
			r = 0;
		}
		else if(a.StartTime > b.StartTime)
		{
			if(isupper)
			{
				r = 1;
			}
			if(!isupper)
			{
				r = -1;
			}
		}
		else
		{
			if(isupper)
			{
				r = -1;
			}
			if(!isupper)
			{
				r = 1;
			}
		}

		return r;
	}

	private void MoveNew()
	{
		for(int i = 0; i < m_BannerItemList.Count; i ++)
		{
			m_BannerItemList[i].MoveNew();
		}
	}

	public void OnClickBunner(IBannerData _data)
	{
		Dictionary<string, object> hash = new Dictionary<string, object>();
		hash["mst_event_id"] = _data.MstEventId;
		hash["event_type"] = _data.EventType;

		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuEventStorySelect, hash, false);
		});
	}

	public void OnClickSort()
	{
		SoundManager.PlaySE(1u, false);
		// Toggles the order, then re-filters and re-sorts the full data rather than reordering the
		// current list.
		isupper = !isupper;
		SortUpdate();
	}

	public void OnClickFilter()
	{
		SoundManager.PlaySE(2u, false);

		// ChangeSortIndex is the popup's callback, and it applies the chosen switches.
		PopupManager.ShowPopupSelectPeriod(TextCatalog.GetText(TXT_KEY_POPUP_TITLE, string.Empty), m_Data.Keys, ChangeSortIndex, s_SwitchStatus);
	}

	public void ChangeSortIndex()
	{
		// Stores the popup's states in the static field, so they persist after leaving the screen.
		s_SwitchStatus = PopupSelectPeriod.SelectionStates;
		m_NowFilterList = PopupSelectPeriod.Filtering(m_Data.Keys);
		SortUpdate();
	}

	protected override void OnBack()
	{
		base.OnBack();
		ScreenManager.FadeOut(() =>
		{
			UnitySceneManager.LoadMenu(ScreenId.StoryMenuSelect, null, true);
		});
	}

	public override void OnExit()
	{
		base.OnExit();
		// Releases each sprite resource whose key was recorded in m_uKeyList.
		for(int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource2(m_uKeyList[i]);
		}
	}
}
