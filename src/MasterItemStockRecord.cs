/*
 * Holds one item-stock row, taking the id, user id, master item id and count from raw data into
 * typed properties whenever raw data is set.
 */
using UnityEngine;

public class MasterItemStockRecord : ObjectReader
{
    public uint Id { get; private set; }
    public uint UserId { get; private set; }
    public uint MstItemId { get; private set; }
    public uint Count { get; private set; }

    public MasterItemStockRecord()
    {
    }

    public MasterItemStockRecord(object rawData)
        : base(rawData)
    {
    }

    public override void SetRawDataCopy(object rawData)
    {
        // The base copy runs before the field reads below.
        base.SetRawDataCopy(rawData);
        Id = base.GetValue<uint>("id");
        UserId = base.GetValue<uint>("user_id");
        MstItemId = base.GetValue<uint>("mst_item_id");
        Count = base.GetValue<uint>("count");
    }
}
