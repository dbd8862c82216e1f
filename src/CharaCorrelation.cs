/*
 * Turns a JSON array of correlation records into table entries keyed by correlation id, then
 * answers lookups by character id. LoadRecords builds each record through the raw-data constructor
 * and adds it to the table's Records. FindByCharaIdValue scans every record of the shared Instance
 * table, keeps those whose character id matches, and sorts them ascending by their sort value. The
 * comparison delegate is shared, static state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

public class CharaCorrelation : MasterDataTable<CharaCorrelation> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint correlationId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint charaId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int sortOrder;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint correlationCharaId;

    private static Comparison<CharaCorrelation> sortOrderComparison;

    public int SortOrder {
        get {
            return this.sortOrder;
        }
        private set {
            this.sortOrder = value;
            return;
        }
    }

    /// <summary>
    /// Every call returns the same key, whatever file name is passed in.
    /// </summary>
    protected override string BuildFileKey(string fileName) {
        return "story/mst_correlation";
    }

    public CharaCorrelation() {
    }

    /// <summary>
    /// The JSON must be an array of record objects. Each record becomes one entry under its
    /// correlation id as decimal text, so id 12 is stored under "12".
    /// </summary>
    protected override bool LoadRecords(string json) {
        List<object> list = MiniJSON.Json.Deserialize(json) as List<object>;
        int i = 0;
        while (i < list.Count) {
            object obj = list[i];
            CharaCorrelation n = new CharaCorrelation(obj);
            Records.Add(n.CorrelationId.ToString(), n);
            i = i + 1;
        }
        return true;
    }

    public static List<CharaCorrelation> FindByCharaIdValue(uint targetCharaId) {
        List<CharaCorrelation> list = new List<CharaCorrelation>();
        // Copies the shared table's values into a new list, and the scan runs over that list.
        List<CharaCorrelation> list2 = new List<CharaCorrelation>(MasterDataTable<CharaCorrelation>.Instance.Records.Values);
        int i = 0;
        while (i < list2.Count) {
            if (list2[i].CharaId == targetCharaId) {
                list.Add(list2[i]);
            }
            i = i + 1;
        }
        List<CharaCorrelation> list3 = list;
        // The comparison delegate is created on the first call and reused by later calls.
        if (CharaCorrelation.sortOrderComparison == null) {
            CharaCorrelation.sortOrderComparison = new Comparison<CharaCorrelation>(CharaCorrelation.CompareBySortOrder);
        }
        // List.Sort is not stable, so records with equal sort values may come back in any order.
        // Sort values 3, 1, 2 come back as 1, 2, 3.
        list3.Sort(CharaCorrelation.sortOrderComparison);
        return list;
    }

    public uint CorrelationCharaId {
        get {
            return this.correlationCharaId;
        }
        private set {
            this.correlationCharaId = value;
            return;
        }
    }

    public CharaCorrelation(object rawData) {
        // The raw record is set first, and the four fields are then read from it by key.
        SetRawData(rawData);
        this.CorrelationId = MasterDataTable<CharaCorrelation>.GetRawValue<uint>("mst_correlation_id");
        this.CharaId = MasterDataTable<CharaCorrelation>.GetRawValue<uint>("mst_chara_id");
        this.SortOrder = MasterDataTable<CharaCorrelation>.GetRawValue<int>("sort");
        this.CorrelationCharaId = MasterDataTable<CharaCorrelation>.GetRawValue<uint>("correlation_chara_id");
        return;
    }

    public uint CharaId {
        get {
            return this.charaId;
        }
        private set {
            this.charaId = value;
            return;
        }
    }

    public uint CorrelationId {
        get {
            return this.correlationId;
        }
        private set {
            this.correlationId = value;
            return;
        }
    }

    private static int CompareBySortOrder(CharaCorrelation left, CharaCorrelation right) {
        // Returns a negative result when left has the smaller sort value, which gives ascending
        // order.
        return left.SortOrder - right.SortOrder;
    }
}
