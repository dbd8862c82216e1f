/*
 * Reads a level-up result into typed properties. These cover experience, level, maximum BP and
 * maximum follow values before and after the level-up, the user's level cap, and a reward list
 * with its count. SetRawDataCopy hands the data to the base class first and then reads each key
 * through GetValue, GetObjectList and HasKey. The properties hold values only after that call. The
 * Get, Read, Peek and Fetch methods only return these properties.
 */
using System.Collections.Generic;

public class LevelUpResponse : ObjectReader
{
	/// <summary>
	/// The setters are private, so these values change only inside SetRawDataCopy.
	/// </summary>
	public uint Exp
	{
		get;
		private set;
	}

	public uint BeforeExp
	{
		get;
		private set;
	}

	public uint BeforeLevel
	{
		get;
		private set;
	}

	public uint AfterLevel
	{
		get;
		private set;
	}

	public uint BeforeMaxBp
	{
		get;
		private set;
	}

	public uint AfterMaxBp
	{
		get;
		private set;
	}

	public uint BeforeMaxFollow
	{
		get;
		private set;
	}

	public uint AfterMaxFollow
	{
		get;
		private set;
	}

	public uint UserMaxLevel
	{
		get;
		private set;
	}

	public List<RewardPresentData> LevelUpRewards
	{
		get;
		private set;
	}

	public uint LevelUpRewardCount
	{
		get;
		private set;
	}

	public LevelUpResponse()
	{
	}

	public LevelUpResponse(object data) : base((data))
	{
	}

	public override void SetRawDataCopy(object data)
	{
		// The key reads below come after this base call, which takes in the data.
		base.SetRawDataCopy(data);
		Exp = GetValue<uint>("exp");
		BeforeExp = GetValue<uint>("beforeExp");
		BeforeLevel = GetValue<uint>("beforeLevel");
		AfterLevel = GetValue<uint>("afterLevel");
		BeforeMaxBp = GetValue<uint>("beforeMaxBp");
		AfterMaxBp = GetValue<uint>("afterMaxBp");
		BeforeMaxFollow = GetValue<uint>("beforeMaxFollow");
		AfterMaxFollow = GetValue<uint>("afterMaxFollow");
		UserMaxLevel = GetValue<uint>("userMaxLevel");
		LevelUpRewards = GetObjectList<RewardPresentData>("levelUpReward", null);
		// This key is optional, unlike the others read above. When it is absent the count is set
		// to 0, so a response with entries under levelUpReward but no count key still reports
		// LevelUpRewardCount 0.
		if (HasKey("levelUpRewardCount"))
		{
			LevelUpRewardCount = GetValue<uint>("levelUpRewardCount");
		}
		else
		{
			LevelUpRewardCount = 0u;
		}
	}

	/// <summary>
	/// Several accessor names share one property. GetAfterLevel, ReadAfterLevel, PeekAfterLevel and
	/// FetchAfterLevel all return AfterLevel.
	/// </summary>
	public uint GetAfterMaxBp()
	{
		return AfterMaxBp;
	}

	public uint GetAfterLevel()
	{
		return AfterLevel;
	}

	public List<RewardPresentData> GetLevelUpRewards()
	{
		return LevelUpRewards;
	}

	public uint ReadAfterLevel()
	{
		return AfterLevel;
	}

	public List<RewardPresentData> ReadLevelUpRewards()
	{
		return LevelUpRewards;
	}

	public uint ReadAfterMaxBp()
	{
		return AfterMaxBp;
	}

	public uint GetAfterMaxFollow()
	{
		return AfterMaxFollow;
	}

	public List<RewardPresentData> ReadRewardList()
	{
		return LevelUpRewards;
	}

	public uint GetBeforeLevel()
	{
		return BeforeLevel;
	}

	public List<RewardPresentData> FetchLevelUpRewards()
	{
		return LevelUpRewards;
	}

	public uint GetUserMaxLevel()
	{
		return UserMaxLevel;
	}

	public uint GetLevelUpRewardCount()
	{
		return LevelUpRewardCount;
	}

	public uint GetBeforeMaxFollow()
	{
		return BeforeMaxFollow;
	}

	public uint GetBeforeExp()
	{
		return BeforeExp;
	}

	public uint GetExp()
	{
		return Exp;
	}

	public uint PeekAfterLevel()
	{
		return AfterLevel;
	}

	public uint PeekBeforeExp()
	{
		return BeforeExp;
	}

	public uint PeekAfterMaxBp()
	{
		return AfterMaxBp;
	}

	public uint PeekLevelUpRewardCount()
	{
		return LevelUpRewardCount;
	}

	public uint FetchAfterLevel()
	{
		return AfterLevel;
	}

	public uint FetchUserMaxLevel()
	{
		return UserMaxLevel;
	}

	public uint FetchLevelUpRewardCount()
	{
		return LevelUpRewardCount;
	}

	public uint GetBeforeMaxBp()
	{
		return BeforeMaxBp;
	}
}
