/*
 * Reads one character entry from raw data. Its id comes from "mst_chara_id", and each
 * "correlationList" entry is read as a SupportSlot in the Supports list.
 */
using System.Collections.Generic;

public class DeckCharacter : ObjectReader {
    public uint CharacterId { get; private set; }
    public List<SupportSlot> Supports { get; private set; }

    public DeckCharacter() {
    }

    public DeckCharacter(object data) : base(data) {
    }

    public override void SetRawDataCopy(object data) {
        base.SetRawDataCopy (data);
        CharacterId = this.GetValue<uint>("mst_chara_id");
        Supports = this.GetObjectList<SupportSlot>("correlationList", null);
    }
}
