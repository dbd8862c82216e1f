/*
 * Builds tips records from a JSON array, one TipsMaster per element keyed by its Id as a string,
 * and filters them by type and, optionally, by whether the local time falls in each record's
 * start/end window. LoadRecords hands each array element to the dictionary constructor, which
 * stores the raw data and then reads named fields into typed properties. FindActiveByKind reads
 * the shared Instance's Records, so records must be loaded before it is called.
 */
using System;
using System.Collections.Generic;

public class TipsMaster : MasterDataTable<TipsMaster>
{
	public uint Id                      { get; private set; }
	public int Type2                    { get; private set; }
	public uint UnionId                 { get; private set; }
	public uint CharaId                 { get; private set; }
	public string Title                 { get; private set; }
	public string Description           { get; private set; }
	public string CharaName             { get; private set; }
	public string VoiceActor            { get; private set; }
	public string Illustrator           { get; private set; }
	public string Age                   { get; private set; }
	public string Height                { get; private set; }
	public string FavoriteFood          { get; private set; }
	public string CharaDescription      { get; private set; }
	public System.DateTime StartTime    { get; private set; }
	public System.DateTime EndTime      { get; private set; }

	public TipsMaster()
	{
	}

	public TipsMaster(Dictionary<string, object> response)
	{
		// The raw data is stored first, before any of the GetRawValue reads below.
		SetRawData(response);
		Id = GetRawValue<uint>("mst_dl_txt_id");
		Type2 = GetRawValue<int>("dl_txt_type");
		UnionId = GetRawValue<uint>("mst_union_id");
		CharaId = GetRawValue<uint>("mst_chara_id");
		Title = GetRawValue<string>("tips_title");
		Description = GetRawValue<string>("tips_desc");
		CharaName = GetRawValue<string>("chara_name");
		VoiceActor = GetRawValue<string>("chara_voice_actor");
		Illustrator = GetRawValue<string>("chara_illustrator");
		Age = GetRawValue<string>("chara_age");
		Height = GetRawValue<string>("chara_height");
		FavoriteFood = GetRawValue<string>("chara_favorite_food");
		CharaDescription = GetRawValue<string>("chara_desc");
		StartTime = GetRawValue<System.DateTime>("start_time");
		EndTime = GetRawValue<System.DateTime>("end_time");
	}

	protected override string BuildFileKey(string dic)
	{
		return "tips/" + dic;
	}

	protected override bool LoadRecords(string str)
	{
		// The text must deserialize to a JSON array; otherwise the as-cast yields null and
		// ht.Count throws.
		var ht = MiniJSON.Json.Deserialize(str) as List<object>;
        for (int i = 0; i < ht.Count; i++)
        {
            var hData = ht[i] as Dictionary<string, object>;
            TipsMaster newItem = new TipsMaster(hData);
            // The key is the Id in decimal text, e.g. Id 42 is stored under "42".
            Records.Add(newItem.Id.ToString(), newItem);
        }
        return true;
	}

	public static List<TipsMaster> FindActiveByKind(int type_, bool isNow = true)
	{
		// An empty or unloaded table gives null, not an empty list, after logging an error.
		if (Instance.Records == null || Instance.Records.Count <= 0)
		{
			GameLogger.LogErrorMessage13("チップスマスタは読み込まれていない");
			return null;
		}
		List<TipsMaster> all = new List<TipsMaster>(Instance.Records.Values);
		List<TipsMaster> RetList = new List<TipsMaster>();
		for (int i = 0; i < all.Count; i ++)
		{
			if (isNow)
			{
				// Now is local time, read once per record; both bounds are inclusive, so a tip
				// whose EndTime equals now is kept.
				var now = DateTime.Now;
				if (now < all[i].StartTime || now > all[i].EndTime )
				{
					continue;
				}
			}
			// When isNow is false only Type2 is compared, so expired and future tips are included
			// too.
			if (all[i].Type2 == type_)
			{
				RetList.Add(all[i]);
			}
		}
		return RetList;
	}
}
