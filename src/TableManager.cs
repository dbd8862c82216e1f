using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// CSV tables shipped as text assets under Resources "csv/". Column 0 is the row id and column 1
/// the a_60 value; a table is read once and then kept.
/// </summary>
public static class TableManager
{
	private static Dictionary<string, Dictionary<int, IPFGHKAIIOD>> m_Tables = new Dictionary<string, Dictionary<int, IPFGHKAIIOD>>();

	public static Dictionary<int, IPFGHKAIIOD> GetCSVData(string name)
	{
		Dictionary<int, IPFGHKAIIOD> table;
		if (m_Tables.TryGetValue(name, out table))
		{
			return table;
		}
		table = new Dictionary<int, IPFGHKAIIOD>();
		TextAsset asset = Resources.Load<TextAsset>("csv/" + name);
		if (asset != null)
		{
			DelimitedTable rows = new DelimitedTable(asset.text, ',', '"');
			for (int row = 0; row < rows.RowCount; row++)
			{
				int id;
				if (int.TryParse(rows[row, 0], out id))
				{
					IPFGHKAIIOD item = new IPFGHKAIIOD();
					item.a_60 = rows[row, 1];
					table[id] = item;
				}
			}
		}
		m_Tables[name] = table;
		return table;
	}
}

/// <summary>
/// One row of a TableManager CSV table.
/// </summary>
public class IPFGHKAIIOD
{
	public string a_60;
}
