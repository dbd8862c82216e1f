/*
 * Holds one item entry read from keyed raw data. SetRawDataCopy first passes the data to the
 * ObjectReader base, then copies four keyed values into properties that have private setters, so
 * the class itself changes them only in that method.
 */
using System.Diagnostics;

public class ItemRecord : ObjectReader
{
	/// <summary>
	/// Members after an explicit value count up from it: PayStone is 2, Key 3, GachaPoint 4, and
	/// MagicQuarts1 through MagicQuarts4 are 10 to 13.
	/// </summary>
	public enum ItemKind
	{
		Stone = 1,
		PayStone,
		Key,
		GachaPoint,
		MagicQuarts1 = 10,
		MagicQuarts2,
		MagicQuarts3,
		MagicQuarts4
	}

	public uint OwnerId
	{
		get
		{
			return this.ownerId;
		}
		private set
		{
			this.ownerId = value;
		}
	}

	public uint SourceId
	{
		get
		{
			return this.sourceId;
		}
		private set
		{
			this.sourceId = value;
		}
	}

	public uint TargetId
	{
		get
		{
			return this.targetId;
		}
		private set
		{
			this.targetId = value;
		}
	}

	public int Amount
	{
		get
		{
			return this.amount;
		}
		private set
		{
			this.amount = value;
		}
	}

	public ItemRecord()
	{
	}

	public ItemRecord(object data) : base(data)
	{
	}

	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		this.OwnerId = base.GetValue<uint>("id");
		this.SourceId = base.GetValue<uint>("user_id");
		this.TargetId = base.GetValue<uint>("mst_item_id");
		this.Amount = base.GetValue<int>("count");
	}

	/// <summary>
	/// The debugger hides these backing fields and shows the properties instead.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint ownerId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint sourceId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint targetId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int amount;
}
