/*
 * Drives the co-op raid event's main menu: it fetches the event state from the server, may play a
 * tutorial or a pending story, and routes each button press to another menu. Init requests
 * "eventRaid/top", APISuccess wraps the reply in m_Data, then StoryCheck and SetupMenu run in an
 * order set by the tutorial state. m_Data is shared state that every later step reads. The back
 * key stays locked from Init until a fade-in, the tutorial callback or StoryCheck releases it, and
 * the story branches leave for the Story scene with this menu and the raid id as the return
 * target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuCoopMain : BaseMenu
{
	[SerializeField, Header("--イベントメイン画像")]
	private Image m_BG;

	[SerializeField, Header("--個人ランキング類")]
	private Text m_RankingText;

	[SerializeField]
	private GameObject m_RankingRewardIcon;

	[SerializeField, Header("--報酬類")]
	private Text m_PersonPointText;

	[SerializeField]
	private Text m_PersonNextPointText;

	[SerializeField]
	private Text m_PersonRewardNameText;

	[SerializeField]
	private GameObject m_PersonRewardIcon;

	[SerializeField]
	private Transform m_PersonRewardParent;

	[SerializeField]
	private RewardItem m_RewardPrefab;

	[SerializeField, Header("--イベント開催期間")]
	private Text m_EventPeriodText;

	[SerializeField, Header("--バナー情報")]
	private Image m_BannerImage;

	[SerializeField, Header("--ボスボタン")]
	private GameObject m_BossButton;

	[SerializeField, Header("--クエストボタン")]
	private Button m_QuestButton;

	[SerializeField, Header("--クエストボタン")]
	private Sprite[] m_QuestButtonSprites;

	[SerializeField, Header("--ストーリーボタン")]
	private Button m_StoryButton;

	[SerializeField, Header("--ストーリーボタン")]
	private Text m_StoryButtonText;

	[SerializeField, Header("--ストーリーボタン")]
	private Sprite[] m_StoryButtonSprites;

	/// <summary>
	/// Parsed server reply. It is null until APISuccess runs, and StoryCheck, StoryAPISuccess,
	/// OnTouchButton and IsEventSession all read it, so they must not run before that.
	/// </summary>
	private GameScreenController m_Data;

	private const string POINT_KEY_24 = "coop_point_24";

	private const string POINT_KEY_36 = "coop_point_36";

	private const string RANK_KEY = "coop_main_ranking_rank";

	private const string AGGREGATION_KEY = "coop_ranking_non_user";

	private const string TITLE_KEY = "coop_title";

	private const string ALERT_EVENT_KEY = "coop_alert_event_message";

	private const string ALERT_GACHA_KEY = "coop_alert_gacha_message";

	private const string ALERT_POPUP_TITLE_KEY = "common_alert";

	private const string CROSS_KEY = "common_symbol_cross";

	/// <summary>
	/// Puts the first argument in brackets on its own line above the second, e.g. "[A]" then a
	/// newline then "B".
	/// </summary>
	private const string SUB_CARD_NAME_FORMAT = "[{0}]\n{1}";

	/// <summary>
	/// Resource keys that OnDestroy hands back to SpriteLoader one by one when this menu is
	/// destroyed.
	/// </summary>
	private List<ulong> m_uKey = new List<ulong>();

	private void OnDestroy()
	{
		for (int i = 0; i < m_uKey.Count; i++)
		{
			SpriteLoader.ReleaseResource2(m_uKey[i]);
		}
	}

	public override void Init(Dictionary<string, object> hash)
	{
		base.Init(hash);
		// Locked here and unlocked only on a later path, so the back key cannot leave the menu
		// while the server request or the intro flow is running.
		InputManager.BackKeyEventLock(true);
		// A hash carrying "cardStatus" skips the server request and only fades in. In this path
		// m_Data is never set here.
		if (hash.ContainsKey("cardStatus"))
		{
			ScreenManager.FadeIn(delegate
			{
				ScreenManager.TouchGuardEnabled = false;
				InputManager.BackKeyEventLock(false);
			});
		}
		else
		{
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			// The "id" argument becomes the raid id; a missing id is sent as 0.
			hashtable["mstEventRaidID"] = ParamReader.ReadOrDefault<int>(hash, "id", 0);
			Api.Request("eventRaid/top", hashtable, delegate(object result)
			{
				StartCoroutine(APISuccess(result));
			}, null);
		}
		CommonUI.SetButtonLayout(CommonUI.ButtonLayout.LayoutD);
		CommonUI.ShowTitle(CommonUI.ContentTab.Battle, TextCatalog.GetText("coop_title", string.Empty));
		CommonUI.ShowHome();
	}

	private IEnumerator APISuccess(object _result)
	{
		// Waits one frame before parsing the reply and choosing the intro flow.
		yield return null;
		m_Data = new GameScreenController(_result);
		// On a running event whose second tutorial has not run, the menu is drawn first and the
		// tutorial plays over it. Every other case checks for a story before drawing.
		if (m_Data.PrimaryBinding.PeriodType == EventRaidInfo.EventPeriodType.Start && !TutorialManager.IsSeccondProgress(TutorialManager.EventCondition.EventRaid))
		{
			StartCoroutine(DisplayInit(delegate
			{
				TutorialManager.SeccondTutorialRun(TutorialManager.EventCondition.EventRaid, delegate
				{
					InputManager.BackKeyEventLock(false);
					// A null callback is passed because the menu was already drawn before the
					// tutorial.
					StoryCheck(null);
				});
			}));
		}
		else
		{
			StoryCheck(delegate
			{
				StartCoroutine(DisplayInit());
			});
		}
	}

	private void StoryCheck(System.Action _end)
	{
		// The three branches are exclusive. A story id takes priority over m_Data.Text, and _end
		// runs only when neither is present, since both story paths leave this scene.
		if (m_Data.SecondaryBinding.StoryId != 0)
		{
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			hashtable["mstEventStoryID"] = m_Data.SecondaryBinding.StoryId;
			hashtable["masterVersion"] = GameDataHub.MaxSlots;
			Api.Request("story/selectEvent", hashtable, delegate(object result)
			{
				StoryAPISuccess(result);
			}, delegate
			{
				ScreenManager.TouchGuardEnabled = false;
				return null;
			});
		}
		else if (!string.IsNullOrEmpty(m_Data.Text))
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary["story_name"] = m_Data.Text;
			dictionary["back_menu"] = ScreenId.MenuCoopMain;
			Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
			dictionary2["id"] = m_Data.PrimaryBinding.MstEventRaidId;
			dictionary["back_data"] = dictionary2;
			dictionary["type"] = StoryScene.StoryCategory.OTHER;
			// If the screen is already faded out, the Story scene loads at once; otherwise it
			// loads from the fade-out callback.
			if (ScreenManager.CurrentFadeState == ScreenManager.FadeState.FinishFadeOut)
			{
				UnitySceneManager.LoadScene(SceneName.Story, dictionary, false);
				return;
			}
			ScreenManager.FadeOut(delegate
			{
				UnitySceneManager.LoadScene(SceneName.Story, dictionary, false);
			});
		}
		else
		{
			InputManager.BackKeyEventLock(false);
			if (_end != null)
			{
				_end();
			}
		}
	}

	private void StoryAPISuccess(object result)
	{
		SceneNavigator navigator = new SceneNavigator();
		ObjectReader reader = new ObjectReader(result);
		// The first-clear rewards and the script name come from the story/selectEvent reply and go
		// to the Story scene with the raid id, so that it can return here.
		List<RewardPresentData> rewardDataList = reader.GetObjectList<RewardPresentData>("rewardDataList", null);
		string scriptName = reader.GetValue<string>("scriptName");
		navigator.VoiceData = new MenuState(reader.GetValue<object>("voiceDownloadData"));
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary["story_name"] = scriptName;
		dictionary["first_rewards"] = rewardDataList;
		dictionary["back_menu"] = ScreenId.MenuCoopMain;
		Dictionary<string, object> dictionary2 = new Dictionary<string, object>();
		dictionary2["id"] = m_Data.PrimaryBinding.MstEventRaidId;
		dictionary["back_data"] = dictionary2;
		dictionary["type"] = StoryScene.StoryCategory.EVENT;
		dictionary["story_id"] = m_Data.SecondaryBinding.StoryId;
		dictionary["id"] = m_Data.PrimaryBinding.MstEventRaidId;
		navigator.SceneParams = dictionary;
		// OnReady is set before either branch below can run.
		navigator.OnReady = navigator.RequestStoryLoad;
		if (ScreenManager.CurrentFadeState == ScreenManager.FadeState.FinishFadeOut)
		{
			navigator.OnReady();
		}
		else
		{
			// When not yet faded out, the load is deferred to the fade callback InvokeCompletion
			// instead of calling OnReady directly.
			ScreenManager.FadeOut(navigator.InvokeCompletion);
		}
	}

	/// <summary>
	/// Returns SetupMenu as the coroutine body; _end becomes its completion callback, and null
	/// means nothing runs afterwards.
	/// </summary>
	private IEnumerator DisplayInit(System.Action _end = null)
	{
		return SetupMenu(_end);
	}

	public void OnTouchButton(int _num)
	{
		SceneLoadActions actions = new SceneLoadActions();
		// The tap sound plays before _num is checked, so it also plays for an unknown value.
		SoundManager.PlaySE(2u, false);
		actions.SceneArguments = new Dictionary<string, object>();
		// _num is cast to ButtonType. A value with no case only logs an error and changes no
		// scene.
		switch ((ButtonType)_num)
		{
		case ButtonType.Rule:
			// Rule is the only case that opens a popup and stays on this menu.
			PopupManager.ShowPopupEventRule(m_Data.PrimaryBinding.RuleImages);
			break;
		case ButtonType.Story:
			// Marks the story list as an event list of kind 3, keyed by the raid id, and flags it
			// to return to the event page.
			actions.SceneArguments["event_type"] = 3u;
			actions.SceneArguments["mst_event_id"] = m_Data.PrimaryBinding.MstEventRaidId;
			actions.SceneArguments["back_eventpage"] = true;
			ScreenManager.TouchGuardEnabled = true;
			ScreenManager.FadeOut(actions.OpenStoryList);
			break;
		case ButtonType.Quest:
		{
			Dictionary<string, object> data2 = new Dictionary<string, object>();
			data2.Add("id", m_Data.PrimaryBinding.MstEventRaidId);
			// The quest list gets back_menu and back_data, so it can reopen this menu with the
			// same raid id.
			actions.SceneArguments["type"] = AppStrings.QuestType.Event;
			actions.SceneArguments["back_menu"] = ScreenId.MenuCoopMain;
			actions.SceneArguments["back_data"] = data2;
			ScreenManager.TouchGuardEnabled = true;
			ScreenManager.FadeOut(actions.OpenQuestList);
			break;
		}
		case ButtonType.Boss:
			actions.SceneArguments["id"] = m_Data.PrimaryBinding.MstEventRaidId;
			ScreenManager.FadeOut(actions.OpenBossBattle);
			break;
		// RankingReward and PersonReward open the same reward menu and differ only in achive_type,
		// Ranking versus Point.
		case ButtonType.RankingReward:
			actions.SceneArguments["id"] = m_Data.PrimaryBinding.MstEventRaidId;
			actions.SceneArguments["achive_type"] = MenuRewardListItem.RewardListMode.Ranking;
			ScreenManager.TouchGuardEnabled = true;
			ScreenManager.FadeOut(actions.OpenCoopRewardSecond);
			break;
		case ButtonType.PersonReward:
			actions.SceneArguments["id"] = m_Data.PrimaryBinding.MstEventRaidId;
			actions.SceneArguments["achive_type"] = MenuRewardListItem.RewardListMode.Point;
			ScreenManager.TouchGuardEnabled = true;
			ScreenManager.FadeOut(actions.OpenCoopRewardAlt);
			break;
		case ButtonType.PersonRanking:
			actions.SceneArguments["id"] = m_Data.PrimaryBinding.MstEventRaidId;
			actions.SceneArguments["type"] = MenuRanking.RankingCategory.Coop;
			ScreenManager.TouchGuardEnabled = true;
			ScreenManager.FadeOut(actions.OpenRankingMenu);
			break;
		case ButtonType.Banner:
			actions.SceneArguments["gachaDisplayId"] = m_Data.PrimaryBinding.MstGachaDisplayId;
			ScreenManager.TouchGuardEnabled = true;
			ScreenManager.FadeOut(actions.OpenGachaBanner);
			break;
		case ButtonType.AllReward:
			// Passes the whole parsed reply to the all-reward menu, not just the raid id.
			actions.SceneArguments["data"] = m_Data;
			ScreenManager.TouchGuardEnabled = true;
			ScreenManager.FadeOut(actions.OpenAllReward);
			break;
		default:
			GameLogger.LogErrorMessage13("ID指定外");
			break;
		}
	}

	private bool IsEventSession()
	{
		// True only in the Start period; other period types count as outside the session.
		return m_Data.PrimaryBinding.PeriodType == EventRaidInfo.EventPeriodType.Start;
	}

	protected override void OnBack()
	{
		base.OnBack();
		// The touch guard goes up before the fade, so no tap can land while the main menu loads.
		ScreenManager.TouchGuardEnabled = true;
		ScreenManager.FadeOut(delegate
		{
			UnitySceneManager.LoadMenu(ScreenId.MainMenu, null, true);
		});
	}

	/// <summary>
	/// Holds the arguments of a button's transition so that the fade-out callback can open the menu.
	/// </summary>
	private sealed class SceneLoadActions
	{
		/// <summary>
		/// Filled by OnTouchButton before the fade starts. Each Open method passes it unchanged to
		/// LoadMenu.
		/// </summary>
		internal Dictionary<string, object> SceneArguments;

		internal void OpenStoryList()
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuEventStorySelect, SceneArguments, true);
		}

		internal void OpenQuestList()
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuStageBattleSelect, SceneArguments, true);
		}

		internal void OpenBossBattle()
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuCoopRaid, SceneArguments, true);
		}

		internal void OpenCoopRewardSecond()
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuCoopReward, SceneArguments, true);
		}

		internal void OpenCoopRewardAlt()
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuCoopReward, SceneArguments, true);
		}

		internal void OpenRankingMenu()
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuRanking, SceneArguments, true);
		}

		internal void OpenGachaBanner()
		{
			UnitySceneManager.LoadMenu(ScreenId.GachaMenu, SceneArguments, true);
		}

		internal void OpenAllReward()
		{
			UnitySceneManager.LoadMenu(ScreenId.MenuCoopAllReward, SceneArguments, true);
		}
	}

	private sealed partial class SceneNavigator
	{
		/// <summary>
		/// Built from the "voiceDownloadData" field of the story reply and passed to the download
		/// scene when a download is needed.
		/// </summary>
		internal MenuState VoiceData;

		internal Dictionary<string, object> SceneParams;

		/// <summary>
		/// Set to RequestStoryLoad by StoryAPISuccess and called directly when the screen is
		/// already faded out.
		/// </summary>
		internal System.Action OnReady;

		internal void OnStoryFadeDone(bool needsDownload)
		{
			// When a download is needed, the download scene opens first and is given
			// SceneName.Story and the same parameters. Otherwise the Story scene loads directly.
			if (needsDownload)
			{
				AssetLoader.OpenDownloadScene(VoiceData, SceneName.Story, SceneParams);
			}
			else
			{
				UnitySceneManager.LoadScene(SceneName.Story, SceneParams, false);
			}
		}
	}
}
