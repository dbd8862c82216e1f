/*
 * Fills a player record from raw keyed data through the ObjectReader base. SetRawDataCopy hands
 * the data to the base first, then reads the friend type and deck from the top level. The user id,
 * names, birthday, card id, level and last login come from a nested simpleUserData object, read
 * through a second reader. Every property has a private setter, so only SetRawDataCopy assigns
 * them.
 */
using System.Diagnostics;

public class GameDataRecord2 : ObjectReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int friendType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint userId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string userName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string nickname;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string birthday;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint cardId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int userLevel;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string lastLogin;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ResponseModel deck;

	public int FriendType
	{
		get
		{
			return this.friendType;
		}
		private set
		{
			this.friendType = value;
		}
	}

	public GameDataRecord2()
		: base()
	{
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

	public GameDataRecord2(object rawData)
		: base(rawData)
	{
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

	public string LastLogin
	{
		get
		{
			return this.lastLogin;
		}
		private set
		{
			this.lastLogin = value;
		}
	}

	public int UserLevel
	{
		get
		{
			return this.userLevel;
		}
		private set
		{
			this.userLevel = value;
		}
	}

	public ResponseModel Deck
	{
		get
		{
			return this.deck;
		}
		private set
		{
			this.deck = value;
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

	/// <summary>
	/// The base call must come first so that GetValue and HasKey read the new data. When
	/// simpleUserData is absent, the user fields keep their earlier values, which are defaults on a
	/// fresh record.
	/// </summary>
	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		this.FriendType = this.GetValue<int>("friendType");
		if (this.HasKey("simpleUserData"))
		{
			// The nested object gets its own reader, so keys such as user_id are looked up inside
			// it rather than on this record.
			ObjectReader reader = new ObjectReader(this.GetValue<object>("simpleUserData"));
			if (reader != null)
			{
				this.UserId = reader.GetValue<uint>("user_id");
				this.UserName = reader.GetValue<string>("user_name");
				this.Nickname = reader.GetValue<string>("user_nickname");
				this.Birthday = reader.GetValue<string>("birthday");
				this.CardId = reader.GetValue<uint>("mst_card_id");
				this.UserLevel = reader.GetValue<int>("user_level");
				this.LastLogin = reader.GetValue<string>("last_login_str");
			}
		}
		// Deck is rebuilt on every call, with or without simpleUserData, and it is read from the
		// top level rather than the nested object.
		this.Deck = new ResponseModel(this.GetValue<object>("userDeckData"));
	}

	public string Birthday
	{
		get
		{
			return this.birthday;
		}
		private set
		{
			this.birthday = value;
		}
	}

	public uint CardId
	{
		get
		{
			return this.cardId;
		}
		private set
		{
			this.cardId = value;
		}
	}
}
