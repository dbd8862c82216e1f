/*
 * Fills the friend menu's follow and follower scroll lists from m_FriendInfo, and routes a move to
 * another menu through the scene manager. PrefetchData builds the news label, sorts follows with
 * ApplySort and passes followers through SetAnniversaryData, then gives the list views the counts
 * of those derived lists. The per-row callbacks read the same derived lists by index. Rows whose
 * icon is not cached yet attach their thumbnail callback only when m_OnStartIconLoaded is raised.
 * MoveToMenu packs the target under "moveMenu" in a parameter dictionary and picks a scene-manager
 * call by screen id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class FriendListMenu : BaseMenu
{
	//
	//　非公開メソッド
	//
	IEnumerator PrefetchData(Action onFinished)
	{

		// お知らせ情報Load
		m_NewsList = string.Format(Consts.GetInstance().option_menu_button_news, m_FriendInfo.NewsList.Count, S_StringMax);

		// フォローリスト
		if (m_FriendInfo.FollowList.Count > 0)
		{
			// リストをソート
			m_FollowList_Karaoke = ApplySort(m_FriendInfo.FollowList);
			// リストをセット
			m_FollowList.MakeListCallbackEx(m_FollowList_Karaoke.Count,m_FriendListRectItem,FollowListXCallback);
		}

		// カード情報Load
		m_FollowerList_Karaoke = SetAnniversaryData(m_FriendInfo.FollowerList.GetRange(0, m_FriendInfo.FollowerList.Count));

		// フォロワーリスト
		if (m_FriendInfo.FollowerList.Count > 0)
		{
			// リストをセット
			m_FollowerList.MakeListCallback(m_FollowerList_Karaoke.Count, m_FriendListRectItem, FollowerListCallback);
		}

		m_FollowListScrollSe.enabled = false;
		m_FollowerListScrollSe.enabled = false;

		// カードステータスの表示
		SetHeaderInfo();

		// The callback runs before the coroutine's only yield break, so the whole prefetch
		// finishes in its first step.
		if (onFinished != null)
		{
			onFinished();
		}

		yield break;
	}

	/// <summary>
	/// Row builder for the follow view. An index outside the sorted list, such as 5 when only 5
	/// entries exist, just hides the reused row.
	/// </summary>
	private void FollowListXCallback(int index, GameObject instance)
	{
		if (index < 0 || index >= m_FollowList_Karaoke.Count)
		{
			instance.SetActive(false);
			return;
		}

		instance.SetActive(false);

		
		FriendListItem item = instance.GetComponent<FriendListItem>();
		
		// Index i reads both m_FollowList_Karaoke[i] and m_UserIcons[i], so m_UserIcons must hold
		// at least as many entries as the sorted follow list.
		item.SetData(m_FollowList_Karaoke[index], m_UserIcons[index], index, delegate(uint uid)
		{
		});

		// With no cached icon, the thumbnail callback is attached later, and GetUserIcon resolves
		// the icon from the index the item passes back. Each call adds another handler to the
		// event.
		if (m_UserIcons[index] == null)
		{
			m_OnStartIconLoaded += delegate
			{
				item.SetUpdateThumnailCallback((int index0) => GetUserIcon(index0));
			};
		}

	}


	/// <summary>
	/// Same pattern as the follow rows, but it uses SetFolloweData, m_CardIcons and GetCardIcon.
	/// </summary>
	private void FollowerListCallback(int index, GameObject instance)
	{
		if (index < 0 || index >= m_FollowerList_Karaoke.Count)
		{
			instance.SetActive(false);
			return;
		}

		instance.SetActive(false);

		FriendListItem item = instance.GetComponent<FriendListItem>();
		item.SetFolloweData(m_FollowerList_Karaoke[index], m_CardIcons[index], index, delegate (uint uid)
		{
		});

		if (m_CardIcons[index] == null)
		{
			m_OnStartIconLoaded += delegate
			{
				item.SetUpdateThumnailCallback((int index0) => GetCardIcon(index0));
			};
		}
	}

	//
	// メニュー遷移処理
	//
	private void MoveToMenu(ScreenId menu)
	{
		// Routes that pass parameters all receive this dictionary with the target stored under
		// "moveMenu".
		Dictionary<string, object> dicParam = new Dictionary<string, object>();
		dicParam.Add("moveMenu", menu);
		switch (menu)
		{
			case ScreenId.CardList:
				{
					UnitySceneManager.FIPJAPECJCA(ScreenId.CardList, dicParam, false);
				}
				break;
			case ScreenId.LoginBonusMenu:
				{
					UnitySceneManager.FIPJAPECJCA(ScreenId.LoginBonusMenu, dicParam, false);
				}
				break;
			case ScreenId.ProfilePageMenu:
				{
					UnitySceneManager.LoadMenu(ScreenId.ProfilePageMenu, dicParam, true);
				}
				break;
			case ScreenId.RecoverPlayPointMenu:
				{
					// In two-step routes the first call gets a delegate that issues the second
					// call. For RecoverPlayPointMenu, FIPJAPECJCA runs with CardList first, then
					// the delegate calls LoadMenu with RecoverPlayPointMenu, dicParam and true.
					UnitySceneManager.FIPJAPECJCA(ScreenId.CardList, delegate
					{
						UnitySceneManager.LoadMenu(ScreenId.RecoverPlayPointMenu, dicParam, true);
					});
				}
				break;
			case ScreenId.VipPurchaseMenu:
				{
					UnitySceneManager.FIPJAPECJCA(ScreenId.CardList, delegate
					{
						UnitySceneManager.FIPJAPECJCA(ScreenId.VipPurchaseMenu, dicParam, true);
					});
				}
				break;
			case ScreenId.CardSelectBase:
				{
					UnitySceneManager.FIPJAPECJCA(ScreenId.CardSelectBase, delegate
					{
						UnitySceneManager.KPGHPNKCIJH(ScreenId.CardSelectBase, dicParam, true);
					});
				}
				break;


			case ScreenId.MenuHintCardEpisodeDetail:
				{
					UnitySceneManager.FIPJAPECJCA(ScreenId.ProfilePageMenu, delegate
					{
						UnitySceneManager.KPGHPNKCIJH(ScreenId.MenuHintCardEpisodeDetail, dicParam, true);
					});
				}
				break;
			case ScreenId.DictionaryPageMenu:
				{
					UnitySceneManager.KPGHPNKCIJH(ScreenId.DictionaryPageMenu, delegate
					{
						UnitySceneManager.LHMNAEBGLCM(ScreenId.DictionaryPageMenu, dicParam, false);
					});
				}
				break;
			case ScreenId.MenuCoopReward:
				{
					UnitySceneManager.KPGHPNKCIJH(ScreenId.MenuCoopReward, delegate
					{
						UnitySceneManager.LHMNAEBGLCM(ScreenId.MenuCoopReward, dicParam, true);
					});
				}
				break;
			case ScreenId.MenuStoryCorrelation:
				{
					UnitySceneManager.KPGHPNKCIJH(ScreenId.MenuStoryCorrelation, delegate
					{
						UnitySceneManager.LHMNAEBGLCM(ScreenId.MenuStoryCorrelation, dicParam, false);
					});
				}
				break;

			case ScreenId.MenuStorySelect_New:
				{
					UnitySceneManager.MCOMMFPHPIF(ScreenId.MenuStorySelect_New, dicParam, true);
				}
				break;

			case ScreenId.KizunaBoostConf:
				{
					UnitySceneManager.MCOMMFPHPIF(ScreenId.KizunaBoostConf, dicParam, true);
				}
				break;

			// Unlisted screens go through MCOMMFPHPIF with false, while the two listed MCOMMFPHPIF
			// cases pass true.
			default:
				{
					UnitySceneManager.MCOMMFPHPIF(menu, dicParam, false);
				}
				break;
		}
	}
}
