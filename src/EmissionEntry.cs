/*
 * Holds one emission entry read from untyped raw data. SetRawDataCopy passes the data to the
 * ObjectReader base, then reads four keyed values into private fields through private setters, so
 * outside code can only read them. The many Get, Read, Fetch, View, Show, Peek and Seek methods
 * are interchangeable aliases over those same three numbers and one string. GachaTable builds its
 * list of these entries from its "emissions_list" key.
 */
using UnityEngine;
using System;

public class EmissionEntry : ObjectReader
{
    /// <summary>
    /// Read from the "reward_type" key as Int32, and 0 on an instance built with the parameterless
    /// constructor.
    /// </summary>
    private int rewardType;
    /// <summary>
    /// Unsigned, unlike the other two numbers, and read from "reward_type_value". The Amount and
    /// Number aliases also return it.
    /// </summary>
    private UInt32 rewardTypeValue;
    private int rewardCount;
    /// <summary>
    /// Kept as the raw text from "card_rate". Nothing here parses it, and it is null on a
    /// parameterless-constructed instance.
    /// </summary>
    private string cardRate;

    /// <summary>
    /// Names vary by verb and suffix, but each accessor returns one field directly with no
    /// validation. For example, GetRewardCountIndex returns rewardCount, not rewardType.
    /// </summary>
    public int GetRewardCount() => rewardCount;
    public UInt32 GetRewardTypeValue() => rewardTypeValue;
    public int GetRewardType() => rewardType;
    public int ReadRewardType() => rewardType;
    public int FetchRewardType() => rewardType;
    public int ViewRewardType() => rewardType;
    public string GetCardRate() => cardRate;
    public int ReadRewardCount() => rewardCount;
    public UInt32 RewardTypeValue { get => rewardTypeValue; private set => rewardTypeValue = value; }
    public string ReadCardRate() => cardRate;
    public string FetchCardRate() => cardRate;
    public int FetchRewardCount() => rewardCount;
    public UInt32 ReadRewardTypeValue() => rewardTypeValue;
    public int RewardType { get => rewardType; private set => rewardType = value; }
    public int ViewRewardCount() => rewardCount;
    public int PeekRewardCount() => rewardCount;
    public int SeekRewardCount() => rewardCount;
    public string ViewCardRate() => cardRate;
    public int ShowRewardCount() => rewardCount;
    public UInt32 ShowRewardTypeValue() => rewardTypeValue;
    public UInt32 PeekRewardTypeValue() => rewardTypeValue;
    public string ShowCardRate() => cardRate;
    public int ReadRewardTypeCode() => rewardType;
    public int ShowRewardType() => rewardType;
    public UInt32 FetchRewardTypeValue() => rewardTypeValue;
    public string ShowCardRateText() => cardRate;
    public int ShowRewardCountValue() => rewardCount;
    public int RewardCount { get => rewardCount; private set => rewardCount = value; }
    public string GetCardRateText() => cardRate;
    public int GetRewardTypeId() => rewardType;
    public UInt32 GetRewardTypeAmount() => rewardTypeValue;
    public string ReadCardRateText() => cardRate;
    public string ViewCardRateText() => cardRate;
    public int GetRewardTypeIndex() => rewardType;
    public int ReadRewardTypeIndex() => rewardType;
    public int GetRewardCountIndex() => rewardCount;
    public int ReadRewardTypeId() => rewardType;
    /// <summary>
    /// Hands rawData only to the base. This body reads nothing itself; the fields are assigned in
    /// SetRawDataCopy.
    /// </summary>
    public EmissionEntry(System.Object rawData) : base(rawData)
    {

    }

    public int ReadRewardCountId() => rewardCount;
    public int GetRewardCountId() => rewardCount;
    public string GetCardRateValue() => cardRate;
    public UInt32 ReadRewardTypeAmount() => rewardTypeValue;
    public int ViewRewardTypeIndex() => rewardType;
    public string ReadCardRateValue() => cardRate;
    /// <summary>
    /// Overrides the base so that supplying raw data again also refreshes the typed fields. The
    /// base call comes first, before the keyed reads.
    /// </summary>
    public override void SetRawDataCopy(System.Object rawData)
    {
        base.SetRawDataCopy(rawData);
        // The type arguments fix each field's type: the two counts are read as Int32, the type
        // value as UInt32 and the rate as String.
        RewardType = GetValue<System.Int32>("reward_type");
        RewardTypeValue = GetValue<System.UInt32>("reward_type_value");
        RewardCount = GetValue<System.Int32>("reward_count");
        CardRate = GetValue<System.String>("card_rate");
    }
    public UInt32 GetRewardTypeNumber() => rewardTypeValue;
    public string ReadCardRateName() => cardRate;
    /// <summary>
    /// Leaves the fields at their defaults: 0 for the numbers and null for CardRate.
    /// </summary>
    public EmissionEntry(){}
    public string CardRate { get => cardRate; private set => cardRate = value; }
    public int GetRewardCountValue() => rewardCount;
    public int GetRewardTypeOrdinal() => rewardType;
    public int GetRewardCountOrdinal() => rewardCount;
    public int ReadRewardCountOrdinal() => rewardCount;
}
