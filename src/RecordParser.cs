using System;

public class RecordParser
{
	private string text;

	private string keys;

	private string values;

	private uint lineCount;

	private uint pairCount;

	public string Keys
	{
		get
		{
			return keys;
		}
		private set
		{
			keys = value;
		}
	}

	public uint PairCount
	{
		get
		{
			return pairCount;
		}
		private set
		{
			pairCount = value;
		}
	}

	public string Text
	{
		get
		{
			return text;
		}
		private set
		{
			text = value;
		}
	}

	public string Values
	{
		get
		{
			return values;
		}
		private set
		{
			values = value;
		}
	}

	public uint LineCount
	{
		get
		{
			return lineCount;
		}
		private set
		{
			lineCount = value;
		}
	}

	/// <summary>
	/// Splits source on '\n'. Lines without the delimiter are appended to Text and counted in
	/// LineCount, and the others add one key/value pair. Nothing is reset, so repeated calls keep
	/// appending.
	/// </summary>
	public void ParseTextBlock(string source, string delimiter)
	{
		string[] array = source.Split(new char[1]
		{
			'\n',
		});
		int num = 0;
		// A first line without the delimiter starts Text directly, so the loop begins at index 1
		// and Text gets no leading newline.
		if (array[0].IndexOf(delimiter) == -1)
		{
			Text = array[0u];
			LineCount++;
			num++;
		}
		int num2 = array.Length;
		while (num < num2)
		{
			string line = array[num];
			int num3 = line.IndexOf(delimiter);
			if (num3 == -1)
			{
				Text = Text + '\n' + line;
				LineCount++;
			}
			else
			{
				// Only the parts around the first delimiter are kept, so "a=1=2" yields key "a"
				// and value "1".
				string[] array2 = line.Split(new string[1]
				{
					delimiter,
				}, StringSplitOptions.None);
				Keys = Keys + array2[0u] + '\n';
				Values = Values + array2[1u] + '\n';
				PairCount++;
			}
			num++;
		}
		// Strips the trailing separator, so "a=1" and "b=2" give Keys "a\nb" and Values "1\n2".
		if (Keys != null)
		{
			Keys = Keys.TrimEnd(new char[1]
			{
				'\n',
			});
		}
		if (Values != null)
		{
			Values = Values.TrimEnd(new char[1]
			{
				'\n',
			});
		}
	}
}
