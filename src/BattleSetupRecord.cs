/*
 * Fills a battle setup entry from raw data by letting the base class store the data, then reading
 * a unit skill id and a list of integer positions through keyed lookups.
 */
using UnityEngine;

public class BattleSetupRecord : ObjectReader
{
	private uint unitSkillId;

	private System.Collections.Generic.List<int> positions;

	public uint UnitSkillId
	{
		get
		{
			return unitSkillId;
		}
		set
		{
			unitSkillId = value;
		}
	}

	public System.Collections.Generic.List<int> Positions
	{
		get
		{
			return positions;
		}
		set
		{
			positions = value;
		}
	}

	public override void SetRawDataCopy(object data)
	{
		base.SetRawDataCopy(data);
		UnitSkillId = this.GetValue<uint>("mst_unit_skill_id");
		// A fresh list is built on every call, so repeated calls replace earlier positions instead
		// of appending to them.
		Positions = new System.Collections.Generic.List<int>();
		System.Collections.Generic.List<object> obj = this.GetValue<System.Collections.Generic.List<object>>("position");
		foreach (object item in obj)
		{
			// Each entry is parsed from its string form, so an entry of 3 and one of "3" both give
			// 3, while a non-numeric entry makes int.Parse throw FormatException.
			Positions.Add(int.Parse(item.ToString()));
		}
	}

	public BattleSetupRecord()
	{
	}

	public BattleSetupRecord(object data)
		: base(data)
	{
	}
}
