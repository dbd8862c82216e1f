/*
 * Shows a coop event's rewards in two lists, ranking rewards and contribution-point rewards, with
 * a two-tab toggle to switch between them. Init either only fades in when a "cardStatus" entry is
 * passed, or requests "eventRaid/userReward" for the event id and builds both lists in APISuccess
 * once the response arrives. The toggle handler moves one list into view and the other aside, then
 * sets the period text and the empty-state label from the stored response. List rows report
 * received rewards through ReceiveReward, which can start a story reward that later returns to
 * this screen on the point tab.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//コープ報酬画面
public class MenuCoopReward : BaseMenu
{
	/// <summary>
	/// Period label; its text switches between m_RankingTitme and m_PointTitme when the tab
	/// changes.
	/// </summary>
	[SerializeField]
	private Text m_Period;

	[SerializeField]
	private ItemListCreator m_RankingList;

	[SerializeField]
	private RectTransform m_RankingListItem;

	[SerializeField]
	private ItemListCreator m_PointList;

	[SerializeField]
	private RectTransform m_PointListItem;

	/// <summary>
	/// Active only while the list in view has zero entries.
	/// </summary>
	[SerializeField]
	private GameObject m_NotRewardText;

	[SerializeField]
	private ToggleGroupContents m_Toggle;

	/// <summary>
	/// ランキング報酬一覧データ
	/// </summary>
	private List<AchieveRecord> m_RankingData;
	/// <summary>
	/// 貢献度報酬一覧データ
	/// </summary>
	private List<AchievementEntry> m_PointData;
	/// <summary>
	/// イベントID
	/// </summary>
	private uint m_EventID;
	/// <summary>
	/// ランキング報酬受取期限テキスト
	/// </summary>
	private string m_RankingTitme;
	/// <summary>
	/// 貢献度報酬受取期限テキスト
	/// </summary>
	private string m_PointTitme;

	private const string RECEIVE_TITLE_CONF = "common_conf";
	private const string TITLE = "coop_title";
	private const string TITLE_RECIEVE = "common_recieve_popup_title";
	private const string COMMON_YES = "common_yes";
	private const string COMMON_NO = "common_no";

	/// <summary>
	/// Undoes the shared CommonUI changes: calls HideSp, shows the footer again and hides the home
	/// button.
	/// </summary>
	void OnDestroy()
	{
		CommonUI.HideSp();
		CommonUI.ShowFooter();
		CommonUI.HideHome();
	}

	//引継ぎ用データが存在するかどうか
	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);

		// When "cardStatus" is present, no request is made and the toggle handler is not attached.
		if(hash.ContainsKey("cardStatus"))
		{
			//ストーリープレイ後に引継ぎした場合
			//引継ぎ前の画面に戻るのでそのまま表示して良い
			ScreenManager.FadeIn(() => { ScreenManager.TouchGuardEnabled = false; });
		}
		else
		{
			// Missing values default to event id 0 and the ranking tab.
			m_EventID = ParamReader.ReadOrDefault<uint>(hash, "id", 0u);
			MenuRewardListItem.RewardListMode opentype = ParamReader.ReadOrDefault<MenuRewardListItem.RewardListMode>(hash, "achive_type", MenuRewardListItem.RewardListMode.Ranking);

			var param = new Hashtable();
			param["mstEventRaidID"] = m_EventID;
			// The response is handled asynchronously, and opentype is captured so APISuccess knows
			// which tab was asked for; no error callback is given.
			Api.Request("eventRaid/userReward", param, (result) => { APISuccess(result, opentype); }, null);

			// The handler is attached before the reset call, so a toggle event raised during that
			// reset would already be handled.
			m_Toggle.ToggleChanged += onValueChanged;
			m_Toggle.ResetChildReference(0u);
		}

		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutD);
		CommonUI.ShowTitle(CommonUI.ContentTab.Battle, TextCatalog.GetText(TITLE, string.Empty));
		CommonUI.ShowHome();
	}

	void APISuccess(object result, MenuRewardListItem.RewardListMode opentype)
	{
		var response = new ObjectReader(result);
		// Ranking entries sit under a nested "ranking" object, while point entries and both period
		// strings are read from the top level.
		var ranking = new ObjectReader(response.GetValue<object>("ranking"));
		//報酬データを代入
		m_RankingData = ranking.GetObjectList<AchieveRecord>("rankingList", null);
		m_PointData = response.GetObjectList<AchievementEntry>("userRewardList", null);
		m_PointTitme = response.GetValue<string>("point_receive_time");
		m_RankingTitme = response.GetValue<string>("ranking_receive_time");

		//ランキング
		m_RankingList.Init(m_RankingData.Count, m_RankingListItem, (index, obj) =>
		{
			obj.GetComponent<MenuRewardRankingListItem>().Init(m_EventID, m_RankingData[index], ReceiveReward);
		},
		null,true);

		//貢献度
		m_PointList.Init(m_PointData.Count, m_PointListItem, (index, obj) =>
		{
			obj.GetComponent<MenuRewardListItem>().Init(m_EventID,m_PointData[index],MenuRewardListItem.RewardListMode.Point, ReceiveReward);
		},
		null,true);


		//未受取または未達成の最初の項目まで移動
		for(int i = 0; i < m_PointData.Count; i++)
		{
			if((m_PointData[i].ReceiveType == AppStrings.RewardStatus.NotReceiveYet || m_PointData[i].ReceiveType == AppStrings.RewardStatus.NotAchieved))
			{
				m_PointList.MoveItem(i);
				break;
			}
		}

		m_Toggle.Toggles[0].ToggleControl.isOn = MenuRewardListItem.RewardListMode.Point == opentype;
		m_Toggle.Toggles[1].ToggleControl.isOn = MenuRewardListItem.RewardListMode.Point == opentype;
		// The touch guard is released only after the fade-in completes.
		ScreenManager.FadeIn(() => { ScreenManager.TouchGuardEnabled = false; });
	}

	/// <summary>
	/// 順位報酬と貢献報酬切替え
	/// </summary>
	/// <param name="bIsOn"></param>
	/// <param name="bValue"></param>
	/// <param name="num"></param>
	void onValueChanged(bool bIsOn, bool bValue, int num)
	{
		// Only the toggle that turned on acts, so the off event from the other toggle is ignored;
		// index 0 means ranking and any other index means points.
		if(bIsOn)
		{
			if(0 == num)
			{
				RankingShow();
			}
			else
			{
				PointShow();
			}
		}
	}

	/// <summary>
	/// ランキング順位
	/// </summary>
	void RankingShow()
	{
		// Lists are switched by position, not by activation: the visible one sits at the local
		// origin and the other is placed at x = 1334.
		m_RankingList.gameObject.transform.localPosition = Vector3.zero;
		m_PointList.gameObject.transform.localPosition = new Vector3(1334f, 0, 0);
		// The null check covers a tab change before the response has arrived; in that case only
		// the positions change.
		if(null != m_RankingData)
		{
			m_NotRewardText.SetActive(0 >= m_RankingData.Count);
			m_Period.text = m_RankingTitme;
		}
	}

	/// <summary>
	/// 貢献度報酬
	/// </summary>
	public void PointShow()
	{
		m_RankingList.gameObject.transform.localPosition = new Vector3(1334f, 0, 0);
		m_PointList.gameObject.transform.localPosition = Vector3.zero;
		if(null != m_PointData)
		{
			m_NotRewardText.SetActive(0 >= m_PointData.Count);
			m_Period.text = m_PointTitme;
		}
	}

	/// <summary>
	/// 報酬初回ストーリの再生
	/// </summary>
	/// <param name="_result"></param>
	/// <param name="_data"></param>
	void ReceiveReward(object _result, params RewardPresentData[] _data)
	{
		// Reads the message from the server result, then takes the first present with PresentType
		// 8; only such a present leads to the story prompt, and its PresentValue is sent as the
		// story id.
		bool isExitsStory = false;
		var rewardMessage = new ObjectReader(_result).GetValue<string>("rewardMessage");

		RewardPresentData rewardData = null;
		//ストーリー報酬がある場合のみ
		for(int i = 0; i < _data.Length; i++)
		{
			if(8 == _data[i].PresentType)
			{
				isExitsStory = true;
				rewardData = _data[i];
				break;
			}
		}

		if(isExitsStory)
		{
			PopupManager.ShowMultiSelect(
				TextCatalog.GetText(RECEIVE_TITLE_CONF, string.Empty),
				rewardMessage,
				(index, act) =>
				{
					// Index 1 matches the second label passed below, COMMON_YES.
					if(1 == index)
					{
						var param = new Hashtable();
						param["mstEventStoryID"] = rewardData.PresentValue;
						param["masterVersion"] = GameDataHub.MaxSlots;
						Api.Request(
							"story/selectEvent",
							param,
							ret =>
							{
								var storyResult = new ObjectReader(ret);
								var session = new MenuState(storyResult.GetValue<object>("voiceDownloadData"));
								var args = new Dictionary<string, object>();
								var backData = new Dictionary<string, object>();
								backData.Add("id", m_EventID);
								// back_data makes the story scene return to this menu with this
								// event id and the point tab, which Init reads back as "id" and
								// "achive_type".
								backData.Add("achive_type", MenuRewardListItem.RewardListMode.Point);
								args.Add("story_name", storyResult.GetValue<string>("scriptName"));
								args.Add("first_rewards", storyResult.GetObjectList<RewardPresentData>("rewardDataList", null));
								args.Add("back_data", backData);
								args.Add("back_menu", ScreenId.MenuCoopReward);
								args.Add("type", StoryScene.StoryCategory.EVENT);
								args.Add("story_id", rewardData.PresentValue);
								args.Add("id", m_EventID);
								ScreenManager.FadeOut(() =>
								{
									// After the fade-out, voice data is checked: if a download is
									// needed, the download scene gets SceneName.Story and the
									// args; otherwise the story scene loads directly.
									AssetLoader.EnsureVoiceAvailable(session, needDownload =>
									{
										if(needDownload)
										{
											AssetLoader.OpenDownloadScene(session, SceneName.Story, args);
										}
										else
										{
											UnitySceneManager.LoadScene(SceneName.Story, args, true);
										}
									});
								});
							},
							() => null);
					}
					// act() runs for either choice, right after the story request is sent rather
					// than after it completes.
					act();
				},
					TextCatalog.GetText(COMMON_NO, string.Empty),
					TextCatalog.GetText(COMMON_YES, string.Empty)
			);
		}
		else
		{
			// Without a story reward, a plain message is shown and closed through its callback.
			PopupManager.ShowMessage(TextCatalog.GetText(TITLE_RECIEVE, string.Empty), rewardMessage, (end) =>
			{
					end();
				});
		}
	}

	/// <summary>
	/// Turns the touch guard on before fading out, then loads MenuCoopMain with the event id so
	/// that menu opens for the same event.
	/// </summary>
	protected override void OnBack()
	{
		base.OnBack();

		ScreenManager.TouchGuardEnabled = true;
		var hash = new Dictionary<string, object>();

		hash["id"] = m_EventID;
		ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(ScreenId.MenuCoopMain, hash, true));
	}
}
