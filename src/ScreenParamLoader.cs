/*
 * Copies a fixed set of unsigned level and experience values out of raw data into properties that
 * other code can read but not set. SetRawDataCopy first hands the data to the base class and then
 * fetches each value by string key with GetValue<uint>, so the properties hold whatever the latest
 * call supplied. SetRawDataCopy is the only member here that assigns them.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class ScreenParamLoader : ObjectReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint experience;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint status;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint afterExp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint beforeLevel;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint afterLevel;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint masterCardId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint maxLevel;


	/// <summary>
	/// Passes rawData straight to the base constructor; no field is assigned in this body.
	/// </summary>
	public ScreenParamLoader (object rawData) : base(rawData)
	{}

	/// <summary>
	/// Sets none of the fields itself; they are filled in by SetRawDataCopy.
	/// </summary>
	public ScreenParamLoader()
	{
	}

	public uint Status
	{
		[CompilerGenerated]
		get
		{
			return status;
		}
		[CompilerGenerated]
		private set
		{
			status = value;
		}
	}

	public uint Experience
	{
		[CompilerGenerated]
		get
		{
			return experience;
		}
		[CompilerGenerated]
		private set
		{
			experience = value;
		}
	}

	public uint MasterCardId
	{
		[CompilerGenerated]
		get
		{
			return masterCardId;
		}
		[CompilerGenerated]
		private set
		{
			masterCardId = value;
		}
	}

	public uint AfterLevel
	{
		[CompilerGenerated]
		get
		{
			return afterLevel;
		}
		[CompilerGenerated]
		private set
		{
			afterLevel = value;
		}
	}

	public uint MaxLevel
	{
		[CompilerGenerated]
		get
		{
			return maxLevel;
		}
		[CompilerGenerated]
		private set
		{
			maxLevel = value;
		}
	}

	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		// Keys are looked up by exact string and do not always match the property names, as with
		// masterCardID feeding MasterCardId.
		Experience = GetValue<uint>("exp");
		Status = GetValue<uint>("beforeExp");
		AfterExp = GetValue<uint>("afterExp");
		BeforeLevel = GetValue<uint>("beforeLevel");
		AfterLevel = GetValue<uint>("afterLevel");
		MasterCardId = GetValue<uint>("masterCardID");
		MaxLevel = GetValue<uint>("maxLevel");
	}

	public uint BeforeLevel
	{
		[CompilerGenerated]
		get
		{
			return beforeLevel;
		}
		[CompilerGenerated]
		private set
		{
			beforeLevel = value;
		}
	}

	/// <summary>
	/// Private setter, like the others, so AfterExp changes only through SetRawDataCopy.
	/// </summary>
	public uint AfterExp
	{
		[CompilerGenerated]
		get
		{
			return afterExp;
		}
		[CompilerGenerated]
		private set
		{
			afterExp = value;
		}
	}
}
