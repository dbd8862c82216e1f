/*
 * Turns the raw data's "albumList" into ScreenModel items, rebuilding Items each time raw data is
 * set.
 */
using System.Collections.Generic;

public class ResponseDataLoader : ObjectReader
{
	public ResponseDataLoader()
	{
	}

	public ResponseDataLoader(object rawData)
		: base(rawData)
	{
	}

	public override void SetRawDataCopy(object rawData)
	{
		base.SetRawDataCopy(rawData);
		// Items is reset before the lookup, so a missing "albumList" leaves it empty rather than
		// stale.
		Items = new List<ScreenModel>();
		List<object> list = base.GetValue<List<object>>("albumList");
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			// Null entries stay null so each item keeps its source index.
			ScreenModel screenModel = null;
			if (list[i] != null)
			{
				screenModel = new ScreenModel();
				screenModel.InitUserCardScreen(list[i], i);
			}
			Items.Add(screenModel);
		}
	}

	public List<ScreenModel> Items { get; private set; }
}
