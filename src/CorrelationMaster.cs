/*
 * Holds one story correlation text row taken from raw JSON fields and loads the whole table of
 * such rows. LoadRecords parses a JSON array, builds each row with the data constructor, and
 * stores it in Records keyed by its Id as a string.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class CorrelationMaster : MasterDataTable<CorrelationMaster> {
	public uint Id {
		get;
		private set;
	}

	public uint CorrelationId {
		get;
		private set;
	}

	public int TextNo {
		get;
		private set;
	}

	public string Title {
		get;
		private set;
	}

	public string Text {
		get;
		private set;
	}

	public uint UnionId {
		get;
		private set;
	}

	public CorrelationMaster() {
	}

	public CorrelationMaster(object data) {
		// SetRawData runs before the GetRawValue reads that fill each property from its named
		// field.
		SetRawData(data);
		Id = GetRawValue<uint>("mst_correlation_txt_id");
		CorrelationId = GetRawValue<uint>("mst_correlation_id");
		TextNo = GetRawValue<int>("correlation_txt_no");
		Title = GetRawValue<string>("correlation_title");
		Text = GetRawValue<string>("correlation_txt");
		UnionId = GetRawValue<uint>("mst_union_id");
	}

	protected override bool LoadRecords(string json) {
		List<object> elems = (Json.Deserialize(json) as List<object>);
		for (int i = 0; i < elems.Count; i++) {
			object elem = elems[i];
			CorrelationMaster item = new CorrelationMaster(elem);
			Records.Add(item.Id.ToString(), item);
		}
		return true;
	}

	/// <summary>
	/// Ignores name and always returns the same fixed key.
	/// </summary>
	protected override string BuildFileKey(string name) {
		return "story/mst_correlation_txt";
	}
}
