/*
 * Holds one response decoded from a keyed object by the ObjectReader base class, exposing its
 * response kind, stone count, settlement id, status and process kind, plus a position and a limit.
 * SetRawDataCopy hands the data to the base first and then copies keyed values into typed fields
 * through the public properties. Each field then has many interchangeable get and set methods that
 * all touch the same backing field. A value written through any of them is seen by every other
 * accessor and by the property.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

public class ResponseData : ObjectReader
{
    public ResponseData()
    {
    }

    public ResponseData(object data) : base(data)
    {
    }

    /// <summary>
    /// Overrides the base so that each new data object also refreshes the typed fields. The base
    /// call runs before any HasKey or GetValue read in this method.
    /// </summary>
    public override void SetRawDataCopy(object data)
    {
        base.SetRawDataCopy(data);
        // "responseType" is read with no HasKey check, unlike the later keys. The uint is cast to
        // ResponseKind unchecked, so 3 becomes IsSettlement, while 7 yields an enum value that
        // matches no named member.
        this.ResponseType = (ResponseKind) this.GetValue<uint>("responseType");
        // When an optional key is absent, its field is not reset and keeps its earlier value. That
        // is the default on a new instance, or whatever an earlier call or setter stored.
        if (this.HasKey("stoneCount"))
        {
            this.StoneCount = this.GetValue<uint>("stoneCount");
        }
        if (this.HasKey("settlementID"))
        {
            // The settlement id is the only 64-bit value read here; the other values are read as
            // uint.
            this.SettlementId = this.GetValue<ulong>("settlementID");
        }
        if (this.HasKey("status"))
        {
            // Same unchecked cast as the response type: 1 gives Start and 2 gives End, while other
            // numbers give unnamed StatusCode values.
            this.Status = (StatusCode) this.GetValue<uint>("status");
        }
        if (this.HasKey("processType"))
        {
            this.ProcessType = (ProcessKind) this.GetValue<uint>("processType");
        }
    }

    /// <summary>
    /// PushStatus, ApplyStatus, ApplyStatusCode, StoreStatus, AssignStatus, WriteStatus and the
    /// Status setter all store into the same status field, with no validation.
    /// </summary>
    public void PushStatus(StatusCode value)
    {
        this.status = value;
    }

    /// <summary>
    /// Filled from the "settlementID" key in SetRawDataCopy. The matching Push, Apply, Put, Read,
    /// Fetch, Peek, Collect and GetSettlementIdValue methods all use the same field.
    /// </summary>
    public ulong SettlementId
    {
        get
        {
            return this.settlementId;
        }
        set
        {
            this.settlementId = value;
        }
    }

    public ProcessKind PeekProcessKind()
    {
        return this.processType;
    }

    /// <summary>
    /// SetRawDataCopy never reads position from the data. It changes only through this and the
    /// other position setters or the Position property.
    /// </summary>
    public void ApplyPosition(uint value)
    {
        this.position = value;
    }

    public uint RetrievePosition()
    {
        return this.position;
    }

    public void ApplyStatus(StatusCode value)
    {
        this.status = value;
    }

    public uint CollectPosition()
    {
        return this.position;
    }

    public void AssignResponseKind(ResponseKind value)
    {
        this.responseType = value;
    }

    public void StoreProcessKind(ProcessKind value)
    {
        this.processType = value;
    }

    public void WritePosition(uint value)
    {
        this.position = value;
    }

    public ResponseKind ActiveResponseKind()
    {
        return this.responseType;
    }

    public void PushSettlementId(ulong value)
    {
        this.settlementId = value;
    }

    public void WriteResponseKind(ResponseKind value)
    {
        this.responseType = value;
    }

    public void ApplyProcessType(ProcessKind value)
    {
        this.processType = value;
    }

    public uint FetchStoneCount()
    {
        return this.stoneCount;
    }

    /// <summary>
    /// Limit, like position, is never loaded by SetRawDataCopy. It holds 0 on a new instance until
    /// PushLimit, ApplyLimit or the Limit setter assigns it.
    /// </summary>
    public uint ReadLimit()
    {
        return this.limit;
    }

    public ResponseKind PendingResponseKind()
    {
        return this.responseType;
    }

    public void WriteStoneCount(uint value)
    {
        this.stoneCount = value;
    }

    public uint CurrentStoneCount()
    {
        return this.stoneCount;
    }

    public void WriteProcessKind(ProcessKind value)
    {
        this.processType = value;
    }

    public ResponseKind CurrentResponseKind()
    {
        return this.responseType;
    }

    public ulong CollectSettlementId()
    {
        return this.settlementId;
    }

    public void PushLimit(uint value)
    {
        this.limit = value;
    }

    public void PushStoneCount(uint value)
    {
        this.stoneCount = value;
    }

    public uint ReadStoneCount()
    {
        return this.stoneCount;
    }

    public ResponseKind ReadResponseKind()
    {
        return this.responseType;
    }

    public StatusCode FetchStatus()
    {
        return this.status;
    }

    public ProcessKind ReadProcessKind()
    {
        return this.processType;
    }

    public void AssignStoneCount(uint value)
    {
        this.stoneCount = value;
    }

    public void ApplyStatusCode(StatusCode value)
    {
        this.status = value;
    }

    public uint Position
    {
        get
        {
            return this.position;
        }
        set
        {
            this.position = value;
        }
    }

    public uint FetchLimit()
    {
        return this.limit;
    }

    public uint Limit
    {
        get
        {
            return this.limit;
        }
        set
        {
            this.limit = value;
        }
    }

    public uint GetLimit()
    {
        return this.limit;
    }

    public uint GetPosition()
    {
        return this.position;
    }

    public void StorePosition(uint value)
    {
        this.position = value;
    }

    /// <summary>
    /// The backing field is also written by WriteStoneCount, PushStoneCount, AssignStoneCount,
    /// PutStoneCount, ApplyStoneCount and AssignStoneTotal.
    /// </summary>
    public uint StoneCount
    {
        get
        {
            return this.stoneCount;
        }
        set
        {
            this.stoneCount = value;
        }
    }

    public uint PeekPosition()
    {
        return this.position;
    }

    public void PutStoneCount(uint value)
    {
        this.stoneCount = value;
    }

    public StatusCode ReadStatus()
    {
        return this.status;
    }

    public ResponseKind PeekResponseKind()
    {
        return this.responseType;
    }

    public void PushResponseKind(ResponseKind value)
    {
        this.responseType = value;
    }

    public StatusCode Status
    {
        get
        {
            return this.status;
        }
        set
        {
            this.status = value;
        }
    }

    public ResponseKind ResponseType
    {
        get
        {
            return this.responseType;
        }
        set
        {
            this.responseType = value;
        }
    }

    public ProcessKind ProcessType
    {
        get
        {
            return this.processType;
        }
        set
        {
            this.processType = value;
        }
    }

    public void StoreStatus(StatusCode value)
    {
        this.status = value;
    }

    public uint PeekStoneCount()
    {
        return this.stoneCount;
    }

    public ulong ReadSettlementId()
    {
        return this.settlementId;
    }

    public void PutPosition(uint value)
    {
        this.position = value;
    }

    public void StoreResponseKind(ResponseKind value)
    {
        this.responseType = value;
    }

    public void ApplySettlementId(ulong value)
    {
        this.settlementId = value;
    }

    public void ApplyLimit(uint value)
    {
        this.limit = value;
    }

    public void PutSettlementId(ulong value)
    {
        this.settlementId = value;
    }

    public void AssignPosition(uint value)
    {
        this.position = value;
    }

    public uint GetStoneCount()
    {
        return this.stoneCount;
    }

    public void AssignStatus(StatusCode value)
    {
        this.status = value;
    }

    public StatusCode CollectStatus()
    {
        return this.status;
    }

    public void ApplyStoneCount(uint value)
    {
        this.stoneCount = value;
    }

    public uint ReadPosition()
    {
        return this.position;
    }

    public void ApplyResponseKind(ResponseKind value)
    {
        this.responseType = value;
    }

    public void PutResponseKind(ResponseKind value)
    {
        this.responseType = value;
    }

    public ulong FetchSettlementId()
    {
        return this.settlementId;
    }

    public ulong PeekSettlementId()
    {
        return this.settlementId;
    }

    public ulong GetSettlementIdValue()
    {
        return this.settlementId;
    }

    public ResponseKind GetResponseKind()
    {
        return this.responseType;
    }

    public void ApplyProcessKind(ProcessKind value)
    {
        this.processType = value;
    }

    public ProcessKind FetchProcessKind()
    {
        return this.processType;
    }

    public ResponseKind FetchResponseKind()
    {
        return this.responseType;
    }

    public uint PeekLimit()
    {
        return this.limit;
    }

    public ProcessKind GetProcessKind()
    {
        return this.processType;
    }

    public void WriteStatus(StatusCode value)
    {
        this.status = value;
    }

    public ResponseKind LatestResponseKind()
    {
        return this.responseType;
    }

    /// <summary>
    /// Writes the same stoneCount field that the StoneCount property and the other stone count
    /// setters use.
    /// </summary>
    public void AssignStoneTotal(uint value)
    {
        this.stoneCount = value;
    }

    public ResponseKind CollectResponseKind()
    {
        return this.responseType;
    }

    /// <summary>
    /// These backing fields are hidden from debugger variable views, so their values appear only
    /// through the public properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ResponseKind responseType;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint position;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint stoneCount;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint limit;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ulong settlementId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private StatusCode status;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ProcessKind processType;

    /// <summary>
    /// Values 0 to 2 in declaration order: None 0, Buy 1, Use 2. They match the numbers read from
    /// "processType".
    /// </summary>
    public enum ProcessKind
    {
        None,
        Buy = 1,
        Use
    }

    /// <summary>
    /// Values are None 0, Start 1 and End 2, and SetRawDataCopy casts the "status" number straight
    /// to them.
    /// </summary>
    public enum StatusCode
    {
        None,
        Start = 1,
        End
    }

    /// <summary>
    /// Null is 0, so a new instance reports Null until SetRawDataCopy or a setter assigns a kind.
    /// None is 1, Error 2 and IsSettlement 3.
    /// </summary>
    public enum ResponseKind
    {
        Null,
        None,
        Error,
        IsSettlement
    }
}
