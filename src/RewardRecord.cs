/*
 * Copies a reward's share state and two share texts out of raw data into typed properties.
 */
using UnityEngine;

public class RewardRecord : ObjectReader
{
    public enum RewardState{None,Yet,Recieved}
    
    public RewardRecord()
    {
    }
    
    public RewardRecord(object rawData) : base(rawData)
    {
    }
    
    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
        
        // The uint is cast through int to the enum, so 0 gives None, 1 Yet and 2 Recieved; any
        // other number becomes an unnamed enum value.
        SnsRewardType = (RewardState)(int)this.GetValue<uint>("sns_reward_type");
        TwitterText = this.GetValue<string>("twitter_text");
        LineText = this.GetValue<string>("line_text");
    }
    
    RewardState snsRewardType;
    /// <summary>
    /// Unlike the two texts, this state can be changed from outside after loading.
    /// </summary>
    public RewardState SnsRewardType { get{ return snsRewardType;} set{snsRewardType = value;} }
    
    string twitterText;
    public string TwitterText { get{ return twitterText;} private set{twitterText = value;} }
    
    string lineText;
    public string LineText { get{ return lineText;} private set{lineText = value;} }
}
