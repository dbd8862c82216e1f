/*
 * Builds the mission page of the battle result screen. Initialize creates a fixed number of
 * mission rows from a prefab. Each row gets a clear status from the result's mission ids and text
 * from the area's mission master entries. It then spawns one reward icon per mission reward and
 * fills the heading texts. Reward sprites load through callbacks that record their resource keys.
 * Disp plays each row's icon state, and a tap releases those keys before calling the next-tap
 * callback, so Initialize must run before either.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleResultMission : BattleResultBase
{
	[SerializeField]
	private BattleResultMissionItem m_MissionItemPref;

    [SerializeField]
    private Transform m_MissionListParent;

    [SerializeField]
    private Transform m_RewardListParent;

    [SerializeField]
    private UtilScrollRectSe m_ScrollSe;

	BattleResultMissionItem[]	m_MissionItemList;
	List<RewardItem>			m_RewardItemList;

    [SerializeField]
    private Text[] m_Texts;

    private static readonly string[] TXT_KEYS = new string[] { "result_mission_title_achive", "result_mission_title_reward", "result_mission_info" };

    /// <summary>
    /// Keys of reward sprites whose load callback has run, and OnTapAction releases each of them.
    /// </summary>
    List<UInt64> resourceKeyList;
    override public void Initialize( EventDataResponse battleResult, Action nextTapCallback, BattleResultManager btlResultMgr )
    {
        base.Initialize(battleResult, nextTapCallback, btlResultMgr);

        resourceKeyList = new List<UInt64>();

        var mission = battleResult.MissionInfo;

		// The row count comes from the config, not from the number of missions, so rows beyond the
		// area's missions still exist and are filled as blank.
		m_MissionItemList = new BattleResultMissionItem[BattleConfig.s_READONLY_MISSON_MAX];
		for (int i = 0; i < BattleConfig.s_READONLY_MISSON_MAX; i++)
		{
			var missonItem = GameObject.Instantiate(m_MissionItemPref);
            UtilBattle.AttachObject(missonItem.gameObject, m_MissionListParent);
			m_MissionItemList[i] = missonItem;
        }


        //임무
        if (battleResult.AreaId != 0)
        {
            List<MissionMaster> missionDataList = MissionMaster.FindEntriesInArea(battleResult.AreaId);

            for (int i = 0; i < m_MissionItemList.Length; i++)
            {
                if (missionDataList != null && missionDataList.Count > 0)
                {
                    string missiontext = string.Empty;
                    // With fewer master entries than rows, the extra rows keep empty text but
                    // still take their status from mission.Ids[i]; for example, with 2 entries and
                    // 3 rows, row index 2 gets empty text.
                    if (missionDataList.Count > i)
                    {
                        missiontext = TextKeyResolver.FormatParamText(missionDataList[i]);
                    }

                    m_MissionItemList[i].Initialize(
                        (BattleConfig.ClearStatus)mission.Ids[i],
                        missiontext);
                }
                else
                {
                    m_MissionItemList[i].Initialize(BattleConfig.ClearStatus.NotClear, string.Empty);
                }
            }
        }
        else
        {
            // With AreaId 0 no master lookup is made, and all rows are set to not cleared with
            // empty text.
            for (int i = 0; i < m_MissionItemList.Length; i++)
            {
                m_MissionItemList[i].Initialize(BattleConfig.ClearStatus.NotClear, string.Empty);

            }
        }
		

        m_RewardItemList = new List<RewardItem>();

        for (int i = 0; i < mission.Rewards.Count; ++i)
        {
            RewardItem reward = SingletonMonoBehaviour<BattleDataFactory>.Instance
                .CreateRewardItem(m_RewardListParent, Vector3.zero);
            SetRewardData(reward, mission.Rewards[i]);

            m_RewardItemList.Add(reward);
        }

        // With no rewards, the scroll sound listener is switched off.
        if(mission.Rewards.Count == 0)
        {
            m_ScrollSe.IsListening = false;
        }


        // m_Texts is paired with TXT_KEYS by index, so it needs at least as many entries as there
        // are keys.
        for (int i = 0, loopMax = TXT_KEYS.Length; i < loopMax; i++)
        {
            m_Texts[i].text = TextCatalog.GetText(TXT_KEYS[i], string.Empty);
        }
    }

    private void SetRewardData( RewardItem item, RewardPresentData rewardInfos )
    {
        AppStrings.ItemCategory rewardType = (AppStrings.ItemCategory)rewardInfos.RewardType;

        // The reward item is filled only when the sprite arrives, which may be after Initialize
        // returns, and the key is recorded at that point so the tap can release it.
        GameDataHub.LoadResourceSprite(rewardType, rewardInfos.RewardValue, (resourceName, key, sprite1) => {
            item.Init(sprite1, rewardInfos.RewardCount, (AppStrings.ItemCategory)rewardInfos.RewardType, rewardInfos.RewardValue);

            resourceKeyList.Add(key);
        });
        
    }

    public override void Disp()
    {
        base.Disp();

		// Each row shows the state stored in its Initialize call.
		for (int i = 0; i < BattleConfig.s_READONLY_MISSON_MAX; i++)
		{
			m_MissionItemList[i].DispMissonIcon();
		}

        TutorialManager.TutorialProcessRun();
    }


    public override void UpdateResult()
    {
        base.UpdateResult();
    }


    protected override void OnTapAction()
    {
        for (int i = 0; i < resourceKeyList.Count; i++)
        {
            SpriteLoader.ReleaseResource2(resourceKeyList[i]);
        }

        // Sprites are released first, then control passes to the callback stored as
        // m_NextTapCallback.
        m_NextTapCallback();
    }

}
