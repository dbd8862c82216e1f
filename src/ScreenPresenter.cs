/*
 * Wraps raw data read through the ObjectReader base, turning an optional "eventPoint" entry into a
 * StoryPointInfo and an optional "eventReward" entry into a MenuEntry list.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class ScreenPresenter : ObjectReader
{
	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		// Both are cleared first so a key missing from the new data leaves null rather than a
		// value from an earlier call.
		this.Parameters = null;
		this.Background = null;
		if (this.HasKey("eventPoint"))
		{
			this.Background = new StoryPointInfo(this.GetValue<object>("eventPoint"));
		}
		if (this.HasKey("eventReward"))
		{
			this.Parameters = this.GetObjectList<MenuEntry>("eventReward", null);
		}
	}

	public ScreenPresenter(object rawData) : base(rawData)
	{
	}

	public ScreenPresenter()
	{
		this.Parameters = null;
		this.Background = null;
	}

	public StoryPointInfo Background
	{
		get
		{
			return this.background;
		}
		set
		{
			this.background = value;
		}
	}

	public List<MenuEntry> Parameters
	{
		get
		{
			return this.parameters;
		}
		set
		{
			this.parameters = value;
		}
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private StoryPointInfo background;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<MenuEntry> parameters;
}
