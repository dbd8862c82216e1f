/*
 * Holds one gacha's settings, read from raw data through the ObjectReader base class into ten
 * private fields. SetRawDataCopy hands the raw data to the base, then fetches each value by a
 * string key with GetValue and stores it through a private property setter. After that, callers
 * read the values through the public properties or any of the many Get methods, several of which
 * return the same field. Until SetRawDataCopy has run, the fields keep their defaults: zero, null
 * or false.
 */
using System.Diagnostics;

public class GachaInfoScreen : ObjectReader
{
	/// <summary>
	/// DebuggerBrowsable Never hides these fields from debugger variable windows, so their values
	/// appear there only through the matching public properties.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint gachaId;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint gachaSetId;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string gachaName;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string description;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int prizeCount;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int priceType;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint priceValue;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int priceCount;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string presentText;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isLimited;

	/// <summary>
	/// Each setter is private, so within this class only SetRawDataCopy assigns the values and
	/// outside code can only read them.
	/// </summary>
	public uint GachaId
	{
		get
		{
			return gachaId;
		}
		private set
		{
			gachaId = value;
		}
	}

	/// <summary>
	/// Many of the Get methods below return the same few fields, so changing a field's type or
	/// meaning means updating every accessor that returns it, not just the property.
	/// </summary>
	public int GetPriceType()
	{
		return priceType;
	}

	public int PriceCount
	{
		get
		{
			return priceCount;
		}
		private set
		{
			priceCount = value;
		}
	}

	public string GachaName
	{
		get
		{
			return gachaName;
		}
		private set
		{
			gachaName = value;
		}
	}

	public string GetDescription()
	{
		return description;
	}

	public uint GetGachaId()
	{
		return gachaId;
	}

	public uint GetGachaSetId()
	{
		return gachaSetId;
	}

	public bool GetIsLimited()
	{
		return isLimited;
	}

	public uint GetGachaSetIdAlt()
	{
		return gachaSetId;
	}

	public int GetPriceCountValue()
	{
		return priceCount;
	}

	public string GetGachaNameValue()
	{
		return gachaName;
	}

	public string GetDescriptionAlt()
	{
		return description;
	}

	public int GetPriceCountAlt()
	{
		return priceCount;
	}

	public uint GetPriceValue()
	{
		return priceValue;
	}

	public int GetPriceTypeAlt()
	{
		return priceType;
	}

	public string GetGachaNameAlt()
	{
		return gachaName;
	}

	public int GetPriceCountCopy()
	{
		return priceCount;
	}

	public int GetPriceTypeCopy()
	{
		return priceType;
	}

	public int PrizeCount
	{
		get
		{
			return prizeCount;
		}
		private set
		{
			prizeCount = value;
		}
	}

	public int GetPrizeCount()
	{
		return prizeCount;
	}

	public int GetPriceCountExtra()
	{
		return priceCount;
	}

	public string GetGachaNameExtra()
	{
		return gachaName;
	}

	public int GetPrizeCountAlt()
	{
		return prizeCount;
	}

	public int GetPrizeCountCopy()
	{
		return prizeCount;
	}

	public int GetPriceCountThird()
	{
		return priceCount;
	}

	public int GetPriceCountFourth()
	{
		return priceCount;
	}

	public int GetPriceTypeThird()
	{
		return priceType;
	}

	public string PresentText
	{
		get
		{
			return presentText;
		}
		private set
		{
			presentText = value;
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

	public string GetGachaNameCopy()
	{
		return gachaName;
	}

	public uint PriceValue
	{
		get
		{
			return priceValue;
		}
		private set
		{
			priceValue = value;
		}
	}

	public int GetPriceCountFifth()
	{
		return priceCount;
	}

	public string GetGachaNameThird()
	{
		return gachaName;
	}

	public string GetDescriptionCopy()
	{
		return description;
	}

	public string GetGachaNameFourth()
	{
		return gachaName;
	}

	public uint GetGachaSetIdThird()
	{
		return gachaSetId;
	}

	public uint GetGachaSetIdFourth()
	{
		return gachaSetId;
	}

	public int GetPriceTypeFourth()
	{
		return priceType;
	}

	public uint GetGachaIdThird()
	{
		return gachaId;
	}

	public uint GachaSetId
	{
		get
		{
			return gachaSetId;
		}
		private set
		{
			gachaSetId = value;
		}
	}

	public uint GetPriceValueAlt()
	{
		return priceValue;
	}

	public bool IsLimited
	{
		get
		{
			return isLimited;
		}
		private set
		{
			isLimited = value;
		}
	}

	public string GetPresentText()
	{
		return presentText;
	}

	public int PriceType
	{
		get
		{
			return priceType;
		}
		private set
		{
			priceType = value;
		}
	}

	public string GetDescriptionThird()
	{
		return description;
	}

	public uint GetGachaSetIdFifth()
	{
		return gachaSetId;
	}

	public uint GetPriceValueThird()
	{
		return priceValue;
	}

	/// <summary>
	/// Passes the raw data on to the ObjectReader constructor; this constructor does no reading of
	/// its own.
	/// </summary>
	public GachaInfoScreen(object rawData) : base(rawData)
	{
	}

	/// <summary>
	/// Leaves every field at its default until SetRawDataCopy is called with data.
	/// </summary>
	public GachaInfoScreen()
	{
	}

	/// <summary>
	/// Overrides the base version so that each store of new raw data also refreshes the fields from
	/// it.
	/// </summary>
	public override void SetRawDataCopy(object rawData)
	{
		// The base call comes before the reads, so each GetValue lookup below runs after the base
		// class has been handed the new raw data.
		base.SetRawDataCopy(rawData);
		// The key strings must match the field names in the source data exactly; for example, the
		// id is read under "mst_gacha_id" although the property is GachaId.
		GachaId = GetValue<uint>("mst_gacha_id");
		GachaSetId = GetValue<uint>("gacha_set_id");
		GachaName = GetValue<string>("gacha_name");
		Description = GetValue<string>("description");
		PrizeCount = GetValue<int>("prize_count");
		PriceType = GetValue<int>("price_type");
		PriceValue = GetValue<uint>("price_value");
		PriceCount = GetValue<int>("price_count");
		PresentText = GetValue<string>("present_text");
		// The flag is read as an int and only zero counts as false, so values such as 1 or 2 both
		// give true.
		IsLimited = GetValue<int>("limit_flg") != 0;
	}

	public uint GetGachaIdFourth()
	{
		return gachaId;
	}

	public string GetPresentTextAlt()
	{
		return presentText;
	}

	public int GetPriceCountSixth()
	{
		return priceCount;
	}

	public uint GetPriceValueFourth()
	{
		return priceValue;
	}

	public int GetPrizeCountFifth()
	{
		return prizeCount;
	}

	/// <summary>
	/// The members get the implicit values 0 for PAY and 1 for NOTPAY, so reordering them changes
	/// the numbers they stand for.
	/// </summary>
	public enum PayType
	{
		PAY,
		NOTPAY
	}
}
