using System.Collections.Generic;

/**
 * @class SkinshipResult2
 * @brief Result of a skinship interaction, read from the "skinshipResult" entry.
 */
public class SkinshipResult2 : ObjectReader
{
    /**
     * Whether the card evolved.
     */
    public int EvolutionFlag { get; private set; }

    /**
     * Ids of the personal bonuses that were gained.
     */
    public List<uint> PersonalBonusIds { get; private set; }

    /**
     * Names of the stories that were unlocked.
     */
    public List<string> StoryNames { get; private set; }

    /**
     * The script that plays the result.
     */
    public string ScriptName { get; private set; }

    /**
     * The card as it is after the interaction.
     */
    public UnitCard CardAsset { get; private set; }

    /**
     * The bottle type, when the reply holds one.
     */
    public int BottleType { get; private set; }

    public SkinshipResult2()
    {
    }

    public SkinshipResult2(object rawData) : base(rawData)
    {
    }

    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
        ObjectReader result = new ObjectReader(GetValue<object>("skinshipResult"));
        EvolutionFlag = result.GetValue<int>("evolutionFlg");

        if (result.HasKey("getPersonalBonusIDs"))
        {
            PersonalBonusIds = new List<uint>();
            List<object> bonusIds = result.GetValue<List<object>>("getPersonalBonusIDs");
            if (bonusIds != null)
            {
                for (int i = 0; i < bonusIds.Count; i++)
                {
                    if (bonusIds[i] != null)
                    {
                        PersonalBonusIds.Add(uint.Parse(bonusIds[i].ToString()));
                    }
                }
            }
        }

        if (result.HasKey("newStoryNames"))
        {
            StoryNames = new List<string>();
            List<object> storyNames = result.GetValue<List<object>>("newStoryNames");
            if (storyNames != null)
            {
                for (int i = 0; i < storyNames.Count; i++)
                {
                    if (storyNames[i] != null)
                    {
                        StoryNames.Add(storyNames[i].ToString());
                    }
                }
            }
        }

        ScriptName = result.GetValue<string>("script");
        CardAsset = new UnitCard(result.GetValue<object>("userCardData"));

        if (result.HasKey("bottleType"))
        {
            BottleType = result.GetValue<int>("bottleType");
        }
    }
}
