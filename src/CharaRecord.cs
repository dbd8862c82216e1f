/*
 * Holds one character row from master data and, acting as the table, loads a JSON array of such
 * rows keyed by character id. The raw-data constructor calls SetRawData and then reads each column
 * by name through the base class's GetRawValue. The static queries copy the values of the shared
 * Instance's Records into a new list. The union query also filters those values and orders them by
 * UnionSort.
 */
using System;
using System.Collections.Generic;
public class CharaRecord : MasterDataTable<CharaRecord>
{
	public uint CharaId
	{
		get;
		private set;
	}

	public string CharaName
	{
		get;
		private set;
	}

	public int CharaType
	{
		get;
		private set;
	}

	public uint UnionId
	{
		get;
		private set;
	}

	public string CharaDescription
	{
		get;
		private set;
	}

	public string CharaBirthday
	{
		get;
		private set;
	}

	public int CharaEyePosX
	{
		get;
		private set;
	}

	public int CharaEyePosY
	{
		get;
		private set;
	}

	public int UnionSort
	{
		get;
		private set;
	}

	protected override string BuildFileKey(string fileName)
	{
		// For example, "chara" becomes "card/chara".
		return "card/" + fileName;
	}

	protected virtual string BuildCacheKey(string fileName)
	{
		// This is declared virtual here, not as an override, and prepends "01", so "chara" becomes
		// "01chara".
		return "01" + fileName;
	}

	/// <summary>
	/// UnionSort and both eye positions stay at their default of 0, and the text fields start empty
	/// rather than null.
	/// </summary>
	public CharaRecord()
	{
		this.CharaId = 0u;
		this.CharaName = string.Empty;
		this.CharaType = 0;
		this.UnionId = 0u;
		this.CharaDescription = string.Empty;
		this.CharaBirthday = string.Empty;
	}

	public CharaRecord(object rawData)
	{
		// SetRawData is called before any of the column reads below.
		this.SetRawData(rawData);
		this.CharaId = MasterDataTable<CharaRecord>.GetRawValue<uint>("mst_chara_id");
		this.UnionSort = MasterDataTable<CharaRecord>.GetRawValue<int>("union_sort");
		this.CharaName = MasterDataTable<CharaRecord>.GetRawValue<string>("chara_name");
		this.CharaType = MasterDataTable<CharaRecord>.GetRawValue<int>("chara_type");
		this.UnionId = MasterDataTable<CharaRecord>.GetRawValue<uint>("mst_union_id");
		this.CharaDescription = MasterDataTable<CharaRecord>.GetRawValue<string>("chara_description");
		this.CharaBirthday = MasterDataTable<CharaRecord>.GetRawValue<string>("chara_birthday");
		this.CharaEyePosX = MasterDataTable<CharaRecord>.GetRawValue<int>("chara_eye_pos_x");
		this.CharaEyePosY = MasterDataTable<CharaRecord>.GetRawValue<int>("chara_eye_pos_y");
	}

	public uint GetCharaId()
	{
		return this.CharaId;
	}

	public uint GetCharaIdCopy()
	{
		return this.CharaId;
	}

	public int GetCharaType()
	{
		return this.CharaType;
	}

	public uint GetUnionId()
	{
		return this.UnionId;
	}

	public uint GetUnionIdCopy()
	{
		return this.UnionId;
	}

	public string GetCharaDescription()
	{
		return this.CharaDescription;
	}

	public string GetCharaBirthday()
	{
		return this.CharaBirthday;
	}

	public string GetCharaBirthdayCopy()
	{
		return this.CharaBirthday;
	}

	public int GetCharaEyePosX()
	{
		return this.CharaEyePosX;
	}

	public int GetCharaEyePosXCopy()
	{
		return this.CharaEyePosX;
	}

	public int GetCharaEyePosXAlt()
	{
		return this.CharaEyePosX;
	}

	public int GetEyePosXValue()
	{
		return this.CharaEyePosX;
	}

	public int GetUnionSort()
	{
		return this.UnionSort;
	}

	public int GetUnionSortCopy()
	{
		return this.UnionSort;
	}

	protected override bool LoadRecords(string json)
	{
		List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
		for (int i = 0; i < list.Count; i++)
		{
			object obj = list[i];
			CharaRecord current = new CharaRecord(obj);
			// Each record is keyed by its CharaId as a decimal string, so id 1001 is stored under
			// "1001".
			this.Records.Add(current.CharaId.ToString(), current);
		}
		return true;
	}

	public static List<CharaRecord> GetAllCharas()
	{
		// The values are copied into a new list, so callers can add to it or remove from it
		// without changing Records.
		List<CharaRecord> list = new List<CharaRecord>(MasterDataTable<CharaRecord>.Instance.Records.Values);
		return list;
	}

	public static List<CharaRecord> GetCharasByUnionId(uint unionId)
	{
		List<CharaRecord> list = new List<CharaRecord>();
		List<CharaRecord> list2 = new List<CharaRecord>(MasterDataTable<CharaRecord>.Instance.Records.Values);
		for (int i = 0; i < list2.Count; i++)
		{
			if (list2[i].UnionId == unionId)
			{
				list.Add(list2[i]);
			}
		}
		// Subtracting the keys sorts ascending: with UnionSort values 3 and 1 the result is 2, so
		// the record with 1 comes first. List.Sort is unstable, so records with equal UnionSort
		// may appear in any order.
		list.Sort((CharaRecord left, CharaRecord right) => left.UnionSort - right.UnionSort);
		return list;
	}

	public static List<CharaRecord> GetAllCharaList()
	{
		// Returns the same kind of copied list as GetAllCharas.
		List<CharaRecord> list = new List<CharaRecord>(MasterDataTable<CharaRecord>.Instance.Records.Values);
		return list;
	}

	public static List<CharaRecord> GetAllCharaValues()
	{
		// Returns the same kind of copied list as GetAllCharas.
		List<CharaRecord> list = new List<CharaRecord>(MasterDataTable<CharaRecord>.Instance.Records.Values);
		return list;
	}

	public static List<CharaRecord> GetAllCharaEntries()
	{
		// Returns the same kind of copied list as GetAllCharas.
		List<CharaRecord> list = new List<CharaRecord>(MasterDataTable<CharaRecord>.Instance.Records.Values);
		return list;
	}
}
