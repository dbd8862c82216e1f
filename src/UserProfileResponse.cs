using System.Diagnostics;

/// <summary>
/// Reads a profile payload into typed fields; values change only through SetRawDataCopy, since
/// every property setter is private.
/// </summary>
public class UserProfileResponse : ObjectReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int resultType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int friendType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint userId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint cardId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string userName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int userLevel;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string lastLoginText;

	public int ResultType
	{
		get
		{
			return resultType;
		}
		private set
		{
			resultType = value;
		}
	}

	public int FriendType
	{
		get
		{
			return friendType;
		}
		private set
		{
			friendType = value;
		}
	}

	public uint UserId
	{
		get
		{
			return userId;
		}
		private set
		{
			userId = value;
		}
	}

	public uint CardId
	{
		get
		{
			return cardId;
		}
		private set
		{
			cardId = value;
		}
	}

	public string UserName
	{
		get
		{
			return userName;
		}
		private set
		{
			userName = value;
		}
	}

	public int UserLevel
	{
		get
		{
			return userLevel;
		}
		private set
		{
			userLevel = value;
		}
	}

	public string LastLoginText
	{
		get
		{
			return lastLoginText;
		}
		private set
		{
			lastLoginText = value;
		}
	}

	/// <summary>
	/// Leaves every field at its default, which is zero for the numbers and null for the two
	/// strings, until SetRawDataCopy runs.
	/// </summary>
	public UserProfileResponse()
	{
	}

	public UserProfileResponse(object data)
		: base(data)
	{
	}

	/// <summary>
	/// Each top-level key is optional: a missing followResultType or friendType leaves that field
	/// at its earlier value, so a reused instance can mix old and new data.
	/// </summary>
	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		if (HasKey("followResultType"))
		{
			ResultType = this.GetValue<int>("followResultType");
		}
		if (HasKey("friendType"))
		{
			FriendType = this.GetValue<int>("friendType");
		}
		// Without simpleUserData, the five user fields keep their earlier values.
		if (!HasKey("simpleUserData"))
		{
			return;
		}
		// The nested object is wrapped in its own ObjectReader, and its five keys are read with no
		// HasKey check.
		ObjectReader userData = new ObjectReader(this.GetValue<object>("simpleUserData"));
		if (userData != null)
		{
			UserId = userData.GetValue<uint>("user_id");
			UserName = userData.GetValue<string>("user_name");
			CardId = userData.GetValue<uint>("mst_card_id");
			UserLevel = userData.GetValue<int>("user_level");
			LastLoginText = userData.GetValue<string>("last_login_str");
		}
	}

	public uint GetUserId()
	{
		return userId;
	}

	public string GetLastLoginText()
	{
		return lastLoginText;
	}

	public string GetUserName()
	{
		return userName;
	}

	/// <summary>
	/// GetCardId, GetCardIdBackup, GetCardIdCopy and GetCardIdSnapshot all return the same cardId
	/// field.
	/// </summary>
	public uint GetCardId()
	{
		return cardId;
	}

	public uint GetCardIdBackup()
	{
		return cardId;
	}

	public uint GetCardIdCopy()
	{
		return cardId;
	}

	public uint GetCardIdSnapshot()
	{
		return cardId;
	}

	/// <summary>
	/// Returns the same field as GetUserName and the UserName property.
	/// </summary>
	public string GetUserNameText()
	{
		return userName;
	}
}
