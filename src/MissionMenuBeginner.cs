/*
 * Runs a beginner-mission menu. Init sets the shared title and buttons, then a coroutine fetches
 * the mission list, downloads the background once, binds each entry to a child item view and fades
 * the screen in. Each reward claim posts a request, rebuilds missionList and the item views from
 * the response, then shows a popup. The completion button is shown only when every item view
 * reports its reward as taken.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MissionMenuBeginner : MissionMenuBase
{
	[Header("--ミッション項目ルートオブジェ")]
	[SerializeField]
	private RectTransform m_ItemRoot;

	[Header("--コンプリート報酬ボタン")]
	[SerializeField]
	private Button m_CompRewardButton;

	[SerializeField]
	[Header("--背景画像")]
	private Image m_BGImage;

	private MenuEntry2 missionList { get; set; }

	/// <summary>
	/// Filled lazily from m_ItemRoot's children on first load and reused afterwards.
	/// </summary>
	private MissionItemBeginner[] m_MissionItems;

	private enum ReceiveType
	{
		Simple = 1,
		Complete,
	}

	private void Start()
	{
		m_CompRewardButton.onClick.AddListener(OnClickCompReward);
	}


	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		CommonUI.ShowTitle(CommonUI.ContentTab.Other, TextCatalog.GetText(TextCategory.Menu, "mission_beginner_menu_title", string.Empty));
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutA);

		CommonUI.HideHome();

		StartCoroutine(InitCoroutine());
	}

	private IEnumerator InitCoroutine()
	{
		yield return ReqMissionList();

		// A failed request leaves missionList null on first load, so the screen fades in with no
		// items bound.
		if (missionList == null)
		{
			ScreenManager.FadeIn(null);
			yield break;
		}

		if (m_BGImage.sprite == null) yield return Api.DLWebTexture(missionList.Detail.PrimaryText, _ => m_BGImage.sprite = Sprite.Create(_, new Rect(0, 0, _.width, _.height), new Vector2(0.5f, 0.5f)), true);

		if (m_MissionItems == null) m_MissionItems = m_ItemRoot.GetComponentsInChildren<MissionItemBeginner>();

		// Binding stops at the shorter of views and entries; with 5 views and 3 entries, the last
		// two views stay unbound.
		for (int index = 0; index < m_MissionItems.Length && index < missionList.DetailList.Count; index++)
		{
			yield return m_MissionItems[index].Init(missionList.DetailList[index], OnClickGetReward);

			m_MissionItems[index].SetStampEnable(m_MissionItems[index].isGotReward);
		}

		CheckMissionCompeted();

		ScreenManager.FadeIn(TutorialManager.BeginnerMissionTutorial);
	}

	/// <summary>
	/// Returns a WaitWhile the caller yields on; either callback clears the flag to end the wait.
	/// </summary>
	private CustomYieldInstruction ReqMissionList()
	{
		bool isWaiting = true;
		Api.Request("mission/beginnerMissionList", new Hashtable() {
			{"userID", GameDataHub.UserId},
		},
			_ =>
			{
				OnSuccessMissionList(_);
				isWaiting = false;
			},
			() =>
			{
				isWaiting = false;
				return null;
			});

		return new WaitWhile(() => isWaiting);
	}

	private void OnSuccessMissionList(object result)
	{
		missionList = new MenuEntry2(result);
	}

	private CustomYieldInstruction ReqReceiveReward(uint missionDetailID, ReceiveType receiveType, Action onFinish)
	{
		bool isWaiting = true;
		// Blocks touches while the request runs; both callbacks release the guard.
		ScreenManager.TouchGuardEnabled = true;
		Api.Request("mission/receiveBeginnerMissionReward", new Hashtable() {
			{"userID", GameDataHub.UserId},
			{"missionReceiveType", (int)receiveType},
			{"mstBeginnerMissionDetailID", missionDetailID},
		},
			_ =>
			{
				// The list is refreshed before onFinish, so the popup reads the new response's
				// Message.
				OnSuccessReceiveReward(_);
				ScreenManager.TouchGuardEnabled = false;
				onFinish?.Invoke();
				isWaiting = false;
			},
			() =>
			{
				ScreenManager.TouchGuardEnabled = false;
				isWaiting = false;
				return null;
			});

		return new WaitWhile(() => isWaiting);
	}

	private void OnSuccessReceiveReward(object result)
	{
		missionList = new MenuEntry2(result);

		// Init's returned instruction is not yielded here, unlike in InitCoroutine.
		for (int i = 0; i < m_MissionItems.Length && i < missionList.DetailList.Count; i++)
		{
			m_MissionItems[i].Init(missionList.DetailList[i], OnClickGetReward);
		}
	}

	private void CheckMissionCompeted()
	{
		for (int index = 0; index < m_MissionItems.Length; ++index)
		{
			if (m_MissionItems[index].isGotReward == false)
			{
				m_CompRewardButton.gameObject.SetActive(false);
				return;
			}
		}
		m_CompRewardButton.gameObject.SetActive(true);
	}

	private void OnClickGetReward(MissionItemBeginner item)
	{
		SoundManager.PlaySE(0x2);
		// The returned instruction is ignored; the follow-up runs through onFinish instead.
		ReqReceiveReward(item.missionData.MissionDetailId, ReceiveType.Simple, () =>
		{
			ShowGetRewardPopup(missionList.Message, () =>
			{
				item.OnGetReward();
				CheckMissionCompeted();
			});
		});
	}

	private void OnClickCompReward()
	{
		SoundManager.PlaySE(0x2);
		// Detail ID 0 is sent because the Complete type claims the whole set.
		ReqReceiveReward(0, ReceiveType.Complete, () =>
		{
			// Nothing is shown unless the response marks the set as received; closing the popup
			// triggers OnBack.
			if (missionList.Detail.Kind == ClearStatus.RewardReceived)
			{
				PopupManager.ShowMessage(TextCatalog.GetText(TextCategory.Menu, "mission_all_complete_title", string.Empty),
				missionList.Message,
				_ =>
				{
					_();
				}, null)
				.Destroyed += _ => OnBack();
			}
		});
	}
}
