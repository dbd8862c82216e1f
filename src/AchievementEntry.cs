/*
 * Holds one achievement's reward record filled from raw data. SetRawDataCopy first passes the data
 * to the base class, then reads the id, border count and receive status by key, and finally wraps
 * the same raw object in a reward presentation.
 */
using System.Diagnostics;

public class AchievementEntry : ObjectReader
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint achieve_id;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string border_count;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private AppStrings.RewardStatus receive_type;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private RewardPresentData payload;

    public AchievementEntry()
    {
    }

    public AchievementEntry(object rawData) : base(rawData)
    {
    }

    public uint AchieveId
    {
        get
        {
            return this.achieve_id;
        }
        private set
        {
            this.achieve_id = value;
        }
    }

    public string BorderCount
    {
        get
        {
            return this.border_count;
        }
        private set
        {
            this.border_count = value;
        }
    }

    public AppStrings.RewardStatus ReceiveType
    {
        get
        {
            return this.receive_type;
        }
        // ReceiveType alone has a public setter, so callers can change the receive status after
        // loading while the other values stay as read.
        set
        {
            this.receive_type = value;
        }
    }

    public RewardPresentData Payload
    {
        get
        {
            return this.payload;
        }
        private set
        {
            this.payload = value;
        }
    }

    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
        this.achieve_id = this.GetValue<uint>("achieve_id");
        this.border_count = this.GetValue<string>("border_count");
        this.receive_type = this.GetValue<AppStrings.RewardStatus>("receive_type");
        // The payload is built from the whole raw object passed in, not from one keyed value
        // within it.
        this.payload = new RewardPresentData(rawData);
    }
}
