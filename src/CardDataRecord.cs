/**
 * @class CardDataRecord
 * @brief Result of a card evolution, read from the "evolutionDetail" entry.
 */
public class CardDataRecord : ObjectReader
{
    /**
     * The card as it is after the evolution.
     */
    public UnitCard Asset { get; private set; }

    /**
     * The script that plays the evolution.
     */
    public string ScriptPath { get; private set; }

    public CardDataRecord()
    {
    }

    public CardDataRecord(object rawData) : base(rawData)
    {
    }

    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
        ObjectReader detail = new ObjectReader(GetValue<object>("evolutionDetail"));
        ScriptPath = detail.GetValue<string>("evolution_script");
        Asset = new UnitCard(detail.GetValue<object>("userCardData"));
    }
}
