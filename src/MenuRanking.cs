/*
 * Shows a paged ranking list for one event, split into rank brackets that the player picks from a
 * sort popup. Choosing a bracket clears the loaded entries and requests a page starting at that
 * bracket's first rank. Each reply replaces m_Data, is trimmed to the bracket and is handed to the
 * ItemListCreator, whose OnUpdate callback fills row objects. When a row past either end of the
 * loaded entries is shown, another page is fetched and merged at the top or bottom. If the
 * server's update time changed, the whole list is rebuilt instead. While such a fetch runs,
 * isReqNow, the touch guard and the disabled scroll components hold off further row-driven
 * fetches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuRanking : BaseMenu
{
	private static readonly string[] API_NAME = new string[3] { "eventRaid/ranking", "Support", "Etc" };

	/// <summary>
	/// Page step for upward fetches: the page above the first loaded entry is requested from that
	/// entry's rank minus this value.
	/// </summary>
	private static readonly long APIRANKINGNUM = 150L;

	private static readonly string TITLE_MENU = "coop_title";

	private static readonly string TITLE_RANKFORMAT = "coop_ranking_title";

	[SerializeField]
	[Header("--タイトル")]
	private Text m_Title;

	[SerializeField]
	private Text m_TitleRankStart;

	[SerializeField]
	private Text m_TitleRankEnd;

	[SerializeField]
	private GameObject m_TitleRankRoot;

	[Header("--ランキングリスト")]
	[SerializeField]
	private ItemListCreator m_List;

	[SerializeField]
	[Header("--ランキングリストアイテム")]
	private RectTransform m_ListItem;

	[Header("")]
	[SerializeField]
	private GameObject m_NotUserText;

	[Header("--スクロールバー")]
	[SerializeField]
	private Scrollbar m_Scrollbar;

	[Header("--スクロールバー")]
	[SerializeField]
	private ScrollRect m_ScrollRect;

	private RankingCategory m_Type;

	private uint m_EventId;

	private RankingData m_Data;

	private List<RaidRankingEntry> m_UserDataList = new List<RaidRankingEntry>();

	private bool isReqNow;

	private bool isInitEnd;

	/// <summary>
	/// Index into m_Data.SortEntries; 0 stands for the bracket that contains the player's own rank,
	/// as resolved by GetNowSort.
	/// </summary>
	private int m_NowSelectIndex;

	private Dictionary<uint, Sprite> m_CardThumDic;

	/// <summary>
	/// Sprite keys collected while thumbnails load, released one by one in OnDestroy.
	/// </summary>
	private List<ulong> m_uKeyList;

	private Coroutine m_ScrollShowCoro;

	/// <summary>
	/// While true, OnUpDateCoro never starts a fetch; Initend clears it.
	/// </summary>
	private bool m_IsReInit;

	private void OnDestroy()
	{
		CommonUI.HideSp();
		CommonUI.ShowFooter();
		CommonUI.HideHome();
		for (int i = 0; i < m_uKeyList.Count; i++)
		{
			SpriteLoader.ReleaseResource2(m_uKeyList[i]);
		}
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutD);
		CommonUI.ShowTitle(CommonUI.ContentTab.Battle, TextCatalog.GetText(TITLE_MENU));
		CommonUI.ShowHome();
		// With a "cardStatus" entry only the fade-in runs, so no event id is read and no ranking
		// is requested.
		if (hash.ContainsKey("cardStatus"))
		{
			ScreenManager.FadeIn(delegate
			{
				ScreenManager.TouchGuardEnabled = false;
			});
			return;
		}
		m_Type = ParamReader.ReadOrDefault(hash, "type", RankingCategory.Coop);
		m_EventId = ParamReader.ReadOrDefault(hash, "id", 0u);
		m_uKeyList = new List<ulong>();
		m_CardThumDic = new Dictionary<uint, Sprite>();
		m_NowSelectIndex = 0;
		// First bracket load; the touch guard is lifted and isInitEnd set only once the list has
		// been built from the reply.
		OnTapSortButton(m_NowSelectIndex, delegate
		{
			ScreenManager.FadeIn(delegate
			{
				ScreenManager.TouchGuardEnabled = false;
			});
			isInitEnd = true;
		});
	}

	private void RankingRequest(uint rank, Action<object> endCall)
	{
		Hashtable hashtable = new Hashtable();
		hashtable["mstEventRaidID"] = m_EventId;
		hashtable["rank"] = rank;
		// m_Type's integer value picks the endpoint name, so it has to lie within API_NAME's three
		// entries.
		Api.Request(API_NAME[(int)m_Type], hashtable, endCall, null);
	}

	private void ApiSuccess(object result)
	{
		m_Data = new RankingData(result);
		// Entries outside the current bracket are dropped before being appended and shown.
		List<RaidRankingEntry> list = RemoveOutOgRange(m_Data.RankingItems);
		m_UserDataList.AddRange(list.ToArray());
		StartCoroutine(CardResourceLoad(list));
		m_List.Init(m_UserDataList.Count, m_ListItem, OnUpdate, delegate
		{
			isInitEnd = true;
		});
		DispUpdate();
	}

	private void DispUpdate()
	{
		if (m_NowSelectIndex == 0)
		{
			m_Title.gameObject.SetActive(true);
			m_TitleRankRoot.SetActive(false);
		}
		else
		{
			m_Title.gameObject.SetActive(false);
			m_TitleRankRoot.SetActive(true);
			// Bracket bounds are formatted with thousands separators into the same localized
			// pattern for both start and end.
			m_TitleRankStart.text = string.Format(TextCatalog.GetText(TITLE_RANKFORMAT), GameHelper.FormatWithThousands(m_Data.SortEntries[m_NowSelectIndex].Start));
			m_TitleRankEnd.text = string.Format(TextCatalog.GetText(TITLE_RANKFORMAT), GameHelper.FormatWithThousands(m_Data.SortEntries[m_NowSelectIndex].End));
		}
		// The no-users text shows whenever no entry is loaded for the bracket.
		m_NotUserText.SetActive(m_UserDataList == null || m_UserDataList.Count <= 0);
	}

	private void AddApiSuccess(object result, bool isUpper)
	{
		RankingData rankingData = new RankingData(result);
		List<RaidRankingEntry> list = RemoveOutOgRange(rankingData.RankingItems);
		if (list.Count > 0)
		{
			// A different LastUpdateTime means the ranking changed on the server, so the loaded
			// entries are discarded and the list is rebuilt from this page alone; otherwise the
			// page is merged.
			if (rankingData.LastUpdateTime != m_Data.LastUpdateTime)
			{
				m_UserDataList.Clear();
				m_UserDataList = new List<RaidRankingEntry>();
				m_UserDataList = list;
				StartCoroutine(CardResourceLoad(m_UserDataList));
				m_List.Init(m_UserDataList.Count, m_ListItem, OnUpdate, null);
			}
			else
			{
				m_List.AddList(CombineList(isUpper, rankingData), isUpper);
			}
		}
		// m_Data is replaced even when the page was empty, so later bracket lookups use the newest
		// reply.
		m_Data = rankingData;
		DispUpdate();
	}

	/// <summary>
	/// Merges a page into m_UserDataList at the top (isUpper) or the bottom and returns how many
	/// entries were added, which AddList uses to insert rows.
	/// </summary>
	private int CombineList(bool isUpper, RankingData newData)
	{
		List<RaidRankingEntry> list = null;
		int result = 0;
		if (isUpper)
		{
			// Overlap is taken as the RecordId difference plus one and cut from the end of the new
			// page: with loaded entries from RecordId 151 and a page ending at 160, the last 10
			// are removed.
			if (m_UserDataList[0].RecordId <= newData.RankingItems[newData.RankingItems.Count - 1].RecordId)
			{
				int count = (int)(newData.RankingItems[newData.RankingItems.Count - 1].RecordId - m_UserDataList[0].RecordId) + 1;
				newData.RankingItems.RemoveRange(newData.RankingItems.Count - count, count);
			}
			list = RemoveOutOgRange(newData.RankingItems);
			result = list.Count;
			StartCoroutine(CardResourceLoad(list));
			list.AddRange(m_UserDataList.ToArray());
			m_UserDataList = list;
		}
		else
		{
			// The same trim at the bottom: loaded entries ending at RecordId 150 and a page
			// starting at 141 lose 141 to 150 from the page's front.
			if (m_UserDataList[m_UserDataList.Count - 1].RecordId >= newData.RankingItems[0].RecordId)
			{
				int count = (int)(m_UserDataList[m_UserDataList.Count - 1].RecordId - newData.RankingItems[0].RecordId) + 1;
				newData.RankingItems.RemoveRange(0, count);
			}
			list = RemoveOutOgRange(newData.RankingItems);
			result = list.Count;
			StartCoroutine(CardResourceLoad(list));
			m_UserDataList.AddRange(list.ToArray());
		}
		return result;
	}

	public void OnUpdate(int num, GameObject obj)
	{
		StartCoroutine(OnUpDateCoro(num, obj));
	}

	private IEnumerator OnUpDateCoro(int num, GameObject obj)
	{
		// Unity's bool conversion treats a destroyed object as false.
		if ((bool)obj)
		{
			obj.name = num.ToString();
		}
		// Rows shown while a fetch is in flight are hidden and left unfilled.
		if (isReqNow)
		{
			obj.SetActive(false);
			yield break;
		}
		bool reachedEnd = false;
		if (m_UserDataList.Count > 0 && m_UserDataList.Count <= num)
		{
			uint sameRankCount = 0u;
			// Counts the other loaded entries sharing the last entry's rank, so ties count toward
			// the end: last rank 98 with two more entries at 98 and a bracket ending at 100 gives
			// 98 + 2 >= 100, so no further page is fetched.
			for (int i = m_UserDataList.Count - 2; i >= 0; i--)
			{
				if (m_UserDataList[m_UserDataList.Count - 1].Rank == m_UserDataList[i].Rank)
				{
					sameRankCount++;
				}
			}
			reachedEnd = m_UserDataList[m_UserDataList.Count - 1].Rank + sameRankCount >= GetNowSort().End;
		}
		// A fetch starts when the row lies past the bottom and the bracket is not exhausted, or
		// when it is row 0 and the first entry's UpLimit is false.
		if (isInitEnd && m_UserDataList != null && m_UserDataList.Count > 0 && !m_IsReInit && ((m_UserDataList.Count <= num && !reachedEnd) || (0 >= num && !m_UserDataList[0].UpLimit)))
		{
			obj.SetActive(false);
			ScreenManager.TouchGuardEnabled = true;
			m_Scrollbar.enabled = false;
			m_ScrollRect.enabled = false;
			isReqNow = true;
			if (m_ScrollShowCoro != null)
			{
				StopCoroutine(m_ScrollShowCoro);
				m_ScrollShowCoro = null;
			}
			// Downward fetches start one rank below the last entry. Upward ones start
			// APIRANKINGNUM ranks above the first entry, clamped to the bracket start. The
			// subtraction runs in long so small ranks do not wrap: a first rank of 100 gives -50,
			// below a start of 1, so 1 is used, while a first rank of 400 gives 250.
			uint rank = ((num > 0) ? (m_UserDataList[m_UserDataList.Count - 1].Rank + 1) : (((long)m_UserDataList[0].Rank - APIRANKINGNUM >= GetNowSort().Start) ? ((uint)((long)m_UserDataList[0].Rank - APIRANKINGNUM)) : GetNowSort().Start));
			if (num == 0)
			{
				// Row 0 is filled with the current first entry before the page above is merged in.
				obj.GetComponent<MenuRankingItem>().Init(m_UserDataList[num], m_UserDataList[num].RecordId == m_Data.UserRecordId);
			}
			RankingRequest(rank, delegate(object result)
			{
				RankingData rankingData = new RankingData(result);
				List<RaidRankingEntry> list = RemoveOutOgRange(rankingData.RankingItems);
				// An empty page caps the list's Max at the loaded count for bottom fetches, or at
				// 0 for top fetches. Scrolling is re-enabled here because no list callback runs in
				// this case.
				if (list.Count <= 0)
				{
					m_List.limit.Max = ((num > 0) ? m_UserDataList.Count : 0);
					m_Scrollbar.enabled = true;
					m_ScrollRect.enabled = true;
					isReqNow = false;
				}
				else if (rankingData.LastUpdateTime != m_Data.LastUpdateTime)
				{
					m_UserDataList.Clear();
					m_UserDataList = new List<RaidRankingEntry>();
					m_UserDataList = list;
					StartCoroutine(CardResourceLoad(m_UserDataList));
					m_List.Init(m_UserDataList.Count, m_ListItem, OnUpdate, delegate
					{
						DispUpdate();
						m_Scrollbar.enabled = true;
						m_ScrollRect.enabled = true;
						isReqNow = false;
					}, false);
				}
				else
				{
					// Row 0 means the page lies above the loaded entries, so it is merged at the
					// top.
					int insNum = CombineList((num == 0) ? true : false, rankingData);
					m_List.AddList(insNum, (num == 0) ? true : false, delegate
					{
						m_Scrollbar.enabled = true;
						m_ScrollRect.enabled = true;
						isReqNow = false;
					});
				}
				m_Data = rankingData;
				DispUpdate();
				// The touch guard drops once the reply is handled; in the non-empty cases,
				// scrolling and isReqNow wait for the list callbacks.
				ScreenManager.TouchGuardEnabled = false;
			});
		}
		else
		{
			// Otherwise the row is filled if its index maps to a loaded entry, and hidden if not.
			if (0 <= num && m_UserDataList.Count > num)
			{
				if ((bool)obj)
				{
					obj.SetActive(true);
					obj.GetComponent<MenuRankingItem>().Init(m_UserDataList[num], m_UserDataList[num].RecordId == m_Data.UserRecordId);
				}
			}
			else if ((bool)obj)
			{
				obj.SetActive(false);
			}
			yield break;
		}
	}

	/// <summary>
	/// Resets the scrollbar and focuses the list twice with short waits between, then re-allows
	/// fetches by clearing m_IsReInit.
	/// </summary>
	private IEnumerator Initend()
	{
		yield return new WaitForSeconds(0.3f);
		m_Scrollbar.value = 0f;
		yield return new WaitForSeconds(0.1f);
		m_List.SetFocusItem();
		yield return new WaitForSeconds(0.1f);
		m_List.SetFocusItem();
		isInitEnd = true;
		m_IsReInit = false;
	}

	/// <summary>
	/// Keeps entries whose rank lies inside the current bracket, bounds included; GetNowSort reads
	/// m_Data, so m_Data has to hold the reply that defines the brackets.
	/// </summary>
	private List<RaidRankingEntry> RemoveOutOgRange(List<RaidRankingEntry> _dataList)
	{
		List<RaidRankingEntry> list = new List<RaidRankingEntry>();
		for (int i = 0; i < _dataList.Count; i++)
		{
			if (_dataList[i].Rank >= GetNowSort().Start && _dataList[i].Rank <= GetNowSort().End)
			{
				list.Add(_dataList[i]);
			}
		}
		return list;
	}

	private ResponseRecord GetNowSort()
	{
		int num = m_NowSelectIndex;
		if (m_NowSelectIndex == 0)
		{
			// Picks the last bracket whose inclusive range contains the player's rank; if none
			// does, bracket 0 is used.
			for (int i = 0; i < m_Data.SortEntries.Count; i++)
			{
				if (m_Data.SortEntries[i].Start <= m_Data.UserRank && m_Data.UserRank <= m_Data.SortEntries[i].End)
				{
					num = i;
				}
			}
		}
		return m_Data.SortEntries[num];
	}

	public void OnClickSort()
	{
		SoundManager.PlaySE(1u);
		// The popup's choice comes back through OnTapSortButton, which reloads from that bracket.
		PopupManager.ShowPopupRankingSort(m_Data, m_NowSelectIndex, OnTapSortButton);
	}

	private void OnTapSortButton(int _num)
	{
		OnTapSortButton(_num, null);
	}

	private void OnTapSortButton(int _num, Action end)
	{
		m_NowSelectIndex = _num;
		m_UserDataList.Clear();
		m_UserDataList = new List<RaidRankingEntry>();
		Hashtable hashtable = new Hashtable();
		hashtable["mstEventRaidID"] = m_EventId;
		// Before any reply m_Data is null, and the request starts from rank 0.
		hashtable["rank"] = m_Data?.SortEntries[_num].Start ?? 0;
		Api.Request(API_NAME[(int)m_Type], hashtable, delegate(object result)
		{
			// RemoveOutOgRange reads the bracket from m_Data, so the reply is stored first.
			RankingData rankingData = m_Data = new RankingData(result);
			List<RaidRankingEntry> list = RemoveOutOgRange(rankingData.RankingItems);
			m_UserDataList.AddRange(list.ToArray());
			StartCoroutine(CardResourceLoad(list));
			m_List.Init(m_UserDataList.Count, m_ListItem, OnUpdate, delegate
			{
				if (end != null)
				{
					end();
				}
				isInitEnd = true;
			}, false);
			m_Data = rankingData;
			DispUpdate();
		}, null);
	}

	protected override void OnBack()
	{
		base.OnBack();
		// Touch is guarded during the fade-out, and the event id is handed back to the coop main
		// menu.
		ScreenManager.TouchGuardEnabled = true;
		Dictionary<string, object> _nextHash = new Dictionary<string, object>();
		_nextHash["id"] = m_EventId;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuCoopMain, _nextHash, true);
		});
	}

	/// <summary>
	/// ThumbnailIterator serves as the enumerator that StartCoroutine steps through, given this
	/// menu and the entries whose thumbnails to load.
	/// </summary>
	private IEnumerator CardResourceLoad(List<RaidRankingEntry> _dataList)
	{
		// Each loaded thumbnail is set on its entry's Icon, cached by card id and its key kept so
		// it can be released in OnDestroy.
		ThumbnailIterator iterator = new ThumbnailIterator();
		iterator.Menu = this;
		iterator.CardItems = _dataList;
		return iterator;
	}
}
