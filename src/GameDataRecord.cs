/*
 * Wraps a raw data object through ObjectReader and caches three of its fields as typed properties:
 * card ID, card number and an album flag. SetRawDataCopy refreshes all three whenever new data is
 * set through it.
 */
using System.Diagnostics;

public class GameDataRecord : ObjectReader
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint cardId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint cardNo;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isAlbum;
    public bool IsAlbum
    {
        get
        {
            return this.isAlbum;
        }
        private set
        {
            this.isAlbum = value;
        }
    }
    public override void SetRawDataCopy(object data)
    {
        // The base call runs first so that the GetValue reads below see the new data.
        base.SetRawDataCopy(data);
        this.CardId = this.GetValue<uint>("mstCardID");
        this.CardNo = this.GetValue<uint>("cardNo");
        // Only an albumFlg of exactly 1 counts as album; 0, 2 or any other value gives false.
        this.IsAlbum = (this.GetValue<int>("albumFlg") == 1);
    }
    public GameDataRecord(object data) : base(data)
    {
    }
    public uint CardNo
    {
        get
        {
            return this.cardNo;
        }
        private set
        {
            this.cardNo = value;
        }
    }
    public uint CardId
    {
        get
        {
            return this.cardId;
        }
        private set
        {
            this.cardId = value;
        }
    }
    public GameDataRecord()
    {
    }
}
