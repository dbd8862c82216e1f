/*
 * Holds one master-data row that links a bonus id to a personal id, a bonus value and a status id,
 * and fills the table's Records from a JSON array. Each loader deserializes the text with
 * MiniJSON, wraps every element in a PersonalBonus through the raw-data constructor, and stores it
 * under the decimal text of PersonalBonusId. The loaders differ only in their starting index and
 * the bool they return. The remaining members prefix strings or return a property unchanged.
 */
using System.Collections.Generic;
using MiniJSON;
public class PersonalBonus : MasterDataTable<PersonalBonus> {
    public uint PersonalBonusId { get; private set; }

    public uint PersonalId { get; private set; }

    public int BonusValue { get; private set; }

    public uint StatusId { get; private set; }

    /// <summary>
    /// Uses the same folder prefix as Personal, so both tables build their file keys under
    /// "skinship/".
    /// </summary>
    protected override string BuildFileKey(string value)
    {
        return "skinship/" + value;
    }

    /// <summary>
    /// Starts at index 0 and keys each record by PersonalBonusId, so id 15 is stored under "15". A
    /// top level that is not an array leaves array null, and array.Count then throws
    /// NullReferenceException. An empty array adds nothing and returns true.
    /// </summary>
    protected override bool LoadRecords(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 0; i < array.Count; i++)
        {
            object item = array[i];

            var personalQuestData = new PersonalBonus(item);
            Records.Add(personalQuestData.PersonalBonusId.ToString(), personalQuestData);
        }

        return true;
    }


    /// <summary>
    /// Starts at index 1, so element 0 is never stored. Takes keys from GetPersonalBonusId and
    /// returns false.
    /// </summary>
    protected virtual bool LoadBonusesSkippingHeader(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 1; i < array.Count; i++)
        {
            var item = array[i];

            var personalQuestData = new PersonalBonus(item);
            Records.Add(personalQuestData.GetPersonalBonusId().ToString(), personalQuestData);
        }

        return false;
    }

    /// <summary>
    /// Skips element 0 and uses the same key, but returns true.
    /// </summary>
    protected virtual bool LoadPersonalBonusesSkippingHeader(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 1; i < array.Count; i++)
        {
            var item = array[i];

            var personalQuestData = new PersonalBonus(item);
            Records.Add(personalQuestData.PersonalBonusId.ToString(), personalQuestData);
        }

        return true;
    }

    /// <summary>
    /// Takes keys from QueryPersonalBonusId, which returns PersonalBonusId, and returns true, so
    /// its effect matches LoadRecords.
    /// </summary>
    protected virtual bool LoadBonusesFromStart(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 0; i < array.Count; i++)
        {
            var item = array[i];

            var personalQuestData = new PersonalBonus(item);
            Records.Add(personalQuestData.QueryPersonalBonusId().ToString(), personalQuestData);
        }
        return true;
    }

    /// <summary>
    /// Runs the same steps as LoadBonusesSkippingHeader: it skips element 0, uses the same key, and
    /// returns false.
    /// </summary>
    protected virtual bool ParseBonusListSkippingHeader(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;
        for (int i = 1; i < array.Count; i++)
        {
            var item = array[i];

            var personalQuestData = new PersonalBonus(item);
            Records.Add(personalQuestData.GetPersonalBonusId().ToString(), personalQuestData);
        }

        return false;
    }

    /// <summary>
    /// Walks from index 0 and keys by PersonalBonusId like LoadRecords, but returns false.
    /// </summary>
    protected virtual bool LoadPersonalBonusLists(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 0; i < array.Count; i++)
        {
            var item = array[i];

            var personalQuestData = new PersonalBonus(item);
            Records.Add(personalQuestData.PersonalBonusId.ToString(), personalQuestData);
        }

        return false;
    }

    /// <summary>
    /// Adds no separator, so "3" becomes "limitFlg3".
    /// </summary>
    protected virtual string BuildLimitFlagKey(string value)
    {
        return "limitFlg" + value;
    }

    /// <summary>
    /// Puts value straight after the colon with no space, so "5" gives "Mono Used:5".
    /// </summary>
    protected virtual string FormatMonoUsedLabel(string value)
    {
        return "Mono Used:" + value;
    }

    protected virtual string BuildRewardDataListKey(string value)
    {
        return "rewardDataList" + value;
    }

    /// <summary>
    /// Prefixes a single slash, so an empty value gives "/" alone.
    /// </summary>
    protected virtual string BuildSlashPath(string value)
    {
        return "/" + value;
    }

    protected virtual string BuildCharaKey(string value)
    {
        return "mst_chara" + value;
    }

    /// <summary>
    /// Every getter from here on returns its property unchanged.
    /// </summary>
    public uint GetPersonalBonusId()
    {
        return PersonalBonusId;
    }

    public uint ReadPersonalBonusId()
    {
        return PersonalBonusId;
    }

    public uint FetchPersonalBonusId()
    {
        return PersonalBonusId;
    }

    public uint ObtainPersonalBonusId()
    {
        return PersonalBonusId;
    }

    public uint QueryPersonalBonusId()
    {
        return PersonalBonusId;
    }

    public uint CurrentPersonalBonusId()
    {
        return PersonalBonusId;
    }

    public uint GetPersonalId()
    {
        return PersonalId;
    }

    public uint ReadPersonalId()
    {
        return PersonalId;
    }

    public uint CurrentPersonalId()
    {
        return PersonalId;
    }

    public uint ObtainPersonalId()
    {
        return PersonalId;
    }

    public uint PeekPersonalId()
    {
        return PersonalId;
    }

    public int GetBonusValue()
    {
        return BonusValue;
    }

    public int ReadBonusValue()
    {
        return BonusValue;
    }

    public int PeekBonusValue()
    {
        return BonusValue;
    }

    public uint GetStatusId()
    {
        return StatusId;
    }

    public uint ReadStatusId()
    {
        return StatusId;
    }

    public uint FetchStatusId()
    {
        return StatusId;
    }

    public uint ObtainStatusId()
    {
        return StatusId;
    }

    public uint QueryStatusId()
    {
        return StatusId;
    }

    public uint CurrentStatusId()
    {
        return StatusId;
    }

    public uint PeekStatusId()
    {
        return StatusId;
    }

    /// <summary>
    /// Sets every property to 0 explicitly, the same values the defaults would already give.
    /// </summary>
    public PersonalBonus()
    {
        PersonalBonusId = 0;
        PersonalId = 0;
        BonusValue = 0;
        StatusId = 0;
    }

    /// <summary>
    /// SetRawData runs before the four GetRawValue reads so that they draw on this element. The
    /// mst_personal_id key is the same one Personal reads into its own PersonalId.
    /// </summary>
    public PersonalBonus(object rawData)
    {
        SetRawData(rawData);

        PersonalBonusId = GetRawValue<uint>("mst_personal_bonus_id");
        PersonalId = GetRawValue<uint>("mst_personal_id");
        BonusValue = GetRawValue<int>("personal_bonus_value");
        StatusId = GetRawValue<uint>("mst_personal_status_id");
    }
}
