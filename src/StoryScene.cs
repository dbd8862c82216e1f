/*
 * Runs a story scenario scene. Init reads its parameters, preferring the passed hash and falling
 * back to the static Hash, hands them to the scenario with StoryEnd as the finish callback, and
 * arms a one-shot end callback that StoryEndSet fires once and clears. StoryEnd advances tutorial
 * progress and shows a reward popup when first rewards exist. Next then loads the main menu scene
 * with the saved back data plus the menu to open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class StoryScene : BaseScene {
	[SerializeField]
	private bool test;
	[SerializeField]
	private GameObject testCommonObj;

	[SerializeField]
	private string testscriptName = "Test";

	/// <summary>
	/// Fallback parameters that Init reads when a key is missing from the hash passed in; being
	/// static, its contents outlive each scene instance.
	/// </summary>
	public static Dictionary<string, object> Hash = new Dictionary<string, object>();

	[SerializeField]
	private GameObject m_StoryMenuObj;
	[SerializeField]
	private StoryScenario m_Scenario;
	//staricにしとこう
	private static string story_Name;
	
	public enum StoryCategory
	{
		MAIN,
		CARD,
		EVENT,
		AWAY,
		SKINSHIP,
		AWAKENING,
		TUTORIAL,
		OTHER,
		DEBUG
	}
	
	private static readonly string KEY_STORYNAME = "story_name";
	private static readonly string KEY_BACKMENU = "back_menu";
	private static readonly string KEY_FIRSTREWARD = "first_rewards";
	private static readonly string KEY_BACKDATA = "back_data";
	private static readonly string KEY_TYPE = "type";
	private static readonly string KEY_STORYID = "story_id";
	private static readonly string KEY_VOICEID = "id";

	/// <summary>
	/// One-shot callback set by Init; after StoryEndSet runs it, further calls do nothing until
	/// Init sets it again.
	/// </summary>
	private static System.Action end_CallBack;

	private string m_StoryName;
	private ScreenId m_BackManu;
	private List<RewardPresentData> m_Reward;
	private Dictionary<string, object> m_BackData;

	// Use this for initialization
	void Start() {
	}

	private void OnDestroy() {
		Destroy(m_StoryMenuObj);
	}

	public override void Init(Dictionary<string, object> hash) {
		base.Init(hash);
		SoundManager.StopBGM(false);

		// Each read tries the passed hash, then Hash, then the default; with story_name in
		// neither, story_Name becomes string.Empty.
		story_Name = ParamReader.ReadOrDefault<string>(hash, KEY_STORYNAME, ParamReader.ReadOrDefault<string>(Hash, KEY_STORYNAME, string.Empty));
		m_BackManu = ParamReader.ReadOrDefault<ScreenId>(hash, KEY_BACKMENU, ParamReader.ReadOrDefault<ScreenId>(Hash, KEY_BACKMENU, ScreenId.MainMenu));
		m_Reward = ParamReader.ReadOrDefault<List<RewardPresentData>>(hash, KEY_FIRSTREWARD, ParamReader.ReadOrDefault<List<RewardPresentData>>(Hash, KEY_FIRSTREWARD, null));
		m_BackData = ParamReader.ReadOrDefault<Dictionary<string, object>>(hash, KEY_BACKDATA, ParamReader.ReadOrDefault<Dictionary<string, object>>(Hash, KEY_BACKDATA, null));

		StoryCategory type = ParamReader.ReadOrDefault<StoryCategory>(hash, KEY_TYPE, ParamReader.ReadOrDefault<StoryCategory>(Hash, KEY_TYPE, StoryCategory.OTHER));
		uint storyID = ParamReader.ReadOrDefault<uint>(hash, KEY_STORYID, ParamReader.ReadOrDefault<uint>(Hash, KEY_STORYID, (uint)0));
		uint voiceID = ParamReader.ReadOrDefault<uint>(hash, KEY_VOICEID, ParamReader.ReadOrDefault<uint>(Hash, KEY_VOICEID, (uint)0));
		m_Scenario.Init(story_Name,StoryEnd, type, storyID, voiceID);
		// Captures this instance's m_Scenario, so the static callback runs the end text coroutine
		// on the scene from the latest Init.
		end_CallBack = delegate {
			m_Scenario.StartCoroutine(m_Scenario.EndText_001010901());
		};

		CommonUI.Hide();

		UnitySceneManager.SetObjParentRoot(m_StoryMenuObj);
	}

	/// <summary>
	/// Called by the scenario once it has faded out at its end: the end sequence (closing text,
	/// clean-up) runs, and its finish calls StoryEnd.
	/// </summary>
	public static void StoryEndSet(StoryCategory _type, uint _storyId, uint _id, bool _isEndTextShow, string _endText, UtilObjectMove _endTextMove)
	{
		if (end_CallBack != null)
		{
			// Cleared before invoking, so a StoryEndSet reached from inside call finds null and
			// cannot run it twice.
			System.Action call = end_CallBack;
			end_CallBack = null;
			call();
		}
	}

	private void StoryEnd(bool isNotScenario) {
		if(TutorialManager.IsFirstProgress(TutorialManager.TutorialProgress.Story_0_1_Run) || TutorialManager.IsFirstProgress(TutorialManager.TutorialProgress.SkinshipADVRun))
		{
			TutorialManager.TutorialProcessRun();
		}
		
		// The popup appears only for a real scenario with a non-empty reward list, and Next then
		// waits for its close callback; otherwise Next runs at once.
		if(m_Reward != null && m_Reward.Count > 0 && !isNotScenario)
		{
			PopupADVReward reward = PopupManager.ShowPopupADVReward(TextCatalog.GetText(TextKeys.ADVENTURE_REWARD_TITLE, string.Empty), TextCatalog.GetText(TextKeys.ADVENTURE_REWARD_CONTENT, string.Empty),
			                                                        m_Reward, 
			                                                        delegate {
				Next();
			}
			);
			PopupManager.SetFrontHierarchy (reward);
		}
		else
		{
			Next();
		}
	}

	private void Next()
	{
		ScreenManager.LoadingScreen.ShowCanvas();

		if(DebugMenu.ReturnBootScene(m_BackManu))
		{
			ScreenManager.FadeIn(null);
		}
		else
		{
			// Back data is copied key by key so adding open_menu leaves m_BackData unchanged; Add
			// throws if that data already holds an open_menu key.
			Dictionary<string, object> backScreenParam = new Dictionary<string, object>();

			if(m_BackData != null)
			{
				List<string> keys = new List<string>(m_BackData.Keys);
				for (int i = 0; i < keys.Count; i++) {
					backScreenParam[keys[i]] = m_BackData[keys[i]];
				}
			}

			backScreenParam.Add("open_menu", m_BackManu);
			UnitySceneManager.LoadScene(SceneName.MainMenu, backScreenParam, true);
		}
	}
}
