/*
 * Reads one battle stage's settings and lists from keyed raw data. SetRawDataCopy fills every
 * property, falling back to fixed defaults when a key is absent. BattleLogs must be filled before
 * PropagateToParent is called, because it forwards a flag to a battle detail chosen by the last
 * detail's annihilation type.
 */
using System.Collections.Generic;

public class BattleStageData : ObjectReader
{
	public BattleStageData()
	{
	}

	public BattleStageData(object rawData) : base(rawData)
	{
	}

	public uint WaveNo { get; set; }

	public uint LotsId { get; set; }

	public uint BgmId { get; set; }

	public uint BackgroundId { get; set; }

	public List<BattleDataRecord> BattleLogs { get; set; }

	public List<UnitCardRecord> UserCards { get; set; }

	public List<BattleSetupRecord> UnitSkills { get; set; }

	public List<ResponsePayload> EnemyDataList { get; set; }

	public List<RewardPresentData> Rewards { get; set; }

	public List<UnitCardRecord> EnemyCards { get; set; }

	public List<BattleSetupRecord> EnemyUnitSkills { get; set; }

	public uint RemainingTurn { get; set; }

	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		// Each scalar is reset before its key check, so rereading data that lacks the key does not
		// keep an earlier value.
		WaveNo = 0u;
		if (HasKey("waveNo"))
		{
			WaveNo = this.GetValue<uint>("waveNo");
		}
		// Unlike WaveNo, BgmId and RemainingTurn, the lot and background ids default to 1 when
		// their key is missing.
		LotsId = 1u;
		if (HasKey("lotsID"))
		{
			LotsId = this.GetValue<uint>("lotsID");
		}
		BgmId = 0u;
		if (HasKey("bgm"))
		{
			BgmId = this.GetValue<uint>("bgm");
		}
		BackgroundId = 1u;
		if (HasKey("background"))
		{
			BackgroundId = this.GetValue<uint>("background");
		}
		RemainingTurn = 0u;
		if (HasKey("remainingTurn"))
		{
			RemainingTurn = this.GetValue<uint>("remainingTurn");
		}
		// These two lists are read without a HasKey guard, unlike the lists that follow.
		BattleLogs = this.GetObjectList<BattleDataRecord>("battleDetail", null);
		UserCards = this.GetObjectList<UnitCardRecord>("userCardDataList", null);
		// Starting from a new empty list means a missing key leaves no list from an earlier read.
		UnitSkills = new List<BattleSetupRecord>();
		if (HasKey("unitSkillDataList"))
		{
			UnitSkills = this.GetObjectList<BattleSetupRecord>("unitSkillDataList", null);
		}
		// EnemyDataList, Rewards and EnemyCards keep their previous value when the key is missing,
		// possibly null.
		if (HasKey("enemyDataList"))
		{
			EnemyDataList = this.GetObjectList<ResponsePayload>("enemyDataList", null);
		}
		if (HasKey("rewardDataList"))
		{
			Rewards = this.GetObjectList<RewardPresentData>("rewardDataList", null);
		}
		if (HasKey("enemyCardDataList"))
		{
			EnemyCards = this.GetObjectList<UnitCardRecord>("enemyCardDataList", null);
		}
		// Same reset as UnitSkills, so missing enemy skills give an empty list.
		EnemyUnitSkills = new List<BattleSetupRecord>();
		if (HasKey("enemyUnitSkillDataList"))
		{
			EnemyUnitSkills = this.GetObjectList<BattleSetupRecord>("enemyUnitSkillDataList", null);
		}
	}

	public void PropagateToParent(bool isActive)
	{
		// Reads the last entry, so an empty BattleLogs list throws here.
		if (BattleLogs[BattleLogs.Count - 1].AnnihilationType != 1u)
		{
			// When the last detail's annihilation type is not 1, the flag goes to the second-to-last
			// detail, which must exist.
			BattleLogs[BattleLogs.Count - 2].ApplyIsActiveFlag(isActive);
		}
	}
}
