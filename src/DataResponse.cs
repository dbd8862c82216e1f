/*
 * Parses a response into a list of three unsigned ids, read from one nested object, and a reward
 * list read from a top-level key. The override and every Load method follow the same order. They
 * store the raw data through the base class, reset the id list, read the nested object through a
 * second ObjectReader, append its values, then assign Rewards. The accessor methods are aliases
 * over the same two properties, so the lists they return are the live instances.
 */
using System.Collections.Generic;

public class DataResponse : ObjectReader
{
	/// <summary>
	/// On an instance made with the parameterless constructor this stays null until a parser
	/// assigns a new list.
	/// </summary>
	public List<uint> Ids
	{
		get;
		set;
	}

	public List<RewardPresentData> Rewards
	{
		get;
		set;
	}

	public DataResponse()
	{
	}

	public DataResponse(object data)
		: base((data))
	{
	}

	/// <summary>
	/// The list is rebuilt on every call, so a repeated call replaces the ids instead of appending
	/// to them. The ids stay in key order, so index 0 holds the value under "1" and index 2 the
	/// value under "3".
	/// </summary>
	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		Ids = new List<uint>();
		ObjectReader reader = new ObjectReader(GetValue<object>("achievement"));
		Ids.Add(reader.GetValue<uint>("1"));
		Ids.Add(reader.GetValue<uint>("2"));
		Ids.Add(reader.GetValue<uint>("3"));
		Rewards = GetObjectList<RewardPresentData>("rewardInfo", null);
	}

	/// <summary>
	/// Calls base.SetRawDataCopy directly, not the override, so the "achievement" parsing above
	/// does not run. The new list must be stored before the aliased Add calls, because all of them
	/// reach the same Ids.
	/// </summary>
	public virtual void LoadRaidState(object data)
	{
		base.SetRawDataCopy(data);
		StoreIdList(new List<uint>());
		ObjectReader reader = new ObjectReader(GetValue<object>("userID"));
		Ids.Add(reader.GetValue<uint>("areaID"));
		PeekIdList().Add(reader.GetValue<uint>("mstEventRaidID"));
		GetIdList().Add(reader.GetValue<uint>("userItemDataList"));
		Rewards = GetObjectList<RewardPresentData>("multi_start", null);
	}

	public virtual void LoadDownloadState(object data)
	{
		// Takes in the raw data through SetRawDataAlt. The steps after it match the other loaders
		// and yield three ids.
		base.SetRawDataAlt(data);
		Ids = new List<uint>();
		ObjectReader reader = new ObjectReader(GetValue<object>("download"));
		Ids.Add(reader.GetValue<uint>("beginner_mission"));
		Ids.Add(reader.GetValue<uint>("personal_bonus_ids"));
		GetIdList().Add(reader.GetValue<uint>("cardstand"));
		AssignRewardList(GetObjectList<RewardPresentData>("mstCardId", null));
	}

	public virtual void LoadDefaultConfig(object data)
	{
		base.SetRawDataCopy(data);
		Ids = new List<uint>();
		ObjectReader reader = new ObjectReader(GetValue<object>("Default"));
		FetchIdList().Add(reader.GetValue<uint>("chara"));
		FetchIdList().Add(reader.GetValue<uint>("atk"));
		FetchIdList().Add(reader.GetValue<uint>("sns/receiveReward"));
		SetRewardList(GetObjectList<RewardPresentData>("accessToken", null));
	}

	public virtual void LoadStoryState(object data)
	{
		base.SetRawDataCopy(data);
		Ids = new List<uint>();
		ObjectReader reader = new ObjectReader(GetValue<object>("story_title"));
		FetchIdList().Add(reader.GetValue<uint>("千"));
		GetIdList().Add(reader.GetValue<uint>("battlemenu_troopselect_area"));
		PeekIdList().Add(reader.GetValue<uint>("new_flg"));
		SetRewardList(GetObjectList<RewardPresentData>("message", null));
	}

	public List<RewardPresentData> GetRewardList()
	{
		return Rewards;
	}

	/// <summary>
	/// The Get, Fetch, Peek and Read variants all return the same Ids instance, so an Add through
	/// any of them changes the list the loaders build.
	/// </summary>
	public List<uint> GetIdList()
	{
		return Ids;
	}

	public List<uint> FetchIdList()
	{
		return Ids;
	}

	public List<RewardPresentData> FetchRewardList()
	{
		return Rewards;
	}

	/// <summary>
	/// The Set, Assign and Store variants all replace Rewards with the given list reference.
	/// </summary>
	public void SetRewardList(List<RewardPresentData> value)
	{
		Rewards = value;
	}

	public List<uint> PeekIdList()
	{
		return Ids;
	}

	public List<RewardPresentData> PeekRewardList()
	{
		return Rewards;
	}

	public void AssignRewardList(List<RewardPresentData> value)
	{
		Rewards = value;
	}

	public List<uint> ReadIdList()
	{
		return Ids;
	}

	public void StoreRewardList(List<RewardPresentData> value)
	{
		Rewards = value;
	}

	public void StoreIdList(List<uint> value)
	{
		Ids = value;
	}

	public List<RewardPresentData> ReadRewardCollection()
	{
		return Rewards;
	}
}
