/*
 * Wraps a loosely typed value: it keeps the raw object and, when that object is a
 * Dictionary<string, object>, a keyed view that every lookup reads. One of the SetRawData methods
 * must run before lookups return anything but defaults; the data constructor calls SetRawDataCopy.
 * GetValue is the single path to stored values, and the flag, list and number helpers all build on
 * it. The string-list helpers split a stored string on a separator and parse the pieces. Nested
 * lists become lists of readers, each filled through SetRawDataCopy or through a supplied factory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjectReader
{
	/// <summary>
	/// Holds whatever was last passed to a SetRawData method, even when it is not a dictionary.
	/// </summary>
	private object rawData;

	/// <summary>
	/// Null when the raw value is null or is not a Dictionary&lt;string, object&gt;, because the as
	/// cast yields null instead of throwing for other types.
	/// </summary>
	private Dictionary<string, object> dataDictionary;

	/// <summary>
	/// Subclasses can override this to read extra state. GetObjectList and the data constructor
	/// call this method, so an override changes how nested items are filled.
	/// </summary>
	public virtual void SetRawDataCopy(object data)
	{
		rawData = data;
		if (rawData == null)
		{
			dataDictionary = null;
		}
		else
		{
			dataDictionary = (rawData as Dictionary<string, object>);
		}
	}

	/// <summary>
	/// Does the same steps as SetRawDataCopy and stores the reference it is given.
	/// </summary>
	public virtual void SetRawData(object data)
	{
		rawData = data;
		if (rawData == null)
		{
			dataDictionary = null;
		}
		else
		{
			dataDictionary = (rawData as Dictionary<string, object>);
		}
	}

	public virtual void SetRawDataAlt(object data)
	{
		rawData = data;
		if (rawData == null)
		{
			dataDictionary = null;
		}
		else
		{
			dataDictionary = (rawData as Dictionary<string, object>);
		}
	}

	public ObjectReader(object data)
	{
		SetRawDataCopy(data);
	}

	public ObjectReader()
	{
	}

	/// <summary>
	/// Returns true when there is no dictionary, so an empty or non-dictionary reader counts as
	/// having every key. HasKey returns false in that same case.
	/// </summary>
	public bool HasKeyOrEmpty(string key)
	{
		object obj = dataDictionary;
		if (obj == null)
		{
			return true;
		}
		return ((Dictionary<string, object>)obj).ContainsKey(key);
	}

	public bool HasKey(string key)
	{
		object obj = dataDictionary;
		if (obj == null)
		{
			return false;
		}
		return ((Dictionary<string, object>)obj).ContainsKey(key);
	}

	/// <summary>
	/// Unlike HasKey, this reads dataDictionary with no null check, so it throws
	/// NullReferenceException when no dictionary is set.
	/// </summary>
	protected bool IsKeyPresent(string key)
	{
		bool result;
		if (dataDictionary.ContainsKey(key))
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	protected bool IsKeyMissing(string key)
	{
		bool result;
		if (dataDictionary.ContainsKey(key))
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	public virtual string GetLabel()
	{
		return string.Empty;
	}

	public virtual string GetSummary()
	{
		return string.Empty;
	}

	/// <summary>
	/// A missing key and a reader without a dictionary both give default(T), such as 0 for byte or
	/// null for string. Callers therefore can't tell an absent key from a stored default.
	/// </summary>
	public T GetValue<T>(string key)
	{
		if (HasKey(key))
		{
			return ParamReader.IOOLOPOFLPG<T>(dataDictionary, key, default(T));
		}
		return default(T);
	}

	/// <summary>
	/// A byte of 0 reads as false and any nonzero byte as true. A missing key yields 0 and so gives
	/// false.
	/// </summary>
	public bool GetBool(string key)
	{
		byte value = GetValue<byte>(key);
		return Convert.ToBoolean(value);
	}

	public bool ReadFlag(string key)
	{
		byte value = GetValue<byte>(key);
		return Convert.ToBoolean(value);
	}

	public bool ReadFlagSecond(string key)
	{
		byte value = GetValue<byte>(key);
		return Convert.ToBoolean(value);
	}

	public bool ReadFlagThird(string key)
	{
		byte value = GetValue<byte>(key);
		return Convert.ToBoolean(value);
	}

	/// <summary>
	/// Returns an empty list when the key is missing, but null when the key exists and
	/// GetValue&lt;List&lt;object&gt;&gt; returns null. Null items are kept as null entries, so
	/// indexes line up with the source list.
	/// </summary>
	public List<T> GetObjectList<T>(string key, Func<object, T> factory = null) where T : ObjectReader, new()
	{
		List<T> list = new List<T>();
		if (HasKey(key))
		{
			List<object> list2 = GetValue<List<object>>(key);
			if (list2 == null)
			{
				return null;
			}
			foreach (object current in list2)
			{
				T t = (T)((object)null);
				if (current != null)
				{
					if (factory != null)
					{
						t = factory(current);
					}
					else
					{
						// Without a factory, each item gets a new T from the parameterless
						// constructor and is filled through SetRawDataCopy, which a subclass may
						// override.
						t = Activator.CreateInstance<T>();
						t.SetRawDataCopy(current);
					}
				}
				list.Add(t);
			}
		}
		return list;
	}

	/// <summary>
	/// Splits the stored string on commas and maps each piece to true only when it is exactly "1".
	/// For "1,0,1" the result is [true, false, true].
	/// </summary>
	public List<bool> GetBoolFlags(string key)
	{
		BoolAccumulator accumulator = new BoolAccumulator();
		accumulator.Flags = new List<bool>();
		ForEachCsvValue(key, accumulator.AddOneFlag);
		return accumulator.Flags;
	}

	/// <summary>
	/// ForEachValue skips the first piece. For pieces A, Success, x the result is [true, false].
	/// </summary>
	public List<bool> GetSuccessFlags(string key)
	{
		BoolAccumulator accumulator = new BoolAccumulator();
		accumulator.Flags = new List<bool>();
		ForEachValue(key, accumulator.AddSuccessFlag);
		return accumulator.Flags;
	}

	/// <summary>
	/// The loop starts at 1, so text before the first '[' is dropped, and pieces that fail to
	/// parse, such as "5]", are skipped. For "[3[7" the pieces are "", "3", "7" and the result is
	/// [3, 7].
	/// </summary>
	public List<uint> GetUIntsBracketSplit(string key)
	{
		List<uint> list = new List<uint>();
		string text = GetValue<string>(key);
		if (!string.IsNullOrEmpty(text))
		{
			string[] array = text.Split(new char[1] { '[' });
			string[] array2 = array;
			checked
			{
				for (int i = 1; i < array2.Length; i++)
				{
					string text2 = array2[i];
					uint result = 0u;
					if (uint.TryParse(text2, out result))
					{
						list.Add(result);
					}
				}
				return list;
			}
		}
		return list;
	}

	public List<uint> GetUIntsCustomSplit(string key)
	{
		List<uint> list = new List<uint>();
		string text = GetValue<string>(key);
		if (!string.IsNullOrEmpty(text))
		{
			// Has the same shape as GetUIntsBracketSplit with a different single separator
			// character: the first piece is discarded and unparsable pieces are skipped.
			string[] array = text.Split(new char[1] { '\uFF8A' });
			string[] array2 = array;
			checked
			{
				for (int i = 1; i < array2.Length; i++)
				{
					string text2 = array2[i];
					uint result = 0u;
					if (uint.TryParse(text2, out result))
					{
						list.Add(result);
					}
				}
				return list;
			}
		}
		return list;
	}

	public List<uint> GetUIntsStarSeparated(string key)
	{
		List<uint> list = new List<uint>();
		string text = GetValue<string>(key);
		if (!string.IsNullOrEmpty(text))
		{
			// Empty entries are removed before the loop starts at 1. For "*4*9" the pieces are "4"
			// and "9", and only 9 is kept. TryParse overwrites the starting value of 1, and pieces
			// that fail to parse are not added.
			string[] array = text.Split(new char[1] { '*' }, StringSplitOptions.RemoveEmptyEntries);
			string[] array2 = array;
			checked
			{
				for (int i = 1; i < array2.Length; i++)
				{
					string text2 = array2[i];
					uint result = 1u;
					if (uint.TryParse(text2, out result))
					{
						list.Add(result);
					}
				}
				return list;
			}
		}
		return list;
	}

	public List<uint> GetUIntsCommaSeparated(string key)
	{
		List<uint> list = new List<uint>();
		string text = GetValue<string>(key);
		if (!string.IsNullOrEmpty(text))
		{
			// Every piece is parsed here, including the first, so "1,,2" gives [1, 2].
			string[] array = text.Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string text2 in array)
			{
				uint result = 0u;
				if (uint.TryParse(text2, out result))
				{
					list.Add(result);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Each comma-separated piece that parses as an int is added with the offset. For "1,2" with
	/// offset 10 the result is [11, 12].
	/// </summary>
	public List<int> GetIntsWithOffset(string key, int offset = 0)
	{
		IntAccumulator accumulator = new IntAccumulator();
		accumulator.Offset = offset;
		accumulator.Values = new List<int>();
		ForEachCsvValue(key, accumulator.AddOffsetIntE);
		return accumulator.Values;
	}

	/// <summary>
	/// The FromOne accumulator's starting value of 1 is replaced by TryParse, so for the same input
	/// this returns the same list as GetIntsWithOffset.
	/// </summary>
	public List<int> GetIntsFromCsv(string key, int offset = 0)
	{
		IntAccumulator accumulator = new IntAccumulator();
		accumulator.Offset = offset;
		accumulator.Values = new List<int>();
		ForEachCsvValue(key, accumulator.AddOffsetIntFromOne);
		return accumulator.Values;
	}

	public List<int> GetIntsFromCsvAlt(string key, int offset = 0)
	{
		IntAccumulator accumulator = new IntAccumulator();
		accumulator.Offset = offset;
		accumulator.Values = new List<int>();
		ForEachCsvValue(key, accumulator.AddOffsetIntFromOneE);
		return accumulator.Values;
	}

	public List<uint> GetUIntsCaretSeparated(string key)
	{
		List<uint> list = new List<uint>();
		string text = GetValue<string>(key);
		if (!string.IsNullOrEmpty(text))
		{
			// Empty entries are kept by this split, but they fail TryParse and are dropped, so
			// "^5^^6" gives [5, 6].
			string[] array = text.Split(new char[1] { '^' });
			foreach (string text2 in array)
			{
				uint result = 0u;
				if (uint.TryParse(text2, out result))
				{
					list.Add(result);
				}
			}
		}
		return list;
	}

	public List<uint> GetUIntsFromZero(string key)
	{
		List<uint> list = new List<uint>();
		string text = GetValue<string>(key);
		if (!string.IsNullOrEmpty(text))
		{
			// The loop starts at 0, so the first piece is parsed as well, unlike
			// GetUIntsBracketSplit and GetUIntsCustomSplit.
			string[] array = text.Split(new char[1] { '\uFFDE' });
			string[] array2 = array;
			checked
			{
				for (int i = 0; i < array2.Length; i++)
				{
					string text2 = array2[i];
					uint result = 1u;
					if (uint.TryParse(text2, out result))
					{
						list.Add(result);
					}
				}
				return list;
			}
		}
		return list;
	}

	/// <summary>
	/// Empty entries are removed, and each remaining piece is passed to action in order. Nothing
	/// runs when the key is missing or its string is null or empty.
	/// </summary>
	public void ForEachCsvValue(string key, Action<string> action)
	{
		string[] array = null;
		string text = GetValue<string>(key);
		if (!string.IsNullOrEmpty(text))
		{
			array = text.Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		}
		if (array != null && array.Length >= 1)
		{
			string[] array2 = array;
			string[] array3 = array2;
			checked
			{
				for (int i = 0; i < array3.Length; i++)
				{
					string text2 = array3[i];
					action(text2);
				}
			}
		}
	}

	/// <summary>
	/// Splits on a single separator character and starts at index 1, so the first non-empty piece
	/// never reaches action.
	/// </summary>
	public void ForEachValue(string key, Action<string> action)
	{
		string[] array = null;
		string text = GetValue<string>(key);
		if (!string.IsNullOrEmpty(text))
		{
			array = text.Split(new char[1] { '\uFF98' }, StringSplitOptions.RemoveEmptyEntries);
		}
		if (array != null && array.Length >= 1)
		{
			string[] array2 = array;
			string[] array3 = array2;
			checked
			{
				for (int i = 1; i < array3.Length; i++)
				{
					string text2 = array3[i];
					action(text2);
				}
			}
		}
	}

	/// <summary>
	/// These getters and RawData all return the same stored reference.
	/// </summary>
	public object GetRawObject()
	{
		return rawData;
	}

	public object GetRawObjectAlt()
	{
		return rawData;
	}

	public object GetRawObjectCopy()
	{
		return rawData;
	}

	public object GetRawObjectThird()
	{
		return rawData;
	}

	public object RawData
	{
		get
		{
			return rawData;
		}
	}

	/// <summary>
	/// Returns an empty string instead of the default type name.
	/// </summary>
	public override string ToString()
	{
		return string.Empty;
	}

	/// <summary>
	/// Collects parsed ints with Offset added. Callers must set Values before passing a method as a
	/// callback, because a null list makes Add throw.
	/// </summary>
	private sealed class IntAccumulator
	{
		internal List<int> Values;

		internal int Offset;

		internal void AddOffsetInt(string value)
		{
			int result = 0;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntFromOne(string value)
		{
			int result = 1;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntB(string value)
		{
			int result = 0;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntC(string value)
		{
			int result = 0;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntFromOneB(string value)
		{
			int result = 1;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntD(string value)
		{
			int result = 0;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntFromOneC(string value)
		{
			int result = 1;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntE(string value)
		{
			int result = 0;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntF(string value)
		{
			int result = 0;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntG(string value)
		{
			int result = 0;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntFromOneD(string value)
		{
			int result = 1;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntH(string value)
		{
			int result = 0;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntFromOneE(string value)
		{
			int result = 1;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntI(string value)
		{
			int result = 0;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntJ(string value)
		{
			int result = 0;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}

		internal void AddOffsetIntFromOneF(string value)
		{
			int result = 1;
			if (int.TryParse(value, out result))
			{
				Values.Add(result + Offset);
			}
		}
	}

	/// <summary>
	/// Each method appends one bool per piece, chosen by an exact, case-sensitive comparison with a
	/// fixed string.
	/// </summary>
	private sealed class BoolAccumulator
	{
		internal List<bool> Flags;

		internal void AddIsNullFlag(string value)
		{
			bool flag = value == "null" ? true : false;
			Flags.Add(flag);
		}

		internal void AddFalseFlag(string value)
		{
			bool flag = value == "000" ? true : true;
			Flags.Add(flag);
		}

		internal void AddTabFlag(string value)
		{
			bool flag = value == "com_btn_tab_{0}" ? true : false;
			Flags.Add(flag);
		}

		internal void AddAutoEditFlag(string value)
		{
			bool flag = value == "OnAutoEdit" ? false : true;
			Flags.Add(flag);
		}

		internal void AddCheckInFlag(string value)
		{
			bool flag = value == "common/checkInReview" ? false : false;
			Flags.Add(flag);
		}

		internal void AddNewlineFlag(string value)
		{
			bool flag = value == "\n" ? false : false;
			Flags.Add(flag);
		}

		internal void AddSpaceFlag(string value)
		{
			bool flag = value == " " ? false : false;
			Flags.Add(flag);
		}

		internal void AddCardNoFlag(string value)
		{
			bool flag = value == "card_no" ? false : false;
			Flags.Add(flag);
		}

		internal void AddTargetsFlag(string value)
		{
			bool flag = value == "targetsData" ? false : false;
			Flags.Add(flag);
		}

		internal void AddSuccessFlag(string value)
		{
			bool flag = value == "Success" ? true : false;
			Flags.Add(flag);
		}

		internal void AddOneFlag(string value)
		{
			bool flag = value == "1" ? true : false;
			Flags.Add(flag);
		}
	}
}
