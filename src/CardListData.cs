/*
 * Turns raw data into a list of UnitCard objects from "userCardList", an optional list of uint IDs
 * from "breakawayCardIDs", and a count of the cards. All parsing happens in SetRawDataCopy, after
 * the base class receives the raw data.
 */
using System.Collections.Generic;

public class CardListData : ObjectReader
{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private List<UnitCard> entries;
	public List<UnitCard> Entries
	{
		get
		{
			return entries;
		}
		private set
		{
			entries = value;
		}
	}
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private List<uint> ids;
	public List<uint> Ids
	{
		get
		{
			return ids;
		}
		private set
		{
			ids = value;
		}
	}
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private int entryCount;
	public int EntryCount
	{
		get
		{
			return entryCount;
		}
		private set
		{
			entryCount = value;
		}
	}
	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		Entries = GetObjectList<UnitCard>("userCardList", null);
		// Ids is replaced only when the key exists; otherwise it keeps its earlier value, which is
		// null on a new instance.
		if (HasKey("breakawayCardIDs"))
		{
			Ids = new List<uint>();
			List<object> list = GetValue<List<object>>("breakawayCardIDs");
			if (list != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i] != null)
					{
						// Null elements are skipped. Each other element goes through its string
						// form, so a boxed 42 becomes "42" and then 42u. Non-numeric or negative
						// text makes uint.Parse throw.
						Ids.Add(uint.Parse(list[i].ToString()));
					}
				}
			}
		}
		// If no card list was read, EntryCount keeps its earlier value.
		if (Entries != null)
		{
			EntryCount = Entries.Count;
		}
	}
	public CardListData(object rawData)
		: base(rawData)
	{
	}
	public CardListData()
	{
	}
}
