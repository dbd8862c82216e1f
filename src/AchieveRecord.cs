/*
 * Holds one achieve record taken from keyed raw data. SetRawDataCopy hands the data to the
 * ObjectReader base, then reads the id, the start and end ranks, the receive status and the reward
 * list by key into private fields. All properties but ReceiveKind have private setters, so callers
 * can change only the receive status once the values are loaded.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class AchieveRecord : ObjectReader
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint achieveId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ulong startRank;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ulong endRank;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private AppStrings.RewardStatus receiveKind;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private List<RewardPresentData> presentList;

    public AchieveRecord()
    {
    }

    public AchieveRecord(object data)
        : base(data)
    {
    }

    public ulong EndRank
    {
        get
        {
            return endRank;
        }
        private set
        {
            endRank = value;
        }
    }

    public uint AchieveId
    {
        get
        {
            return achieveId;
        }
        private set
        {
            achieveId = value;
        }
    }

    /// <summary>
    /// This is the only public setter, so the receive status can be updated in place after loading.
    /// </summary>
    public AppStrings.RewardStatus ReceiveKind
    {
        get
        {
            return receiveKind;
        }
        set
        {
            receiveKind = value;
        }
    }

    public ulong StartRank
    {
        get
        {
            return startRank;
        }
        private set
        {
            startRank = value;
        }
    }

    public override void SetRawDataCopy(object data)
    {
        // The base class handles the new data before any of the keyed reads below.
        base.SetRawDataCopy(data);
        AchieveId = GetValue<uint>("achieve_id");
        StartRank = GetValue<ulong>("start_rank");
        EndRank = GetValue<ulong>("end_rank");
        ReceiveKind = GetValue<AppStrings.RewardStatus>("receive_type");
        // Unlike the snake_case keys above, the list uses the key "presentList", and null is
        // passed as the second argument.
        PresentList = GetObjectList<RewardPresentData>("presentList", null);
    }

    public List<RewardPresentData> PresentList
    {
        get
        {
            return presentList;
        }
        private set
        {
            presentList = value;
        }
    }
}
