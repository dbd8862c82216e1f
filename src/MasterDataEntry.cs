/*
 * Maps one raw record, read through the ObjectReader base, onto typed fields such as user ID, card
 * ID, name, levels, a flag, deck data and item and list IDs. SetRawDataCopy is the only code that
 * writes the fields: it passes the raw data to the base, then pulls each value by its string key.
 * Everything else is read access, with many methods returning the same field under different
 * names.
 */
using System.Diagnostics;

public class MasterDataEntry : ObjectReader
{
	/// <summary>
	/// Leaves every field at its default (0, false or null) until SetRawDataCopy runs.
	/// </summary>
	public MasterDataEntry()
	{
	}

	public MasterDataEntry(object rawData) : base(rawData)
	{
	}

	public string GetText()
	{
		return this.text;
	}

	public string GetTextValue()
	{
		return this.text;
	}

	public ResponseModel GetParamData()
	{
		return this.deckData;
	}

	/// <summary>
	/// Despite the name, this returns the stored ResponseModel reference itself, so changes made
	/// through it show up in DeckData and in the other deck getters.
	/// </summary>
	public ResponseModel GetParamDataCopy()
	{
		return this.deckData;
	}

	public uint GetItemId()
	{
		return this.itemId;
	}

	public int GetRankSecond()
	{
		return this.rank;
	}

	public uint GetItemIdCurrent()
	{
		return this.itemId;
	}

	public int GetRank()
	{
		return this.rank;
	}

	public ResponseModel GetParamDataRef()
	{
		return this.deckData;
	}

	/// <summary>
	/// Like the other properties here, the setter is private; within this class it is used only by
	/// SetRawDataCopy.
	/// </summary>
	public uint ItemId
	{
		get
		{
			return this.itemId;
		}
		private set
		{
			this.itemId = value;
		}
	}

	public ResponseModel GetDeckDataRef()
	{
		return this.deckData;
	}

	public int GetLevelValue()
	{
		return this.level;
	}

	public uint GetDisplayIdValue()
	{
		return this.displayId;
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

	public uint GetItemIdRaw()
	{
		return this.itemId;
	}

	public bool IsFlagSet()
	{
		return this.isFlagged;
	}

	public string GetTextRaw()
	{
		return this.text;
	}

	public uint GetItemIdAlt()
	{
		return this.itemId;
	}

	public uint GetListId()
	{
		return this.listId;
	}

	public uint GetItemIdOther()
	{
		return this.itemId;
	}

	public uint GetUserIdOther()
	{
		return this.userId;
	}

	public ResponseModel DeckData
	{
		get
		{
			return this.deckData;
		}
		private set
		{
			this.deckData = value;
		}
	}

	public uint GetItemIdThird()
	{
		return this.itemId;
	}

	public uint ListId
	{
		get
		{
			return this.listId;
		}
		private set
		{
			this.listId = value;
		}
	}

	public uint DisplayId
	{
		get
		{
			return this.displayId;
		}
		private set
		{
			this.displayId = value;
		}
	}

	public int GetLevelAlt()
	{
		return this.level;
	}

	/// <summary>
	/// The base call comes first, ahead of every GetValue lookup that fills the fields below.
	/// </summary>
	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		this.UserId = this.GetValue<uint>("userID");
		// DisplayId is filled from the "mstCardID" key.
		this.DisplayId = this.GetValue<uint>("mstCardID");
		// Text holds the value under "userName".
		this.Text = this.GetValue<string>("userName");
		// DeviceCode is filled from the "cardLevel" key.
		this.DeviceCode = this.GetValue<int>("cardLevel");
		// The flag is read through ReadFlagSecond rather than GetValue<bool>, so its conversion
		// follows that base method.
		this.IsFlagged = this.ReadFlagSecond("friendFlg");
		this.Level = this.GetValue<int>("userLevel");
		// A new ResponseModel wraps the "deckData" object on every call, replacing any earlier one
		// held in DeckData.
		this.DeckData = new ResponseModel(this.GetValue<object>("deckData"));
		// Count comes from "totalPower", and Rank on the next line from "helpPoint".
		this.Count = this.GetValue<int>("totalPower");
		this.Rank = this.GetValue<int>("helpPoint");
		this.ItemId = this.GetValue<uint>("mstItemID");
		// ListId is filled from the "friendType" key.
		this.ListId = this.GetValue<uint>("friendType");
	}

	public int GetLevelThird()
	{
		return this.level;
	}

	public int GetRankFourth()
	{
		return this.rank;
	}

	public uint GetUserIdAlt()
	{
		return this.userId;
	}

	public uint GetDisplayIdFourth()
	{
		return this.displayId;
	}

	public int Rank
	{
		get
		{
			return this.rank;
		}
		private set
		{
			this.rank = value;
		}
	}

	public int GetCountValue()
	{
		return this.count;
	}

	public uint GetListIdAlt()
	{
		return this.listId;
	}

	public int GetRankThird()
	{
		return this.rank;
	}

	public uint GetDisplayIdThird()
	{
		return this.displayId;
	}

	public int GetRankFifth()
	{
		return this.rank;
	}

	public int Count
	{
		get
		{
			return this.count;
		}
		private set
		{
			this.count = value;
		}
	}

	public bool IsFlagged
	{
		get
		{
			return this.isFlagged;
		}
		private set
		{
			this.isFlagged = value;
		}
	}

	public uint GetUserIdValue()
	{
		return this.userId;
	}

	public ResponseModel GetParamDataOther()
	{
		return this.deckData;
	}

	public ResponseModel GetParamDataFinal()
	{
		return this.deckData;
	}

	public string GetTextFinal()
	{
		return this.text;
	}

	public string Text
	{
		get
		{
			return this.text;
		}
		private set
		{
			this.text = value;
		}
	}

	public uint GetItemIdFifth()
	{
		return this.itemId;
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

	public uint GetDisplayIdAlt()
	{
		return this.displayId;
	}

	public uint GetItemIdSixth()
	{
		return this.itemId;
	}

	public int DeviceCode
	{
		get
		{
			return this.deviceCode;
		}
		private set
		{
			this.deviceCode = value;
		}
	}

	public int GetRankAlt()
	{
		return this.rank;
	}

	public int GetRankOther()
	{
		return this.rank;
	}

	public bool IsFlagOther()
	{
		return this.isFlagged;
	}

	public uint GetDisplayIdOther()
	{
		return this.displayId;
	}

	public int GetRankFinal()
	{
		return this.rank;
	}

	/// <summary>
	/// Hiding the backing fields from the debugger leaves only the public properties visible in
	/// variable views.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint userId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint displayId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string text;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int level;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int deviceCode;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isFlagged;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private ResponseModel deckData;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int count;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int rank;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint itemId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint listId;
}
