/*
 * Holds a user's profile, AP and BP values, login strings and two version numbers, all read from
 * keyed raw data. SetRawDataCopy passes the data to the ObjectReader base first, then reads each
 * key with GetValue into a property whose setter is private. The constructors do no work of their
 * own, and the class itself changes the properties only in that method.
 */
using System.Diagnostics;

public class UserRecord : ObjectReader
{
	public int Exp
	{
		get
		{
			return this.exp;
		}
		private set
		{
			this.exp = value;
		}
	}

	public int Ap
	{
		get
		{
			return this.ap;
		}
		private set
		{
			this.ap = value;
		}
	}

	public UserRecord()
	{
	}

	public int MasterVersion
	{
		get
		{
			return this.masterVersion;
		}
		private set
		{
			this.masterVersion = value;
		}
	}

	public int DownloadVersion
	{
		get
		{
			return this.downloadVersion;
		}
		private set
		{
			this.downloadVersion = value;
		}
	}

	public override void SetRawDataCopy(object data)
	{
		// The base call runs before any GetValue read, so every read below follows the base's
		// handling of this data.
		base.SetRawDataCopy(data);
		// Key spellings differ from the property names, such as userID for UserId and userMaxAp
		// for MaxAp, so a renamed key must be changed here and not in the property.
		this.UserId = base.GetValue<uint>("userID");
		this.Nickname = base.GetValue<string>("userNickname");
		this.UserName = base.GetValue<string>("userName");
		this.Exp = base.GetValue<int>("exp");
		this.Level = base.GetValue<int>("level");
		// Maximum and current values come from separate keys, and nothing here checks that Ap
		// stays within MaxAp or Bp within MaxBp.
		this.MaxAp = base.GetValue<int>("userMaxAp");
		this.Ap = base.GetValue<int>("userAp");
		this.MaxBp = base.GetValue<int>("userMaxBp");
		this.Bp = base.GetValue<int>("userBp");
		this.LoginHash = base.GetValue<string>("loginHash");
		// The two version numbers are read as int, unlike UserId, which is read as uint.
		this.MasterVersion = base.GetValue<int>("masterVersion");
		this.DownloadVersion = base.GetValue<int>("downloadVersion");
		this.Password = base.GetValue<string>("password");
		this.PlayerId = base.GetValue<string>("playerID");
	}

	public string PlayerId
	{
		get
		{
			return this.playerId;
		}
		private set
		{
			this.playerId = value;
		}
	}

	public string Nickname
	{
		get
		{
			return this.nickname;
		}
		private set
		{
			this.nickname = value;
		}
	}

	public string UserName
	{
		get
		{
			return this.userName;
		}
		private set
		{
			this.userName = value;
		}
	}

	public int Level
	{
		get
		{
			return this.level;
		}
		private set
		{
			this.level = value;
		}
	}

	public uint UserId
	{
		get
		{
			return this.userId;
		}
		private set
		{
			this.userId = value;
		}
	}

	public int Bp
	{
		get
		{
			return this.bp;
		}
		private set
		{
			this.bp = value;
		}
	}

	public string Password
	{
		get
		{
			return this.password;
		}
		private set
		{
			this.password = value;
		}
	}

	public UserRecord(object data) : base(data)
	{
	}

	public string LoginHash
	{
		get
		{
			return this.loginHash;
		}
		private set
		{
			this.loginHash = value;
		}
	}

	public int MaxBp
	{
		get
		{
			return this.maxBp;
		}
		private set
		{
			this.maxBp = value;
		}
	}

	public int MaxAp
	{
		get
		{
			return this.maxAp;
		}
		private set
		{
			this.maxAp = value;
		}
	}

	/// <summary>
	/// DebuggerBrowsableState.Never hides these backing fields from the debugger's variable view,
	/// so inspect the values through their properties.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint userId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string nickname;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string userName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int exp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int level;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int maxAp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int ap;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int maxBp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int bp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string loginHash;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int masterVersion;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int downloadVersion;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string password;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string playerId;
}
