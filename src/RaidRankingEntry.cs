/*
 * Holds one row of a raid event ranking, filled from raw data through the ObjectReader base and
 * its GetValue lookups. Two loaders fill the same ten fields from different key sets:
 * SetRawDataCopy, which overrides the base method, and ReadExtendedFields, a virtual method
 * declared here. Each loader hands the raw data to the base first, so the GetValue calls after it
 * read from that data. Every field but the icon has a private setter and changes only through
 * these loaders. The icon is never read from raw data and is set by callers.
 */
using UnityEngine;

public class RaidRankingEntry : ObjectReader
{
	private uint rankingId;

	private uint eventRaidId;

	private uint userId;

	/// <summary>
	/// The point is kept as a string, exactly as read, so any caller that compares or sums points
	/// must parse it first.
	/// </summary>
	private string point;

	private uint rank;

	private string userName;

	private int userLevel;

	private uint cardId;

	private bool upLimit;

	private uint recordId;

	/// <summary>
	/// Neither loader assigns this, so it stays null until Icon or one of the SetIcon methods is
	/// called.
	/// </summary>
	private Sprite icon;

	public RaidRankingEntry()
	{
	}

	/// <summary>
	/// No field of this class is assigned in this constructor body; the fields are filled by the
	/// loaders further down.
	/// </summary>
	public RaidRankingEntry(object rawData) : base(rawData)
	{
	}

	public uint RankingId
	{
		get
		{
			return rankingId;
		}
		private set
		{
			rankingId = value;
		}
	}

	public uint EventRaidId
	{
		private set
		{
			eventRaidId = value;
		}
		get
		{
			return eventRaidId;
		}
	}

	public uint UserId
	{
		private set
		{
			userId = value;
		}
		get
		{
			return userId;
		}
	}

	public string Point
	{
		private set
		{
			point = value;
		}
		get
		{
			return point;
		}
	}

	public uint Rank
	{
		private set
		{
			rank = value;
		}
		get
		{
			return rank;
		}
	}

	public string UserName
	{
		private set
		{
			userName = value;
		}
		get
		{
			return userName;
		}
	}

	public int UserLevel
	{
		private set
		{
			userLevel = value;
		}
		get
		{
			return userLevel;
		}
	}

	public uint CardId
	{
		private set
		{
			cardId = value;
		}
		get
		{
			return cardId;
		}
	}

	public bool UpLimit
	{
		private set
		{
			upLimit = value;
		}
		get
		{
			return upLimit;
		}
	}

	public uint RecordId
	{
		private set
		{
			recordId = value;
		}
		get
		{
			return recordId;
		}
	}

	public Sprite Icon
	{
		get
		{
			return icon;
		}
		set
		{
			icon = value;
		}
	}

	/// <summary>
	/// Each Get, Read, Is and Has method from here to SetIconSprite reads or writes one field
	/// directly, so calls to any alias of a field behave the same way.
	/// </summary>
	public uint GetRankingId()
	{
		return rankingId;
	}

	public uint ReadRankingId()
	{
		return rankingId;
	}

	public uint GetEventRaidId()
	{
		return eventRaidId;
	}

	public uint GetEventRaidIdRaw()
	{
		return eventRaidId;
	}

	public uint GetEventRaidIdValue()
	{
		return eventRaidId;
	}

	public uint GetUserId()
	{
		return userId;
	}

	public uint GetUserIdValue()
	{
		return userId;
	}

	public uint GetUserIdRaw()
	{
		return userId;
	}

	public string GetPoint()
	{
		return point;
	}

	public string GetPointText()
	{
		return point;
	}

	public string GetPointLabel()
	{
		return point;
	}

	public string GetPointValue()
	{
		return point;
	}

	public uint GetRank()
	{
		return rank;
	}

	public uint GetRankValue()
	{
		return rank;
	}

	public string GetUserName()
	{
		return userName;
	}

	public string GetUserNameLabel()
	{
		return userName;
	}

	public string GetUserNameText()
	{
		return userName;
	}

	public string GetUserNameValue()
	{
		return userName;
	}

	public int GetUserLevel()
	{
		return userLevel;
	}

	public int GetUserLevelValue()
	{
		return userLevel;
	}

	public uint GetCardId()
	{
		return cardId;
	}

	public bool GetUpLimit()
	{
		return upLimit;
	}

	public bool IsUpLimit()
	{
		return upLimit;
	}

	public bool GetUpLimitFlag()
	{
		return upLimit;
	}

	public bool HasUpLimit()
	{
		return upLimit;
	}

	public bool IsUpLimitSet()
	{
		return upLimit;
	}

	public uint GetRecordId()
	{
		return recordId;
	}

	public uint GetRecordIdValue()
	{
		return recordId;
	}

	public Sprite GetIcon()
	{
		return icon;
	}

	public Sprite GetIconImage()
	{
		return icon;
	}

	public Sprite GetSpriteIcon()
	{
		return icon;
	}

	public Sprite GetIconValue()
	{
		return icon;
	}

	public void SetIcon(Sprite sprite)
	{
		icon = sprite;
	}

	public void SetIconImage(Sprite sprite)
	{
		icon = sprite;
	}

	public void SetIconSprite(Sprite sprite)
	{
		icon = sprite;
	}

	/// <summary>
	/// base.SetRawData has to run before the GetValue calls so that they read this rawData. The
	/// up-limit flag goes through ReadFlagThird here, not ReadFlagSecond as in SetRawDataCopy.
	/// </summary>
	public virtual void ReadExtendedFields(object rawData)
	{
		base.SetRawData(rawData);
		RankingId = GetValue<uint>("mainChara");
		EventRaidId = GetValue<uint>("rewardCount");
		UserId = GetValue<uint>("stillstory_title");
		Point = GetValue<string>("000");
		Rank = GetValue<uint>("Total Alloc Mem:");
		UserName = GetValue<string>("deckID");
		UserLevel = GetValue<int>("mst_banner_id");
		CardId = GetValue<uint>("card_frame_name/s_card/ca_name_s_001012001");
		UpLimit = ReadFlagThird("PopupTakeOver");
		RecordId = GetValue<uint>("union_description_");
	}

	/// <summary>
	/// The base call comes first for the same reason as in ReadExtendedFields. The keys here follow
	/// snake case, except recordID.
	/// </summary>
	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		RankingId = GetValue<uint>("trn_event_raid_ranking_id");
		EventRaidId = GetValue<uint>("mst_event_raid_id");
		UserId = GetValue<uint>("user_id");
		Point = GetValue<string>("point");
		Rank = GetValue<uint>("rank");
		UserName = GetValue<string>("user_name");
		UserLevel = GetValue<int>("user_level");
		CardId = GetValue<uint>("mst_card_id");
		UpLimit = ReadFlagSecond("up_limit");
		RecordId = GetValue<uint>("recordID");
	}
}
