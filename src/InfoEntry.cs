/*
 * Holds one info entry: a banner id, type id, icon id, image path, title, link, start time, byte
 * flag and count, filled from raw data through ObjectReader's GetValue. SetRawDataCopy and
 * LoadBannerFields each first pass the raw data to a base method, then read every field except
 * count, each under its own set of keys. Most fields have many get and set aliases plus a
 * property, all reading or writing one backing field, so a write through any of them shows in all
 * the others.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class InfoEntry : ObjectReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint bannerId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint typeId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint iconId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string imagePath;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string title;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string linkUrl;

	/// <summary>
	/// Stays default(DateTime), which is DateTime.MinValue, until a load method or setter assigns
	/// it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private DateTime startTime;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private byte newFlag;

	/// <summary>
	/// No load method assigns this; only the protected setters and Count's protected setter do, so
	/// it stays 0 unless a derived class sets it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int count;

	/// <summary>
	/// SetNewFlagState, SetNewFlagCode, SetNewFlagMark, SetNewFlagAlt and the NewFlag property
	/// write this same field.
	/// </summary>
	[SpecialName]
	public void SetNewFlg(byte value)
	{
		newFlag = value;
	}

	[SpecialName]
	public void SetBannerId(uint value)
	{
		bannerId = value;
	}

	/// <summary>
	/// Every SetType method and the TypeId property write typeId, so the name chosen makes no
	/// difference to the stored value.
	/// </summary>
	[SpecialName]
	public void SetTypeId(uint value)
	{
		typeId = value;
	}

	[SpecialName]
	public byte GetNewFlg()
	{
		return newFlag;
	}

	[SpecialName]
	public uint GetIconId()
	{
		return iconId;
	}

	[SpecialName]
	public string GetLinkUrl()
	{
		return linkUrl;
	}

	[SpecialName]
	public void SetTypeCode(uint value)
	{
		typeId = value;
	}

	[SpecialName]
	public void SetNewFlagState(byte value)
	{
		newFlag = value;
	}

	/// <summary>
	/// SetIconValue, SetIconMark and the IconId property also write iconId; GetIconId, GetIconKey
	/// and GetIconCode read it.
	/// </summary>
	[SpecialName]
	public void SetIconId(uint value)
	{
		iconId = value;
	}

	/// <summary>
	/// Every GetBanner method and the BannerId property return bannerId unchanged.
	/// </summary>
	[SpecialName]
	public uint GetBannerId()
	{
		return bannerId;
	}

	[SpecialName]
	public uint GetBannerKey()
	{
		return bannerId;
	}

	/// <summary>
	/// Fills the same eight fields as SetRawDataCopy, but after base.SetRawDataAlt instead of
	/// base.SetRawDataCopy and under a different key for each field. SetIconMark, SetTitle,
	/// SetLinkMark and SetNewFlagAlt store exactly what the IconId, Title, LinkUrl and NewFlag
	/// setters would, so only the keys and the base call differ.
	/// </summary>
	public virtual void LoadBannerFields(object rawData)
	{
		base.SetRawDataAlt(rawData);
		BannerId = GetValue<uint>("banner/banner_01");
		TypeId = GetValue<uint>("appAccessToken");
		SetIconMark(GetValue<uint>("end_time"));
		ImagePath = GetValue<string>("ja-JP");
		SetTitle(GetValue<string>("helpCardID"));
		SetLinkMark(GetValue<string>("-"));
		StartTime = GetValue<DateTime>("profile_name_change_popup_success");
		SetNewFlagAlt(GetValue<byte>("present_count"));
	}

	[SpecialName]
	public int GetDisplayCount()
	{
		return count;
	}

	[SpecialName]
	public uint GetIconKey()
	{
		return iconId;
	}

	/// <summary>
	/// SetLinkText, SetLinkMark and the LinkUrl property write the same field, and all six GetLink
	/// methods return it.
	/// </summary>
	[SpecialName]
	public void SetLinkUrlValue(string value)
	{
		linkUrl = value;
	}

	[SpecialName]
	public void SetBannerValue(uint value)
	{
		bannerId = value;
	}

	/// <summary>
	/// Readable by anyone but writable only from this class or a derived one, like the
	/// SetDisplayCount, SetCountProtected and SetCountField methods.
	/// </summary>
	public int Count
	{
		get
		{
			return count;
		}
		protected set
		{
			count = value;
		}
	}

	[SpecialName]
	public void SetIconValue(uint value)
	{
		iconId = value;
	}

	[SpecialName]
	public uint GetBannerValue()
	{
		return bannerId;
	}

	[SpecialName]
	public string GetImagePath()
	{
		return imagePath;
	}

	[SpecialName]
	public int GetCountValue()
	{
		return count;
	}

	[SpecialName]
	public uint GetBannerIndex()
	{
		return bannerId;
	}

	[SpecialName]
	public uint GetTypeValue()
	{
		return typeId;
	}

	public uint TypeId
	{
		get
		{
			return typeId;
		}
		set
		{
			typeId = value;
		}
	}

	[SpecialName]
	protected void SetDisplayCount(int value)
	{
		count = value;
	}

	[SpecialName]
	public void SetTypeNumber(uint value)
	{
		typeId = value;
	}

	public string Title
	{
		get
		{
			return title;
		}
		set
		{
			title = value;
		}
	}

	public string LinkUrl
	{
		get
		{
			return linkUrl;
		}
		set
		{
			linkUrl = value;
		}
	}

	[SpecialName]
	protected void SetCountProtected(int value)
	{
		count = value;
	}

	[SpecialName]
	public void SetBannerNumber(uint value)
	{
		bannerId = value;
	}

	[SpecialName]
	public string GetImagePathValue()
	{
		return imagePath;
	}

	[SpecialName]
	public byte GetNewFlagValue()
	{
		return newFlag;
	}

	[SpecialName]
	public void SetTitle(string value)
	{
		title = value;
	}

	[SpecialName]
	public void SetStartTime(DateTime value)
	{
		startTime = value;
	}

	[SpecialName]
	public string GetLinkValue()
	{
		return linkUrl;
	}

	[SpecialName]
	public void SetLinkText(string value)
	{
		linkUrl = value;
	}

	[SpecialName]
	public void SetStartValue(DateTime value)
	{
		startTime = value;
	}

	[SpecialName]
	public string GetLinkText()
	{
		return linkUrl;
	}

	/// <summary>
	/// Hands rawData to the base constructor; this body reads no fields.
	/// </summary>
	public InfoEntry(object rawData)
		: base(rawData)
	{
	}

	[SpecialName]
	public void SetTypeOrdinal(uint value)
	{
		typeId = value;
	}

	[SpecialName]
	protected void SetCountField(int value)
	{
		count = value;
	}

	[SpecialName]
	public string GetTitle()
	{
		return title;
	}

	[SpecialName]
	public void SetTypeIndex(uint value)
	{
		typeId = value;
	}

	[SpecialName]
	public uint GetTypeIndex()
	{
		return typeId;
	}

	[SpecialName]
	public void SetStartStamp(DateTime value)
	{
		startTime = value;
	}

	[SpecialName]
	public void SetTypeRank(uint value)
	{
		typeId = value;
	}

	[SpecialName]
	public void SetNewFlagCode(byte value)
	{
		newFlag = value;
	}

	[SpecialName]
	public string GetLinkAddress()
	{
		return linkUrl;
	}

	[SpecialName]
	public void SetTypeSlot(uint value)
	{
		typeId = value;
	}

	[SpecialName]
	public int GetCount()
	{
		return count;
	}

	public uint IconId
	{
		get
		{
			return iconId;
		}
		set
		{
			iconId = value;
		}
	}

	public byte NewFlag
	{
		get
		{
			return newFlag;
		}
		set
		{
			newFlag = value;
		}
	}

	[SpecialName]
	public DateTime GetStartTime()
	{
		return startTime;
	}

	[SpecialName]
	public string GetTitleText()
	{
		return title;
	}

	[SpecialName]
	public uint GetBannerCode()
	{
		return bannerId;
	}

	[SpecialName]
	public DateTime GetStartDate()
	{
		return startTime;
	}

	[SpecialName]
	public void SetImagePath(string value)
	{
		imagePath = value;
	}

	[SpecialName]
	public uint GetIconCode()
	{
		return iconId;
	}

	[SpecialName]
	public byte GetNewFlgCode()
	{
		return newFlag;
	}

	/// <summary>
	/// Runs the base version first, then reads each field under the keys used here and stores it
	/// through its property. Count is not read, so it keeps whatever value it held.
	/// </summary>
	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		BannerId = GetValue<uint>("mst_info_id");
		TypeId = GetValue<uint>("info_type");
		IconId = GetValue<uint>("info_icon");
		ImagePath = GetValue<string>("info_image_path");
		Title = GetValue<string>("info_title");
		LinkUrl = GetValue<string>("link_url");
		StartTime = GetValue<DateTime>("start_time");
		NewFlag = GetValue<byte>("new_flg");
	}

	[SpecialName]
	public string GetLinkLabel()
	{
		return linkUrl;
	}

	[SpecialName]
	public string GetTitleLabel()
	{
		return title;
	}

	[SpecialName]
	public byte GetNewFlagLabel()
	{
		return newFlag;
	}

	public DateTime StartTime
	{
		get
		{
			return startTime;
		}
		set
		{
			startTime = value;
		}
	}

	/// <summary>
	/// Leaves every field at its default: ids, flag and count 0, strings null.
	/// </summary>
	public InfoEntry()
	{
	}

	[SpecialName]
	public void SetNewFlagMark(byte value)
	{
		newFlag = value;
	}

	[SpecialName]
	public int GetCountMark()
	{
		return count;
	}

	[SpecialName]
	public void SetTypeMark(uint value)
	{
		typeId = value;
	}

	[SpecialName]
	public void SetLinkMark(string value)
	{
		linkUrl = value;
	}

	[SpecialName]
	public void SetIconMark(uint value)
	{
		iconId = value;
	}

	[SpecialName]
	public string GetTitleMark()
	{
		return title;
	}

	[SpecialName]
	public string GetLinkMark()
	{
		return linkUrl;
	}

	[SpecialName]
	public void SetImagePathMark(string value)
	{
		imagePath = value;
	}

	[SpecialName]
	public void SetImagePathAlt(string value)
	{
		imagePath = value;
	}

	public uint BannerId
	{
		get
		{
			return bannerId;
		}
		set
		{
			bannerId = value;
		}
	}

	[SpecialName]
	public void SetNewFlagAlt(byte value)
	{
		newFlag = value;
	}

	[SpecialName]
	public int GetCountAlt()
	{
		return count;
	}

	/// <summary>
	/// SetImagePath, SetImagePathMark and SetImagePathAlt write this same field; GetImagePath and
	/// GetImagePathValue read it.
	/// </summary>
	public string ImagePath
	{
		get
		{
			return imagePath;
		}
		set
		{
			imagePath = value;
		}
	}
}
