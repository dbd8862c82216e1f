/// <summary>
/// Reads one user's summary from raw data by fixed snake_case keys. Each field is set only through
/// a private setter inside SetRawDataCopy, so values change only when new raw data is applied. The
/// login time is the one converted field: a Unix value becomes a local DateTime, and an absent key
/// yields DateTime's default.
/// </summary>
public class UserSummary : ObjectReader
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint userId;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private uint mstCardId;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string userName;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int userLevel;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private System.DateTime lastLoginTime;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private string lastLoginStr;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private int friendType;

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

	public uint MstCardId
	{
		get
		{
			return mstCardId;
		}
		private set
		{
			mstCardId = value;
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

	public System.DateTime LastLoginTime
	{
		get
		{
			return lastLoginTime;
		}
		private set
		{
			lastLoginTime = value;
		}
	}

	public string LastLoginStr
	{
		get
		{
			return lastLoginStr;
		}
		private set
		{
			lastLoginStr = value;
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

	public UserSummary()
	{
	}

	public UserSummary(object rawData)
		: base(rawData)
	{
	}

	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		UserId = GetValue<uint>("user_id");
		MstCardId = GetValue<uint>("mst_card_id");
		UserName = GetValue<string>("user_name");
		UserLevel = GetValue<int>("user_level");
		// The login time is the only field checked with HasKey, because it needs a conversion. A
		// missing key resets it to the default DateTime (year 1, midnight), so a time from an
		// earlier copy does not linger.
		if (HasKey("last_login_time"))
		{
			long lastLoginUnix = GetValue<long>("last_login_time");
			LastLoginTime = GameDataHub.UnixToLocalTime2(lastLoginUnix);
		}
		else
		{
			LastLoginTime = default(System.DateTime);
		}
		// The text form is read as stored and is not derived from the converted time above.
		LastLoginStr = GetValue<string>("last_login_str");
		FriendType = GetValue<int>("friend_type");
	}
}
