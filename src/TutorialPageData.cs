using System.Collections.Generic;
using System.Diagnostics;

public class TutorialPageData : ObjectReader
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<StoryMenuInfo> dataRefs;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<EventStory2> itemRefs;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<StillData> stepRefs;

	public List<EventStory2> ItemRefs
	{
		get
		{
			return itemRefs;
		}
		set
		{
			itemRefs = value;
		}
	}

	/// <summary>
	/// Rebuilds DataRefs from the "mainStory" list after the base call; ItemRefs and StepRefs are
	/// not set here, so they keep whatever their setters last assigned.
	/// </summary>
	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		DataRefs = GetObjectList<StoryMenuInfo>("mainStory", null);
		// The shared TutorialManager's sequence index changes only when the key is present and the
		// tutorial is still incomplete; otherwise it stays as it was.
		if (HasKey("mstUnionID") && TutorialManager.IsTutorialIncomplete)
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.SequenceIndex = GetValue<uint>("mstUnionID");
		}
	}

	public TutorialPageData()
	{
	}

	public TutorialPageData(object rawData)
		: base(rawData)
	{
	}

	public List<StoryMenuInfo> DataRefs
	{
		get
		{
			return dataRefs;
		}
		set
		{
			dataRefs = value;
		}
	}

	public List<StillData> StepRefs
	{
		get
		{
			return stepRefs;
		}
		set
		{
			stepRefs = value;
		}
	}
}
