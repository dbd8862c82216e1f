/*
 * Exposes a user's follow and follower lists as UserSummary entries, read from raw data under the
 * keys "followList" and "followerList". Each SetRawDataCopy call replaces both lists with new ones
 * after the base class has taken the raw copy.
 */
using System.Collections.Generic;

public class SocialDataContainer : ObjectReader
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private List<UserSummary> followList;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private List<UserSummary> followerList;

	public List<UserSummary> FollowerList
	{
		get
		{
			return followerList;
		}
		private set
		{
			followerList = value;
		}
	}

	public List<UserSummary> FollowList
	{
		get
		{
			return followList;
		}
		private set
		{
			followList = value;
		}
	}

	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		FollowList = GetObjectList<UserSummary>("followList");
		FollowerList = GetObjectList<UserSummary>("followerList");
	}

	public SocialDataContainer(object rawData)
		: base(rawData)
	{
	}

	public SocialDataContainer()
	{
	}
}
