/// <summary>
/// Holds an unsigned start/end pair, set directly by a constructor or read from the "start" and
/// "end" keys once either raw-data override has passed the data to the ObjectReader base.
/// </summary>
public class ResponseRecord : ObjectReader
{
    public uint Start { get; private set; }

    public uint End { get; private set; }

    public ResponseRecord()
    {
    }

    public ResponseRecord(object rawData) : base(rawData)
    {
    }

    public ResponseRecord(uint start, uint end)
    {
        Start = start;
        End = end;
    }

    public override void SetRawDataAlt(object rawData)
    {
        base.SetRawData(rawData);
        // The base call comes first, so these reads use the data just passed in.
        Start = this.GetValue<uint>("start");
        End = this.GetValue<uint>("end");
    }

    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
        // Reads the "start" and "end" keys, as the alternate path does.
        Start = this.GetValue<uint>("start");
        End = this.GetValue<uint>("end");
    }
}
