/*
 * Fills a record from keyed raw data whenever SetRawDataCopy runs, reading an unsigned code, a
 * label string and optional start and end times into read-only properties.
 */
using System;
using UnityEngine;

public class ConfigRecord2 : ObjectReader
{
    public DateTime StartTime { get; private set; }

    public uint Code { get; private set; }

    public string Label { get; private set; }

    public DateTime EndTime { get; private set; }

    public ConfigRecord2()
    {
    }

    public ConfigRecord2(object rawData)
        : base(rawData)
    {
    }

    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
        this.Code = this.GetValue<uint>("mst_shop_banner_id");
        this.Label = this.GetValue<string>("image_file_name");
        // A missing start_time key is not an error: StartTime falls back to new DateTime(), which
        // equals DateTime.MinValue.
        if ( this.HasKey("start_time") )
            this.StartTime = this.GetValue<DateTime>("start_time");
        else
            this.StartTime = new DateTime();
        // EndTime follows the same rule, so a record without end_time gets DateTime.MinValue.
        if ( this.HasKey("end_time") )
            this.EndTime = this.GetValue<DateTime>("end_time");
        else
            this.EndTime = new DateTime();
    }
}
