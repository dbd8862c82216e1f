/*
 * Holds a gacha table made of a rarity number, its rate as text, and a list of EmissionEntry
 * objects. All three are read from raw data in SetRawDataCopy after the base call. Properties have
 * private setters, and the remaining methods are aliases that return these same fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GachaTable : ObjectReader
{
    private int rare;
    private string rareRate;
    /// <summary>
    /// Every emissions accessor returns this same list instance, so any change a caller makes to it
    /// is seen by all other callers.
    /// </summary>
    private List<EmissionEntry> emissions;

    public List<EmissionEntry> GetEmissions() => emissions;
    public int GetRare() => rare;
    public List<EmissionEntry> Emissions { get => emissions; private set => emissions = value; }
    public string GetRareRate() => rareRate;
    public List<EmissionEntry> ReadEmissions() => emissions;
    public string RareRate { get => rareRate; private set => rareRate = value; }
    public int ReadRare() => rare;
    public int FetchRare() => rare;
    public int FetchRareLevel() => rare;
    public string ReadRateText() => rareRate;
    public string FetchRateText() => rareRate;
    public int ReadRareValue() => rare;
    public List<EmissionEntry> FetchEmissions() => emissions;
    public List<EmissionEntry> ReadEmissionList() => emissions;
    public override void SetRawDataCopy(System.Object rawData)
    {
        base.SetRawDataCopy(rawData);
        Rare = GetValue<System.Int32>("rare");
        RareRate = GetValue<System.String>("rare_rate");
        // Each item under "emissions_list" becomes an EmissionEntry, which fills its own fields
        // from its own keys.
        Emissions = GetObjectList<EmissionEntry>("emissions_list", null);
    }

    /// <summary>
    /// Fields stay at their defaults: rare is 0, and rareRate and emissions are null, so callers
    /// must handle a null list.
    /// </summary>
    public GachaTable(){}

    public int Rare { get => rare; private set => rare = value; }
    public List<EmissionEntry> GetEmissionList() => emissions;
    public List<EmissionEntry> ViewEmissions() => emissions;
    public int ViewRare() => rare;
    public int ViewRareLevel() => rare;
    public int ViewRareCount() => rare;
    /// <summary>
    /// rawData goes only to the base. The fields are set in SetRawDataCopy.
    /// </summary>
    public GachaTable(System.Object rawData) : base(rawData)
    {

    }
    public string ViewRateText() => rareRate;

}
