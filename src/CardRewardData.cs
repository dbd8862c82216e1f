/*
 * Builds a card reward record from a raw keyed object. SetRawDataCopy hands the raw data to the
 * base reader, then fills each property from named keys. Stage comes from how many cards were
 * read. The two limit values are set only when their keys exist, so otherwise they keep earlier
 * values. The nested PlayMode enum is not used by this class's own code.
 */
#pragma warning disable 109

using System.Collections.Generic;

public class CardRewardData : ObjectReader
{
    private List<UnitCard> cardList;
    private List<RewardPresentData> rewardList;
    private string presentText;
    private int stage;
    private int limitMaxLevel;
    private bool limitFlag;

    public CardRewardData()
    {
    }

    public CardRewardData(object rawData) : base(rawData)
    {
    }

    /// <summary>
    /// Every setter is private, so within this class only SetRawDataCopy assigns these values.
    /// </summary>
    public List<UnitCard> Cards
    {
        get
        {
            return cardList;
        }
        private set
        {
            cardList = value;
        }
    }

    public List<RewardPresentData> Rewards
    {
        get
        {
            return rewardList;
        }
        private set
        {
            rewardList = value;
        }
    }

    public string PresentText
    {
        get
        {
            return presentText;
        }
        private set
        {
            presentText = value;
        }
    }

    public int Stage
    {
        get
        {
            return stage;
        }
        private set
        {
            stage = value;
        }
    }

    public int LimitMaxLevel
    {
        get
        {
            return limitMaxLevel;
        }
        private set
        {
            limitMaxLevel = value;
        }
    }

    public bool LimitFlag
    {
        get
        {
            return limitFlag;
        }
        private set
        {
            limitFlag = value;
        }
    }

    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
        Cards = GetObjectList<UnitCard>("getCard", null);

        // If no card list is read, Stage stays unchanged; three cards give 2, while one or zero
        // give 1.
        if(Cards != null)
        {
            if(Cards.Count >= 2)
            {
                Stage = 2;
            }
            else
            {
                Stage = 1;
            }
        }

        if(HasKey("limit_add_max_level"))
        {
            LimitMaxLevel = GetValue<int>("limit_add_max_level");
        }

        Rewards = GetObjectList<RewardPresentData>("rewardList", null);

        // Unlike the limit keys, this key is read without checking that it exists.
        PresentText = GetValue<string>("present_text");
        if(HasKey("limitFlg"))
        {
            // Any nonzero value, such as 1 or 5, sets the flag; only 0 clears it.
            LimitFlag = (GetValue<int>("limitFlg") == 0 ? false : true);
        }
    }

    public enum PlayMode : int
    {
        Single = 1,
        Multi = 2,
    }
}
