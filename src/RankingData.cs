/*
 * Holds one raid ranking snapshot read from raw data: the ranking list, the last update time, the
 * user's record ID and rank, and a sort list. SetRawDataCopy hands the raw data to the base
 * reader, then reads each value from it by key. Every property has a private setter, so the values
 * change only through that method.
 */
using System.Collections.Generic;
public class RankingData : ObjectReader
{
    private List<RaidRankingEntry> rankingItems;
    private List<ResponseRecord> sortEntries;
    private string lastUpdateTime;
    private uint userRecordId;
    private uint userRank;

    /// <summary>
    /// Fields stay null or zero until SetRawDataCopy runs.
    /// </summary>
    public RankingData()
    {
    }

    public override void SetRawDataCopy(object rawData)
    {
        // Runs before the keyed reads, which take no raw data argument and so read what the base
        // reader holds.
        base.SetRawDataCopy(rawData);
        RankingItems = this.GetObjectList<RaidRankingEntry>("rankingList", null);
        LastUpdateTime = this.GetValue<string>("lastUpdateTime");
        UserRecordId = this.GetValue<uint>("userRecordID");
        UserRank = this.GetValue<uint>("userRank");
        SortEntries = new System.Collections.Generic.List<ResponseRecord>();
        // A zero record sits at index 0, so the first sortList entry lands at index 1 and
        // SortEntries is never empty after this method.
        SortEntries.Add(new ResponseRecord(0u, 0u));
        SortEntries.AddRange(this.GetObjectList<ResponseRecord>("sortList", null).ToArray());
    }

    public RankingData(object rawData) : base(rawData)
    {
    }

    public uint UserRank
    {
        get
        {
            return userRank;
        }
        private set
        {
            userRank = value;
        }
    }

    public uint UserRecordId
    {
        get
        {
            return userRecordId;
        }
        private set
        {
            userRecordId = value;
        }
    }

    public string LastUpdateTime
    {
        get
        {
            return lastUpdateTime;
        }
        private set
        {
            lastUpdateTime = value;
        }
    }

    public System.Collections.Generic.List<ResponseRecord> SortEntries
    {
        get
        {
            return sortEntries;
        }
        private set
        {
            sortEntries = value;
        }
    }

    public System.Collections.Generic.List<RaidRankingEntry> RankingItems
    {
        get
        {
            return rankingItems;
        }
        private set
        {
            rankingItems = value;
        }
    }
}
