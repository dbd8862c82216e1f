/*
 * Holds a dialog's title, body text, button text and a uint union id, all read from raw data kept
 * by the ObjectReader base. SetRawDataCopy hands the data to the base, then fills each property by
 * key.
 */
using System.Diagnostics;

public class CorrelationDialog : ObjectReader
{
	public string Title
	{
		get
		{
			return title;
		}
		private set
		{
			title = value;
		}
	}

	public string Body
	{
		get
		{
			return body;
		}
		private set
		{
			body = value;
		}
	}

	public uint UnionId
	{
		get
		{
			return unionId;
		}
		private set
		{
			unionId = value;
		}
	}

	public string ButtonText
	{
		get
		{
			return buttonText;
		}
		private set
		{
			buttonText = value;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string title;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string body;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private uint unionId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string buttonText;

	public override void SetRawDataCopy(object rawData)
	{
		// The base call must come first, because the GetValue reads below look up keys in the data
		// it stores.
		base.SetRawDataCopy(rawData);
		Title = base.GetValue<string>("correlationTitle");
		Body = base.GetValue<string>("correlationTxt");
		UnionId = base.GetValue<uint>("mstUnionID");
		ButtonText = base.GetValue<string>("buttonTxt");
	}

	public CorrelationDialog(object rawData)
		: base(rawData)
	{
	}

	public CorrelationDialog()
	{
	}
}
