/*
 * Reads a present list from raw data: after the base class stores the data, the "presentList"
 * entry, if there, is turned into PresentMessage objects exposed through CurrentPresents.
 */
using System.Collections.Generic;
using UnityEngine;

public class PresentListScreen : ObjectReader
{
    private List<PresentMessage> presents;

    public List<PresentMessage> CurrentPresents
    {
        get
        {
            return this.presents;
        }
        private set
        {
            this.presents = value;
        }
    }

    public PresentListScreen()
    {
    }

    public PresentListScreen(object data) : base(data)
    {
    }

    public override void SetRawDataCopy(object data)
    {
        base.SetRawDataCopy(data);
        // Without this key, CurrentPresents keeps whatever value it held before.
        if (this.HasKey("presentList"))
        {
            this.CurrentPresents = this.GetObjectList<PresentMessage>("presentList", null);
        }
    }
}
