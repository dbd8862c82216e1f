/*
 * Keeps the main menu header in step with GameDataHub: level, experience progress, BP gauge and
 * timer, and stone and gacha-point counts. Start subscribes to the hub's events and OnDestroy
 * removes them. The handlers set values at once, while Update polls Energy each frame and tweens
 * the gauge; m_BP is the cache both paths write.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MainMenuHeader : MonoBehaviour
{
	[SerializeField] Text m_Levellbl;
	[SerializeField] Image m_ExpFill;
	[SerializeField] Text m_ExpLbl;
	[SerializeField] UIGauge m_BpGauge;
	[SerializeField] Text m_Bplbl;
	[SerializeField] Text m_BpTimelbl;
	[SerializeField] Text m_GachaPointlbl;
	[SerializeField] Text m_StoneItemLbl;


	/// <summary>
	/// Last Energy value shown; Update redraws and animates only when the hub's Energy differs from
	/// it.
	/// </summary>
	int m_BP = 0;

	const string BP_LBL_FORMAT = "{0}/{1}";
	const string PERSENT_FORMAT = "%";

	void Start()
	{
		GameDataHub.UserDataChanged += OnUpdateUserData;
		GameDataHub.LevelChanged += OnUpdateStoneCount;
	}

	void OnDestroy()
	{
		GameDataHub.UserDataChanged -= OnUpdateUserData;
		GameDataHub.LevelChanged -= OnUpdateStoneCount;
	}

	void Update()
	{
		if (!GameDataHub.IsStatusMissing)
		{
			// BP.
			m_BpTimelbl.text = CommonUI.GetBPTimeText();

			if (m_BP != GameDataHub.Energy)
			{
				m_Bplbl.text = string.Format(BP_LBL_FORMAT,
				                       GameDataHub.Energy,
				                       GameDataHub.ActiveCount);

				float BP_percent = (float)GameDataHub.Energy / (float)GameDataHub.ActiveCount;
				// Captures the gauge's current amount as the tween start, so the bar animates from
				// where it is now.
				float start_val = m_BpGauge.Amount;

                System.Action<float> obj = (x) =>
				{
					m_BpGauge.Amount = Mathf.Lerp(start_val, BP_percent, x);
				};
				StartCoroutine(TweenHelper.Tween(0.5f, TweenHelper.EaseType.OutQuad, obj, null));
				m_BP = GameDataHub.Energy;
			}
		}
	}

	public void OnUpdateUserData()
	{
		m_Levellbl.text = GameDataHub.ServerLevel.ToString();
		// When ServerLevel equals GetActiveSourceLimit(), progress is measured over the span from
		// the previous level's total to this level's, not toward level+1.
		if (GameDataHub.ServerLevel == GameDataHub.GetActiveSourceLimit())
		{
			var fraction = (((double)GameDataHub.ActiveSourceLevel - (double)GetTotalExp(GameDataHub.ServerLevel - 1)) / ((double)GetTotalExp(GameDataHub.ServerLevel) - (double)GetTotalExp(GameDataHub.ServerLevel - 1))) * 100;
			var numerator = System.Math.Floor(fraction);
			m_ExpFill.fillAmount = (GameDataHub.ActiveSourceLevel - (float)GetTotalExp(GameDataHub.ServerLevel - 1)) / ((float)GetTotalExp(GameDataHub.ServerLevel) - GetTotalExp(GameDataHub.ServerLevel - 1));
			m_ExpLbl.text = numerator + PERSENT_FORMAT;
		}
		else
		{
			// For example, totals of 1000 here and 1500 at the next level with ActiveSourceLevel
			// 1250 give 250/500 = 0.5, fill 0.5 and label "50%"; Floor keeps 99.9 from showing
			// 100.
			var fraction = (((double)GameDataHub.ActiveSourceLevel - (double)GetTotalExp(GameDataHub.ServerLevel)) / ((double)GetTotalExp(GameDataHub.ServerLevel + 1) - (double)GetTotalExp(GameDataHub.ServerLevel))) * 100;
			var numerator = System.Math.Floor(fraction);
			m_ExpFill.fillAmount = (GameDataHub.ActiveSourceLevel - (float)GetTotalExp(GameDataHub.ServerLevel)) / ((float)GetTotalExp(GameDataHub.ServerLevel + 1) - GetTotalExp(GameDataHub.ServerLevel));
			m_ExpLbl.text = numerator + PERSENT_FORMAT;
		}

		// Sets the cache and gauge directly, so the next Update sees no change and starts no
		// tween.
		m_BP = GameDataHub.Energy;
		m_BpGauge.Amount = (float)GameDataHub.Energy / (float)GameDataHub.ActiveCount;
		m_Bplbl.text = string.Format(BP_LBL_FORMAT,
		                       GameDataHub.Energy,
		                       GameDataHub.ActiveCount);
	}

	public void OnUpdateStoneCount()
	{
		// "#,0" adds group separators, e.g. 12345 becomes 12,345 under a comma-separator culture.
		m_StoneItemLbl.text = GameDataHub.TotalCount.ToString("#,0");
	}

	public void HeaderItemUpdate()
	{
		m_GachaPointlbl.text = GameDataHub.ItemIndex.ToString("#,0");
	}

	uint GetTotalExp(uint level)
	{
		List<UserLevel> l_playerLevel = MasterDataTable<UserLevel>.GetRecordList();
		if (l_playerLevel != null)
		{
			UserLevel level_info = l_playerLevel.Find(i => i.UserLevelNumber == level);
			if (level_info != null)
			{
				return level_info.TotalExperience;
			}
		}
		
		// Returns 0 when the master table is unavailable or has no row for the level.
		return 0;
	}
}
