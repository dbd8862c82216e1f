/*
 * Holds one master-data row that pairs a personal id with a card id, a name and a max value, and
 * fills the table's Records from a JSON array of such rows. Each loader deserializes the text with
 * MiniJSON, builds a Personal from every element through the raw-data constructor, and adds it to
 * Records under the decimal text of an id. The loaders differ only in which accessor supplies that
 * key, whether they skip element zero, and the bool they return. The string builders prepend fixed
 * prefixes to a value, and the getters return the four properties unchanged.
 */
using System.Collections.Generic;
using MiniJSON;
public class Personal : MasterDataTable<Personal> {
    public string PersonalName { get; private set; }

    public uint PersonalId { get; private set; }

    public uint CardId { get; private set; }

    public int MaxValue { get; private set; }



    /// <summary>
    /// Keys each record by the decimal text of PersonalId, so id 42 is stored under "42". If the
    /// JSON top level is not an array, the as cast yields null and array.Count throws
    /// NullReferenceException. An empty array adds nothing and still returns true.
    /// </summary>
    protected override bool LoadRecords(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 0; i < array.Count; i++)
        {
            var item = array[i];

            var myPageCharaData = new Personal(item);
            Records.Add(myPageCharaData.PersonalId.ToString(), myPageCharaData);
        }

