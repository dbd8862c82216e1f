/*
 * Turns a raw card record into typed, read-only card properties. SetRawDataCopy does all the
 * filling, and the data constructor calls it. The card's identity, number, rarity, names and
 * character id come from a nested "cardData" object. The personal score, the sub-character ids and
 * the story records come from the outer object. The private setters mean that only this class
 * assigns these values.
 */
using System.Collections.Generic;

public class CardInfo2 : ObjectReader
{
    private uint userCardId;

    private uint cardNo;

    private int rarity;

    private string nickname;

    private string name;

    private uint charaId;

    private float personalScore;

    private List<uint> subCharaIds;

    private List<CardStoryRecord> cardStories;

    public uint UserCardId
    {
        get
        {
            return userCardId;
        }
        private set
        {
            userCardId = value;
        }
    }

    public uint CardNo
    {
        get
        {
            return cardNo;
        }
        private set
        {
            cardNo = value;
        }
    }

    public int Rarity
    {
        get
        {
            return rarity;
        }
        private set
        {
            rarity = value;
        }
    }

    public string Nickname
    {
        get
        {
            return nickname;
        }
        private set
        {
            nickname = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
        private set
        {
            name = value;
        }
    }

    public uint CharaId
    {
        get
        {
            return charaId;
        }
        private set
        {
            charaId = value;
        }
    }

    public float PersonalScore
    {
        get
        {
            return personalScore;
        }
        private set
        {
            personalScore = value;
        }
    }

    public List<uint> SubCharaIds
    {
        get
        {
            return subCharaIds;
        }
        private set
        {
            subCharaIds = value;
        }
    }

    public List<CardStoryRecord> CardStories
    {
        get
        {
            return cardStories;
        }
        private set
        {
            cardStories = value;
        }
    }

    public override void SetRawDataCopy(object data)
    {
        // The base call runs first, before any of the GetValue lookups below.
        base.SetRawDataCopy(data);
        ObjectReader cardData = new ObjectReader(GetValue<object>("cardData"));
        // UserCardId is filled from the "mst_card_id" key.
        UserCardId = cardData.GetValue<uint>("mst_card_id");
        CardNo = cardData.GetValue<uint>("card_no");
        Rarity = cardData.GetValue<int>("card_rare");
        Nickname = cardData.GetValue<string>("card_nickname");
        Name = cardData.GetValue<string>("card_name");
        CharaId = cardData.GetValue<uint>("mst_chara_id");
        PersonalScore = GetValue<float>("personal");
        // The source value is a comma-separated string, so "3,7" would become the list [3, 7].
        SubCharaIds = GetUIntsCommaSeparated("subCharaList");
        CardStories = GetObjectList<CardStoryRecord>("cardStoryList", null);
    }

    /// <summary>
    /// With this constructor every property stays at its default, null for the strings and lists,
    /// until SetRawDataCopy is called.
    /// </summary>
    public CardInfo2()
    {
    }

    public CardInfo2(object data)
        : base(data)
    {
        SetRawDataCopy(data);
    }
}
