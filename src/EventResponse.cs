/*
 * Reads an event response from raw data. ResultExp takes the uint in the "mst_union_id" field, and
 * each "charaList" entry is read as a DeckCharacter with its own supports.
 */
using System.Collections.Generic;

public class EventResponse : ObjectReader {
    public uint ResultExp { get; private set; }
    public List<DeckCharacter> Characters { get; private set; }

    public EventResponse() {
    }

    public EventResponse(object data) : base(data) {
    }

    public override void SetRawDataCopy(object data) {
        base.SetRawDataCopy (data);
        ResultExp = this.GetValue<uint>("mst_union_id");
        Characters = this.GetObjectList<DeckCharacter>("charaList", null);
    }
}
