/*
 * Holds one login bonus definition. SetRawDataCopy hands the raw data to the base reader first,
 * then fills the name, description, background image and count from named keys, and reads a nested
 * list of effect entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoginBonusData : ObjectReader
{
    public string LoginBonusName { get; set; }

    public string Description { get; set; }

    public string BackgroundImage { get; set; }

    public int LoginBonusCount { get; set; }

    public List<EffectData> BonusDataList { get; set; }

    public LoginBonusData()
    {
    }

    public LoginBonusData(object userData) : base(userData)
    {
    }

    public override void SetRawDataCopy(object userData)
	{
		base.SetRawDataCopy(userData);
        LoginBonusName = GetValue<string>("loginBonusName");
        Description = GetValue<string>("description");
        BackgroundImage = GetValue<string>("backgroundImage");
        LoginBonusCount = GetValue<int>("loginBonusCount");
        // Each element under the bonusDataList key becomes an EffectData, with null passed as the
        // second argument.
        BonusDataList = GetObjectList<EffectData>("bonusDataList", null);
	}
}
