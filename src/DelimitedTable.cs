/*
 * Splits delimited text into a jagged table of string cells and serves cells and whole rows
 * through bounds-checked indexers. ParseLines scans the text one character at a time, building
 * cells and rows in lists, and copies them into the rows array only when at least one row was
 * found. The indexers, RowCount and FirstRowLength return null or zero rather than throwing when
 * nothing has been parsed or an index is out of range.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

public class DelimitedTable
{
	/// <summary>
	/// Null until a parse succeeds; rows may have different lengths, since each keeps the cells
	/// found on its own line.
	/// </summary>
	private string[][] rows;

	/// <summary>
	/// Returns null for a negative index, a missing row, or a column past that row's own length.
	/// </summary>
	public string this[int row, int column]
	{
		get
		{
			if (rows == null)
			{
				return null;
			}
			if (row < 0 || column < 0)
			{
				return null;
			}
			if (row >= rows.Length)
			{
				return null;
			}
			if (rows[row] == null)
			{
				return null;
			}
			if (column >= rows[row].Length)
			{
				return null;
			}
			return rows[row][column];
		}
	}

	public string[] this[int row]
	{
		get
		{
			if (rows == null)
			{
				return null;
			}
			if (row < 0)
			{
				return null;
			}
			if (row >= rows.Length)
			{
				return null;
			}
			return rows[row];
		}
	}

	public DelimitedTable()
	{
		rows = null;
	}

	/// <summary>
	/// A failed parse leaves the table empty, so RowCount is zero afterwards.
	/// </summary>
	public DelimitedTable(string text, char delimiter = ',', char quote = '"') : this()
	{
		ParseLines(text, delimiter, quote);
	}

	public int RowCount
	{
		get
		{
			if (rows == null)
			{
				return 0;
			}
			return rows.Length;
		}
	}

	public int FirstRowLength
	{
		get
		{
			if (rows == null)
			{
				return 0;
			}
			if (rows[0] == null)
			{
				return 0;
			}
			return rows[0].Length;
		}
	}

	public bool ParseLines(string text, char delimiter = ',', char quote = '"')
	{
	    System.Collections.Generic.List<System.Collections.Generic.List<string>> table = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
	    System.Collections.Generic.List<string> row = new System.Collections.Generic.List<string>();
	    string cell = string.Empty;
	    // Without this, CR and LF would each end a row, so an unquoted CRLF would add an empty
	    // row.
	    text = text.Replace("\r\n", "\n");
	    bool inQuotes = false;
	    char ch;
	    string source = text;
	    for (int i = 0; i < source.Length; i++)
	    {
	        ch = source[i];
	        if (delimiter == ch)
	        {
	            if (inQuotes)
	            {
	                cell += ch;
	            }
	            else
	            {
	                row.Add(cell);
	                cell = string.Empty;
	            }
	        }
	        else
	        {
	            if (quote == ch)
	            {
	                // Quote characters toggle the mode and are never stored, so "x,y" in quotes
	                // gives the single cell x,y.
	                inQuotes = !inQuotes;
	            }
	            else
	            {
	                if (ch == '\n' || ch == '\r')
	                {
	                    if (inQuotes)
	                    {
	                        cell += ch;
	                    }
	                    else
	                    {
	                        row.Add(cell);
	                        table.Add(row);
	                        row = new System.Collections.Generic.List<string>();
	                        cell = string.Empty;
	                    }
	                }
	                else
	                {
	                    cell += ch;
	                }
	            }
	        }
	    }
	    // Keeps a last line with no newline; for "a,b\n" nothing is pending here, so only one row
	    // results.
	    if (cell.Length > 0 || row.Count > 0)
	    {
	        row.Add(cell);
	        table.Add(row);
	    }
	    int rowCount = table.Count;
	    if (rowCount <= 0)
	    {
	        return false;
	    }
	    int columnCount = table[0].Count;
	    if (columnCount <= 0)
	    {
	        return false;
	    }
	    this.rows = new string[rowCount][];
	    for (int index = 0; index < rowCount; index++)
	    {
	        this.rows[index] = table[index].ToArray();
	    }
	    return true;
	}
}
