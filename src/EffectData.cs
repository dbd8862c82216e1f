/*
 * Holds two values read out of a data object on top of RewardPresentData: an int kept in
 * effectType and a uint kept in letterId. Every getter, setter and property in the class reads or
 * writes one of those two fields, so the many differently named accessors are aliases of each
 * other. Each Apply or Load method hands the data to the base SetRawDataCopy and then reads one
 * int key and one uint key through GetValue into the two fields. The overridden SetRawDataCopy
 * does the same with the keys effectType and letterID.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class EffectData : RewardPresentData
{
	/// <summary>
	/// Backing field shared by EffectType and every int getter and setter below, so a write through
	/// any of them is seen by all the others.
	/// </summary>
	[CompilerGenerated]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int effectType;

	/// <summary>
	/// Backing field shared by LetterId and every uint accessor below, such as SetNextMenuId,
	/// SetErrorText, SetMaxCount and GetBattleMenuId.
	/// </summary>
	[CompilerGenerated]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint letterId;

	public int EffectType
	{
		get
		{
			return this.effectType;
		}
		set
		{
			this.effectType = value;
		}
	}

	public uint LetterId
	{
		get
		{
			return this.letterId;
		}
		set
		{
			this.letterId = value;
		}
	}

	/// <summary>
	/// Calls base.SetRawDataCopy rather than this class's override, so the effectType and letterID
	/// keys are not read here. The int read under type goes to effectType and the uint read goes to
	/// letterId, overwriting both.
	/// </summary>
	public virtual void ApplyTypeAndMenu(object data)
	{
		base.SetRawDataCopy(data);
		this.SetScriptType(base.GetValue<int>("type"));
		this.SetNextMenuId(base.GetValue<uint>("{0}{1}{2}{3}"));
	}

	public int GetEffectTypeCache()
	{
		return this.effectType;
	}

	public virtual void ApplyUrlReceiver(object data)
	{
		base.SetRawDataCopy(data);
		this.SetScriptType(base.GetValue<int>("MyUrlReceiver"));
		this.SetErrorText(base.GetValue<uint>("#ffffffff"));
	}

	public int GetEffectTypeMirror()
	{
		return this.effectType;
	}

	public int GetEffectTypeCopy()
	{
		return this.effectType;
	}

	public void SetReceiptId(uint value)
	{
		this.letterId = value;
	}

	public int GetEffectTypeBuffer()
	{
		return this.effectType;
	}

	public void SetLetterIdRaw(uint value)
	{
		this.letterId = value;
	}

	/// <summary>
	/// Both fields stay at their default of zero until a SetRawDataCopy, Apply or setter call fills
	/// them.
	/// </summary>
	public EffectData()
	{
	}

	/// <summary>
	/// Passes data to the base constructor and reads no key itself.
	/// </summary>
	public EffectData(object data) : base(data)
	{
	}

	public void SetScriptPath(uint value)
	{
		this.letterId = value;
	}

	/// <summary>
	/// Same pattern as ApplyTypeAndMenu: the value under path lands in effectType via SetPathIndex,
	/// and the one under next_menu lands in letterId via SetNextMenuId.
	/// </summary>
	public virtual void ApplyPathAndMenu(object data)
	{
		base.SetRawDataCopy(data);
		this.SetPathIndex(base.GetValue<int>("path"));
		this.SetNextMenuId(base.GetValue<uint>("next_menu"));
	}

	public int GetEffectTypeKey()
	{
		return this.effectType;
	}

	public virtual void ApplyBillingError(object data)
	{
		base.SetRawDataCopy(data);
		this.SetPathIndex(base.GetValue<int>("billing_receipt_error_message"));
		this.SetMaxCount(base.GetValue<uint>("card_thum/ca_thum_"));
	}

	/// <summary>
	/// Unlike the other Apply methods, this one writes through the EffectType and LetterId
	/// properties, which end in the same two fields.
	/// </summary>
	public virtual void ApplyEventNotice(object data)
	{
		base.SetRawDataCopy(data);
		this.EffectType = base.GetValue<int>("eventNoticeType");
		this.LetterId = base.GetValue<uint>("クエストがありません。\n再度入りなおしてください。");
	}

	public int GetScriptType()
	{
		return this.effectType;
	}

	public virtual void ApplyBattleMenu(object data)
	{
		base.SetRawDataCopy(data);
		this.SetScriptType(base.GetValue<int>("Play"));
		this.SetNextMenuId(base.GetValue<uint>("battle_menu_title"));
	}

	public int GetEffectTypeMarker()
	{
		return this.effectType;
	}

	public int GetEffectTypeLabel()
	{
		return this.effectType;
	}

	public void SetMaxCount(uint value)
	{
		this.letterId = value;
	}

	public int GetEffectTypeSlot()
	{
		return this.effectType;
	}

	public int GetEffectTypeTag()
	{
		return this.effectType;
	}

	public void SetPathIndex(int value)
	{
		this.effectType = value;
	}

	/// <summary>
	/// Runs the base handling first and then reads effectType and letterID, so after a call through
	/// this override both fields come from the new data. The Apply methods skip these reads by
	/// calling base.SetRawDataCopy directly.
	/// </summary>
	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		this.EffectType = base.GetValue<int>("effectType");
		this.LetterId = base.GetValue<uint>("letterID");
	}

	public int GetPathIndex()
	{
		return this.effectType;
	}

	public void SetLetterIdAlt(uint value)
	{
		this.letterId = value;
	}

	public void SetBattleMenuId(uint value)
	{
		this.letterId = value;
	}

	/// <summary>
	/// Reads scriptName as an int into effectType and path as a uint into letterId, through
	/// SetScriptType and SetScriptPath.
	/// </summary>
	public virtual void LoadStatusParams(object data)
	{
		base.SetRawDataCopy(data);
		this.SetScriptType(base.GetValue<int>("scriptName"));
		this.SetScriptPath(base.GetValue<uint>("path"));
	}

	public void SetEffectTypeBackup(int value)
	{
		this.effectType = value;
	}

	public int GetEffectTypeToken()
	{
		return this.effectType;
	}

	public void SetCardThumbnail(uint value)
	{
		this.letterId = value;
	}

	public uint GetLetterIdValue()
	{
		return this.letterId;
	}

	public void SetNextMenuId(uint value)
	{
		this.letterId = value;
	}

	public uint GetLetterIdCopy()
	{
		return this.letterId;
	}

	public int GetEffectTypeShadow()
	{
		return this.effectType;
	}

	public int GetEffectTypeSnapshot()
	{
		return this.effectType;
	}

	public int GetEffectTypeRaw()
	{
		return this.effectType;
	}

	public int GetEffectTypeValue()
	{
		return this.effectType;
	}

	public void SetScriptType(int value)
	{
		this.effectType = value;
	}

	public uint GetBattleMenuId()
	{
		return this.letterId;
	}

	public void SetStatusCount(int value)
	{
		this.effectType = value;
	}

	/// <summary>
	/// The int read here goes to effectType through SetPathIndex, and maxCount goes to letterId
	/// through SetMaxCount. A later Apply call overwrites both.
	/// </summary>
	public virtual void ApplyMaxCount(object data)
	{
		base.SetRawDataCopy(data);
		this.SetPathIndex(base.GetValue<int>("/"));
		this.SetMaxCount(base.GetValue<uint>("maxCount"));
	}

	public void SetErrorText(uint value)
	{
		this.letterId = value;
	}

	/// <summary>
	/// The int under status_getcard_count is stored in effectType by SetStatusCount, and the uint
	/// read with the second key is stored in letterId by SetErrorText.
	/// </summary>
	public virtual void ApplyStatusCount(object data)
	{
		base.SetRawDataCopy(data);
		this.SetStatusCount(base.GetValue<int>("status_getcard_count"));
		this.SetErrorText(base.GetValue<uint>("[Exception] "));
	}
}
