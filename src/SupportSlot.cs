/// <summary>
/// Reads one support link from raw data: owner id from "mst_correlation_id", helper id from
/// "correlation_chara_id", and a status integer that, unlike the ids, callers may overwrite later.
/// </summary>
public class SupportSlot : ObjectReader {
    public uint OwnerId { get; private set; }
    public uint HelperId { get; private set; }
    public int Status { get; set; }

    public SupportSlot() {
    }

    public SupportSlot(object data) : base(data) {
    }

    public override void SetRawDataCopy(object data) {
        base.SetRawDataCopy (data);
        OwnerId = this.GetValue<uint>("mst_correlation_id");
        HelperId = this.GetValue<uint>("correlation_chara_id");
        Status = this.GetValue<int>("status");
    }
}