        return true;
    }

    /// <summary>
    /// Walks from index 0 like LoadRecords, but takes each key from ReadCardId.
    /// </summary>
    protected virtual bool LoadPersonalsFromCardIds(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 0; i < array.Count; i++)
        {
            var item = array[i];

            var myPageCharaData = new Personal(item);
            Records.Add(myPageCharaData.ReadCardId().ToString(), myPageCharaData);
        }

        return true;
    }

    /// <summary>
    /// Walks from index 0 with keys from ReadPersonalId, and returns false even when every element
    /// loads.
    /// </summary>
    protected virtual bool LoadPersonalsFromReadIds(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 0; i < array.Count; i++)
        {
            var item = array[i];

            var myPageCharaData = new Personal(item);
            Records.Add(myPageCharaData.ReadPersonalId().ToString(), myPageCharaData);
        }

        return false;
    }

    /// <summary>
    /// Starting at 1 treats element 0 as a header that never becomes a record. For a three-element
    /// array only indices 1 and 2 are added, and an array of zero or one element adds nothing.
    /// </summary>
    protected virtual bool LoadPersonalsSkippingHeader(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 1; i < array.Count; i++)
        {
            var item = array[i];

            var myPageCharaData = new Personal(item);
            Records.Add(myPageCharaData.PersonalId.ToString(), myPageCharaData);
        }

        return false;
    }

    /// <summary>
    /// Skips element 0 and takes keys from GetPersonalId, which returns PersonalId, then returns
    /// true.
    /// </summary>
    protected virtual bool ImportPersonalsSkippingHeader(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 1; i < array.Count; i++)
        {
            var item = array[i];

            var myPageCharaData = new Personal(item);
            Records.Add(myPageCharaData.GetPersonalId().ToString(), myPageCharaData);
        }

        return true;
    }

    /// <summary>
    /// Runs the same steps as ImportPersonalsSkippingHeader: it starts from index 1, takes keys
    /// from GetPersonalId, and returns true.
    /// </summary>
    protected virtual bool ImportPersonalIdsSkipping(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 1; i < array.Count; i++)
        {
            var item = array[i];

            var myPageCharaData = new Personal(item);
            Records.Add(myPageCharaData.GetPersonalId().ToString(), myPageCharaData);
        }

        return true;
    }

    /// <summary>
    /// Walks from index 0 with keys from ReadCardId, and returns false.
    /// </summary>
    protected virtual bool LoadPersonalsFromCardKeys(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 0; i < array.Count; i++)
        {
            var item = array[i];

            var myPageCharaData = new Personal(item);
            Records.Add(myPageCharaData.ReadCardId().ToString(), myPageCharaData);
        }

        return false;
    }

    /// <summary>
    /// Skips element 0, takes keys from ReadCardId, and returns true.
    /// </summary>
    protected virtual bool ImportPersonalsByCardIds(string json)
    {
        List<object> array = Json.Deserialize(json) as List<object>;

        for (int i = 1; i < array.Count; i++)
        {
            var item = array[i];

            var myPageCharaData = new Personal(item);
            Records.Add(myPageCharaData.ReadCardId().ToString(), myPageCharaData);
        }

        return true;
    }

    /// <summary>
    /// Overrides the base key builder by prefixing a folder segment, so "abc" becomes
    /// "skinship/abc".
    /// </summary>
    protected override string BuildFileKey(string value)
    {
        return "skinship/" + value;
    }

    /// <summary>
    /// Joins the prefix and value with no separator, so "7" gives "scriptName7". A null value gives
    /// the prefix alone, because C# string concatenation treats null as empty.
    /// </summary>
    protected virtual string BuildScriptNameKey(string value)
    {
        return "scriptName" + value;
    }

    protected virtual string BuildStoneCountKey(string value)
    {
        return "stoneCount" + value;
    }

    protected virtual string BuildCharaDescKey(string value)
    {
        return "chara_desc" + value;
    }

    protected virtual string BuildUserCardKey(string value)
    {
        return "user_card_id" + value;
    }

    /// <summary>
    /// Adds no slash between the fixed origin and value, so value has to supply its own leading "/"
    /// to form a path.
    /// </summary>
    protected virtual string BuildCdnUrl(string value)
    {
        return "https://appreview-cdn.game.example" + value;
    }

    /// <summary>
    /// Appends value straight after the period, with no space in between.
    /// </summary>
    protected virtual string FormatNetworkError(string value)
    {
        return "Network error." + value;
    }

    protected virtual string BuildBgmKey(string value)
    {
        return "bgm" + value;
    }

    /// <summary>
    /// Each getter returns its backing property as is, with no checks or conversions.
    /// </summary>
    public uint GetPersonalId()
    {
        return PersonalId;
    }

    public uint ReadPersonalId()
    {
        return PersonalId;
    }

    public uint QueryPersonalId()
    {
        return PersonalId;
    }

    public uint ReadCardId()
    {
        return PersonalId;
    }

    public uint ObtainCardId()
    {
        return CardId;
    }

    public uint CurrentCardId()
    {
        return CardId;
    }

    public uint GetCardIdValue()
    {
        return CardId;
    }

    public uint FetchCardId()
    {
        return CardId;
    }

    public uint QueryCardId()
    {
        return CardId;
    }

    public string GetPersonalName()
    {
        return PersonalName;
    }

    public string FetchPersonalName()
    {
        return PersonalName;
    }

    public string ObtainPersonalName()
    {
        return PersonalName;
    }

    public string QueryPersonalName()
    {
        return PersonalName;
    }

    public string ObtainPersonalNameValue()
    {
        return PersonalName;
    }

    public string GetPersonalNameValue()
    {
        return PersonalName;
    }

    public string PeekPersonalName()
    {
        return PersonalName;
    }

    public string CurrentPersonalName()
    {
        return PersonalName;
    }

    public int GetMaxValue()
    {
        return MaxValue;
    }

    public int PeekMaxValue()
    {
        return MaxValue;
    }

    public int CurrentMaxValue()
    {
        return MaxValue;
    }

    public int ReadMaxValue()
    {
        return MaxValue;
    }

    public int ObtainMaxValue()
    {
        return MaxValue;
    }

    /// <summary>
    /// Leaves MaxValue unassigned, so it keeps the int default of 0.
    /// </summary>
    public Personal()
    {
        PersonalId = 0;
        CardId = 0;
        PersonalName = string.Empty;
    }

    /// <summary>
    /// Builds a record from one deserialized element. SetRawData runs first so that the GetRawValue
    /// reads after it draw on this element. The four JSON keys map to PersonalId, CardId,
    /// PersonalName and MaxValue in turn.
    /// </summary>
    public Personal(object rawData)
    {
        SetRawData(rawData);

        PersonalId = GetRawValue<uint>("mst_personal_id");
        CardId = GetRawValue<uint>("mst_card_id");
        PersonalName = GetRawValue<string>("personal_name");
        MaxValue = GetRawValue<int>("personal_max_value");
    }
}
