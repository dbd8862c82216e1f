/// <summary>
/// Builds one ranking reward entry from an ObjectReader, reading every field once in the
/// constructor. Private setters keep the values fixed after construction. Point and
/// NextRewardNecessaryPoint stay as strings rather than numbers.
/// </summary>
public class RankingRewardInfo
{
    public ulong Rank { get; private set; }

    public string Point { get; private set; }

    public string NextRewardNecessaryPoint { get; private set; }

    public int PresentType { get; private set; }

    public uint PresentValue { get; private set; }

    public uint PresentCount { get; private set; }

    public bool ReceiveUserRewardFlg { get; private set; }

    public bool ReceiveRankingRewardFlg { get; private set; }

    public uint StoryId { get; private set; }

    public bool AggregationFlg { get; private set; }

    public RankingRewardInfo(ObjectReader reader)
    {
        this.Rank = reader.GetValue<ulong>("rank");
        this.Point = reader.GetValue<string>("point");
        this.NextRewardNecessaryPoint = reader.GetValue<string>("nextRewardNecessaryPoint");
        this.PresentType = reader.GetValue<int>("presentType");
        this.PresentValue = reader.GetValue<uint>("presentValue");
        this.PresentCount = reader.GetValue<uint>("presentCount");
        // Both receive flags go through ReadFlagSecond rather than GetValue, unlike the numeric
        // fields above.
        this.ReceiveUserRewardFlg = reader.ReadFlagSecond("receiveUserRewardFlg");
        this.ReceiveRankingRewardFlg = reader.ReadFlagSecond("receiveRankingRewardFlg");
        // The key is spelled "storyID", so a renamed or recased key no longer matches.
        this.StoryId = reader.GetValue<uint>("storyID");
        // aggregationFlg may be missing from the data. Checking HasKey first means a missing key
        // gives false without calling ReadFlagSecond.
        if (reader.HasKey("aggregationFlg"))
        {
            this.AggregationFlg = reader.ReadFlagSecond("aggregationFlg");
        }
        else
        {
            this.AggregationFlg = false;
        }
    }
}
