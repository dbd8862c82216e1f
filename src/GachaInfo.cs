/*
 * Holds one gacha entry read from a keyed payload. SetRawDataCopy hands the payload to the
 * ObjectReader base and then copies values by key into private-set properties. Along the way it
 * wraps the "single" and "multi" sub-objects in GachaInfoScreen and the "unionGachaList" entries
 * in UiSettingsLoader. Callers read the results through the properties or the Get methods, which
 * return the same backing fields. Keys guarded by HasKey are optional, and the remaining keys are
 * read unconditionally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

/// <summary>
/// Every setter is private, so outside code cannot change these values; only this class's own
/// members assign them.
/// </summary>
public class GachaInfo : ObjectReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int gachaType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string title;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint displayId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string displayName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string displaySubName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string description;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string mainImageList;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string detailUrl;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int newFlag;

	/// <summary>
	/// Holds DateTime.MinValue, the default, when the payload has no "end_time" key.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private DateTime endTime;

	/// <summary>
	/// Null on a fresh instance until a payload with a "single" key is read; the same holds for
	/// multiDraw with "multi".
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private GachaInfoScreen singleDraw;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private GachaInfoScreen multiDraw;

	/// <summary>
	/// Stays null until a payload containing "unionGachaList" is read.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<UiSettingsLoader> unionGachas;

	public int GachaType
	{
		get
		{
			return gachaType;
		}
		private set
		{
			gachaType = value;
		}
	}

	public string Title
	{
		get
		{
			return title;
		}
		private set
		{
			title = value;
		}
	}

	public uint DisplayId
	{
		get
		{
			return displayId;
		}
		private set
		{
			displayId = value;
		}
	}

	public string DisplayName
	{
		get
		{
			return displayName;
		}
		private set
		{
			displayName = value;
		}
	}

	public string DisplaySubName
	{
		get
		{
			return displaySubName;
		}
		private set
		{
			displaySubName = value;
		}
	}

	public string Description
	{
		get
		{
			return description;
		}
		private set
		{
			description = value;
		}
	}

	public string MainImageList
	{
		get
		{
			return mainImageList;
		}
		private set
		{
			mainImageList = value;
		}
	}

	public string DetailUrl
	{
		get
		{
			return detailUrl;
		}
		private set
		{
			detailUrl = value;
		}
	}

	public int NewFlag
	{
		get
		{
			return newFlag;
		}
		private set
		{
			newFlag = value;
		}
	}

	public DateTime EndTime
	{
		get
		{
			return endTime;
		}
		private set
		{
			endTime = value;
		}
	}

	public GachaInfoScreen SingleDraw
	{
		get
		{
			return singleDraw;
		}
		private set
		{
			singleDraw = value;
		}
	}

	public GachaInfoScreen MultiDraw
	{
		get
		{
			return multiDraw;
		}
		private set
		{
			multiDraw = value;
		}
	}

	public List<UiSettingsLoader> UnionGachas
	{
		get
		{
			return unionGachas;
		}
		private set
		{
			unionGachas = value;
		}
	}

	public GachaInfo(object data)
		: base(data)
	{
	}

	/// <summary>
	/// This constructor assigns nothing itself, so every field keeps its type default until
	/// SetRawDataCopy runs.
	/// </summary>
	public GachaInfo()
	{
	}

	/// <summary>
	/// Each Get method returns its property unchanged. Some methods return the same value under
	/// different names, such as GetDisplayName and GetDisplayNameAlt, the three MainImageList
	/// getters, and the two SingleDraw getters.
	/// </summary>
	[SpecialName]
	public string GetTitle()
	{
		string result = Title;
		return result;
	}

	[SpecialName]
	public uint GetDisplayId()
	{
		uint result = DisplayId;
		return result;
	}

	[SpecialName]
	public string GetDisplayName()
	{
		return DisplayName;
	}

	[SpecialName]
	public string GetDisplayNameAlt()
	{
		return DisplayName;
	}

	[SpecialName]
	public string GetDisplaySubName()
	{
		string result = DisplaySubName;
		return result;
	}

	[SpecialName]
	public string GetMainImageList()
	{
		string result = MainImageList;
		return result;
	}

	[SpecialName]
	public string GetMainImageListAlt()
	{
		string result = MainImageList;
		return result;
	}

	[SpecialName]
	public string GetMainImageListSecond()
	{
		string result = MainImageList;
		return result;
	}

	[SpecialName]
	public string GetDetailUrl()
	{
		string result = DetailUrl;
		return result;
	}

	[SpecialName]
	public int GetNewFlag()
	{
		int result = NewFlag;
		return result;
	}

	[SpecialName]
	public DateTime GetEndTime()
	{
		DateTime result = EndTime;
		return result;
	}

	[SpecialName]
	public GachaInfoScreen GetSingleDrawAlt()
	{
		GachaInfoScreen result = SingleDraw;
		return result;
	}

	[SpecialName]
	public GachaInfoScreen GetSingleDrawInfo()
	{
		GachaInfoScreen result = SingleDraw;
		return result;
	}

	[SpecialName]
	public GachaInfoScreen GetMultiDrawInfo()
	{
		GachaInfoScreen result = MultiDraw;
		return result;
	}

	[SpecialName]
	public List<UiSettingsLoader> GetUnionGachas()
	{
		List<UiSettingsLoader> result = UnionGachas;
		return result;
	}

	/// <summary>
	/// Every GetValue and HasKey call comes after the base call, so the reads run against what the
	/// base stored from this data.
	/// </summary>
	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		GachaType = GetValue<int>("gachaType");
		// The display id is read as uint, unlike gachaType, which is read as int.
		DisplayId = GetValue<uint>("mstGachaDisplayID");
		DisplayName = GetValue<string>("gachaDisplayName");
		DisplaySubName = GetValue<string>("gachaDisplaySubName");
		Description = GetValue<string>("description");
		MainImageList = GetValue<string>("mainImageList");
		DetailUrl = GetValue<string>("detailUrl");
		// EndTime is reset on every call: it takes the key's value when present and the default
		// otherwise.
		if (HasKey("end_time"))
		{
			EndTime = GetValue<DateTime>("end_time");
		}
		else
		{
			EndTime = default(DateTime);
		}
		// Unlike EndTime, SingleDraw and MultiDraw are replaced only when their key is present. If
		// the key is absent, a reused instance keeps the screen object from an earlier payload.
		if (HasKey("single"))
		{
			SingleDraw = new GachaInfoScreen(GetValue<object>("single"));
		}
		if (HasKey("multi"))
		{
			MultiDraw = new GachaInfoScreen(GetValue<object>("multi"));
		}
		// When "new_flg" is absent, NewFlag keeps its previous value, which is 0 on a fresh
		// instance.
		if (HasKey("new_flg"))
		{
			NewFlag = GetValue<int>("new_flg");
		}
		// Also replaced only when the key is present, so an earlier list survives a payload that
		// lacks it.
		if (HasKey("unionGachaList"))
		{
			UnionGachas = GetObjectList<UiSettingsLoader>("unionGachaList", null);
		}
	}
}
