/*
 * Reads a present message string and a list of present entries from raw data each time a raw data
 * copy is set.
 */
using System.Collections.Generic;

public class MessageScreen : ObjectReader
{
	public MessageScreen()
	{
	}

	public MessageScreen(object rawData) : base(rawData)
	{
	}

	public override void SetRawDataCopy(object rawData)
	{
		// Base handling runs before the keyed lookups below.
		base.SetRawDataCopy(rawData);
		PresentMessage = this.GetValue<string>("presentMsg");
		PresentList = this.GetObjectList<PresentMessage>("presentList", null);
	}

	public List<MasterItemStockRecord> ItemList { get; private set; }

	public string PresentMessage { get; private set; }

	public List<PresentMessage> PresentList { get; private set; }
}
