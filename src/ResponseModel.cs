using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class ResponseModel : ObjectReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string deckName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint totalPower;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<uint> cardIds;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<UnitCard> entries;

	public List<UnitCard> Entries
	{
		[CompilerGenerated]
		get
		{
			return entries;
		}
		[CompilerGenerated]
		private set
		{
			entries = value;
		}
	}

	public List<uint> CardIds
	{
		[CompilerGenerated]
		get
		{
			return cardIds;
		}
		[CompilerGenerated]
		private set
		{
			cardIds = value;
		}
	}

	/// <summary>
	/// Calls the base first, then reads the typed values through GetValue and GetObjectList, so the
	/// properties below reflect whatever raw data was just set.
	/// </summary>
	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		DeckName = GetValue<string>("deckName");
		TotalPower = GetValue<uint>("totalPower");
		// Card IDs arrive as untyped objects, so each one is converted through its string form; a
		// boxed 42 and the text "42" both yield 42u.
		List<object> list = GetValue<List<object>>("mstCardIDs");
		// A fresh list is assigned on every call, so repeated calls never pile up IDs.
		CardIds = new List<uint>();
		if (list != null)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != null)
				{
					// Each non-null element must print as an unsigned decimal number, or
					// uint.Parse throws.
					CardIds.Add(uint.Parse(list[i].ToString()));
				}
				else
				{
					// A null slot becomes 0, so positions still line up with the source list.
					CardIds.Add(0u);
				}
			}
		}
		Entries = GetObjectList<UnitCard>("userCardList", null);
	}

	public ResponseModel()
	{
	}

	public ResponseModel(object rawData)
		: base(rawData)
	{
		// Fills the typed properties from the same data the base constructor received.
		SetRawDataCopy(rawData);
	}

	public string DeckName
	{
		[CompilerGenerated]
		get
		{
			return deckName;
		}
		[CompilerGenerated]
		private set
		{
			deckName = value;
		}
	}

	public uint TotalPower
	{
		[CompilerGenerated]
		get
		{
			return totalPower;
		}
		[CompilerGenerated]
		private set
		{
			totalPower = value;
		}
	}
}
