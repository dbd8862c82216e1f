/*
 * Holds a friend relation's follow result and friend type as two integers. SetRawDataCopy reads
 * them by key from raw data after passing the data to the base class.
 */
using System.Diagnostics;

public class FriendStatus : ObjectReader
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int followResultType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int friendType;

    public int FollowResultType
    {
        get
        {
            return this.followResultType;
        }
        private set
        {
            this.followResultType = value;
        }
    }

    public int FriendType
    {
        get
        {
            return this.friendType;
        }
        private set
        {
            this.friendType = value;
        }
    }

    public FriendStatus()
    {
    }

    public FriendStatus(object rawData) : base(rawData)
    {
    }

    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
        this.followResultType = this.GetValue<int>("followResultType");
        // friendType is set through the private property setter, while followResultType above is
        // written straight to its field; either way each field ends up holding the value read.
        this.FriendType = this.GetValue<int>("friendType");
    }
}
