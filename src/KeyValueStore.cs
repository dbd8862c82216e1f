/*
 * Keeps a string-to-string map in a single Dictionary. The map is filled one pair at a time
 * through the Add-style methods, or in bulk by LoadRows and LoadCsv, which parse delimited text
 * with DelimitedTable. It is read back through lookup methods, key arrays and value lists. Many
 * public members share identical bodies under different names. Lookups pass through a presence
 * check before indexing, so a null or missing key yields an empty string rather than an exception.
 * Key arrays come back null for an empty store, while value lists come back empty. Nothing removes
 * a single entry; only the Clear-style methods empty the store.
 */
using System.Collections.Generic;

public class KeyValueStore {
    /// <summary>
    /// The only state, shared by every method. It is assigned an empty dictionary in the
    /// constructor, and keys compare with the default ordinal string comparer.
    /// </summary>
    private Dictionary<string, string> entries;
    public void ClearEntries() {
        // Removes every pair at once. ResetEntries, EmptyStore, WipeEntries, RemoveAll,
        // DropEntries and ClearAll do exactly the same.
        entries.Clear();
    }
    public List<string> GetValueList() {
        List<string> values = new List<string>();
        // Walks the values in the dictionary's enumeration order into a new list, so the caller
        // can change the list without touching the store. An empty store gives an empty list, not
        // null.
        Dictionary<string, string>.ValueCollection.Enumerator enumerator = entries.Values.GetEnumerator();
        while (enumerator.MoveNext()) {
            values.Add(enumerator.Current);
        }
        return values;
    }
    public string GetValueOrEmpty(string key) {
        // KeyExists turns a null key into false, so the method returns an empty string instead of
        // letting ContainsKey throw on null. The second test checks presence again before the
        // indexer read.
        if (!KeyExists(key)) {
            return string.Empty;
        }
        if (!entries.ContainsKey(key)) {
            return string.Empty;
        }
        return entries[key];
    }
    public string TryReadValue(string key) {
        if (!IsKeyPresent(key)) {
            return string.Empty;
        }
        if (!entries.ContainsKey(key)) {
            return string.Empty;
        }
        return entries[key];
    }
    public string[] GetKeys() {
        // Sizes the array to the current key count and copies from index 0; for example, keys a
        // and b give [a, b]. With no keys the method returns null rather than a zero-length array,
        // so callers must test for null.
        string[] keys = new string[entries.Keys.Count];
        entries.Keys.CopyTo(keys, 0);
        if (keys.Length == 0) {
            return null;
        }
        return keys;
    }
    public string LookupValue(string key) {
        if (!HasKey(key)) {
            return string.Empty;
        }
        if (!entries.ContainsKey(key)) {
            return string.Empty;
        }
        return entries[key];
    }
    public int ReadCount() {
        return entries.Count;
    }
    public bool HasKey(string key) {
        // A null key or null map reads as absent. IsKeyPresent, KeyExists, ContainsKeyName and
        // HasEntry share this body, while ContainsKeyOrNull, HasEntryOrNull and KeyPresent return
        // true in the same case.
        if (entries == null || key == null) {
            return false;
        }
        return entries.ContainsKey(key);
    }
    public bool ContainsKeyName(string key) {
        if (entries == null || key == null) {
            return false;
        }
        return entries.ContainsKey(key);
    }
    public string[] GetKeyArray() {
        string[] keys = new string[entries.Keys.Count];
        entries.Keys.CopyTo(keys, 0);
        if (keys.Length == 0) {
            return null;
        }
        return keys;
    }
    public string FetchValue(string key) {
        if (!HasKey(key)) {
            return string.Empty;
        }
        if (!entries.ContainsKey(key)) {
            return string.Empty;
        }
        return entries[key];
    }
    public bool IsKeyPresent(string key) {
        if (entries == null || key == null) {
            return false;
        }
        return entries.ContainsKey(key);
    }
    public void ResetEntries() {
        entries.Clear();
    }
    public string[] KeysAfterFirst() {
        // Reserves one extra slot, so keys are copied from index 1 and slot 0 stays null. For
        // example, keys a and b give [null, a, b] of length 3. An empty store gives length 1,
        // which returns null; KeysSkippingHeader behaves the same.
        string[] keys = new string[entries.Keys.Count + 1];
        entries.Keys.CopyTo(keys, 1);
        if (keys.Length == 1) {
            return null;
        }
        return keys;
    }
    public string[] SnapshotKeys() {
        string[] keys = new string[entries.Keys.Count];
        entries.Keys.CopyTo(keys, 0);
        if (keys.Length == 0) {
            return null;
        }
        return keys;
    }
    public void EmptyStore() {
        entries.Clear();
    }
    public int EntryCount() {
        return entries.Count;
    }
    public void AddEntry(string key, string value) {
        // A null key is skipped silently. A key already present makes Dictionary.Add throw
        // ArgumentException, so the store must be cleared before a key can be re-added. A null
        // value is stored as given, and lookups of that key then return null instead of an empty
        // string.
        if (key != null) {
            entries.Add(key, value);
        }
    }
    public bool KeyExists(string key) {
        if (entries == null || key == null) {
            return false;
        }
        return entries.ContainsKey(key);
    }
    public string[] CopyKeys() {
        string[] keys = new string[entries.Keys.Count];
        entries.Keys.CopyTo(keys, 0);
        if (keys.Length == 0) {
            return null;
        }
        return keys;
    }
    public List<string> CollectValues() {
        List<string> values = new List<string>();
        Dictionary<string, string>.ValueCollection.Enumerator enumerator = entries.Values.GetEnumerator();
        while (enumerator.MoveNext()) {
            values.Add(enumerator.Current);
        }
        return values;
    }
    public List<string> ToValueList() {
        List<string> values = new List<string>();
        Dictionary<string, string>.ValueCollection.Enumerator enumerator = entries.Values.GetEnumerator();
        while (enumerator.MoveNext()) {
            values.Add(enumerator.Current);
        }
        return values;
    }
    public void AppendEntry(string key, string value) {
        if (key != null) {
            entries.Add(key, value);
        }
    }
    public void WipeEntries() {
        entries.Clear();
    }
    public List<string> SnapshotValues() {
        List<string> values = new List<string>();
        Dictionary<string, string>.ValueCollection.Enumerator enumerator = entries.Values.GetEnumerator();
        while (enumerator.MoveNext()) {
            values.Add(enumerator.Current);
        }
        return values;
    }
    public int TotalEntries() {
        return entries.Count;
    }
    public string ValueForKey(string key) {
        if (!KeyExists(key)) {
            return string.Empty;
        }
        if (!entries.ContainsKey(key)) {
            return string.Empty;
        }
        return entries[key];
    }
    public string[] ToKeyArray() {
        string[] keys = new string[entries.Keys.Count];
        entries.Keys.CopyTo(keys, 0);
        if (keys.Length == 0) {
            return null;
        }
        return keys;
    }
    /// <summary>
    /// Creates the empty map that every other member relies on; while entries is null, the count,
    /// clear, add and key-array methods throw NullReferenceException.
    /// </summary>
    public KeyValueStore() {
        entries = new Dictionary<string, string>();
    }
    public string[] ReadKeys() {
        string[] keys = new string[entries.Keys.Count];
        entries.Keys.CopyTo(keys, 0);
        if (keys.Length == 0) {
            return null;
        }
        return keys;
    }
    public string[] KeysSkippingHeader() {
        string[] keys = new string[entries.Keys.Count + 1];
        entries.Keys.CopyTo(keys, 1);
        if (keys.Length == 1) {
            return null;
        }
        return keys;
    }
    public List<string> ReadValues() {
        List<string> values = new List<string>();
        Dictionary<string, string>.ValueCollection.Enumerator enumerator = entries.Values.GetEnumerator();
        while (enumerator.MoveNext()) {
            values.Add(enumerator.Current);
        }
        return values;
    }
    public void LoadRows(string text, int valueColumn = 1) {
        // Parses the text with DelimitedTable, passing two fixed characters in the positions where
        // LoadCsv passes a comma and a double quote.
        DelimitedTable table = new DelimitedTable(text, '\uFFDC', '\u0014');
        // Starts at row 1, so row 0 never becomes an entry. Each key comes from column 1.
        for (int row = 1; row < table.RowCount; row++) {
            // The value comes from valueColumn only when valueColumn is at most FirstRowLength;
            // otherwise column 0 is taken. For example, valueColumn 3 with FirstRowLength 2 picks
            // column 0 for every row. A duplicate key makes Add throw partway through, leaving the
            // earlier rows stored.
            entries.Add(table[row, 1], valueColumn <= table.FirstRowLength ? table[row, valueColumn] : table[row, 0]);
        }
    }
    /// <summary>
    /// Read-only indexer. A null or missing key yields an empty string, never a
    /// KeyNotFoundException, and writes go through the Add-style methods.
    /// </summary>
    public string this[string key] {
        get {
            if (!HasEntry(key)) {
                return string.Empty;
            }
            if (!entries.ContainsKey(key)) {
                return string.Empty;
            }
            return entries[key];
        }
    }
    public List<string> EnumerateValues() {
        List<string> values = new List<string>();
        Dictionary<string, string>.ValueCollection.Enumerator enumerator = entries.Values.GetEnumerator();
        while (enumerator.MoveNext()) {
            values.Add(enumerator.Current);
        }
        return values;
    }
    public bool HasEntry(string key) {
        if (entries == null || key == null) {
            return false;
        }
        return entries.ContainsKey(key);
    }
    public int Count {
        get {
            return entries.Count;
        }
    }
    public bool ContainsKeyOrNull(string key) {
        if (entries == null || key == null) {
            // Unlike HasKey, a null key or null map reports true here, the same as HasEntryOrNull
            // and KeyPresent.
            return true;
        }
        return entries.ContainsKey(key);
    }
    public void LoadCsv(string text, int valueColumn = 1) {
        DelimitedTable table = new DelimitedTable(text, ',', '"');
        // Reads every row including row 0 and takes keys from column 0. When valueColumn exceeds
        // FirstRowLength it falls back to column 1, so with the default valueColumn of 1 both
        // branches read column 1.
        for (int row = 0; row < table.RowCount; row++) {
            entries.Add(table[row, 0], valueColumn <= table.FirstRowLength ? table[row, valueColumn] : table[row, 1]);
        }
    }
    public void PutEntry(string key, string value) {
        if (key != null) {
            entries.Add(key, value);
        }
    }
    public void InsertEntry(string key, string value) {
        if (key != null) {
            entries.Add(key, value);
        }
    }
    public int CountEntries() {
        return entries.Count;
    }
    public List<string> FetchValues() {
        List<string> values = new List<string>();
        Dictionary<string, string>.ValueCollection.Enumerator enumerator = entries.Values.GetEnumerator();
        while (enumerator.MoveNext()) {
            values.Add(enumerator.Current);
        }
        return values;
    }
    public void RemoveAll() {
        entries.Clear();
    }
    public string[] KeysFromStart() {
        string[] keys = new string[entries.Keys.Count];
        entries.Keys.CopyTo(keys, 0);
        if (keys.Length == 0) {
            return null;
        }
        return keys;
    }
    public void StoreEntry(string key, string value) {
        if (key != null) {
            entries.Add(key, value);
        }
    }
    public void RegisterEntry(string key, string value) {
        if (key != null) {
            entries.Add(key, value);
        }
    }
    public void DropEntries() {
        entries.Clear();
    }
    public void ClearAll() {
        entries.Clear();
    }
    public int GetEntryCount() {
        return entries.Count;
    }
    public List<string> ValuesAsList() {
        List<string> values = new List<string>();
        Dictionary<string, string>.ValueCollection.Enumerator enumerator = entries.Values.GetEnumerator();
        while (enumerator.MoveNext()) {
            values.Add(enumerator.Current);
        }
        return values;
    }
    public string ReadStoredValue(string key) {
        if (!KeyExists(key)) {
            return string.Empty;
        }
        if (!entries.ContainsKey(key)) {
            return string.Empty;
        }
        return entries[key];
    }
    /// <summary>
    /// Returns true for a null key or null map, so this cannot tell "absent" apart from "no key
    /// given".
    /// </summary>
    public bool HasEntryOrNull(string key) {
        if (entries == null || key == null) {
            return true;
        }
        return entries.ContainsKey(key);
    }
    public string PeekValue(string key) {
        if (!IsKeyPresent(key)) {
            return string.Empty;
        }
        if (!entries.ContainsKey(key)) {
            return string.Empty;
        }
        return entries[key];
    }
    public bool KeyPresent(string key) {
        if (entries == null || key == null) {
            return true;
        }
        return entries.ContainsKey(key);
    }
    public string RetrieveValue(string key) {
        if (!KeyExists(key)) {
            return string.Empty;
        }
        if (!entries.ContainsKey(key)) {
            return string.Empty;
        }
        return entries[key];
    }
    public string GetEntryValue(string key) {
        // HasEntry rejects a null key before the indexer read, and a missing key gives an empty
        // string.
        if (!HasEntry(key)) {
            return string.Empty;
        }
        if (!entries.ContainsKey(key)) {
            return string.Empty;
        }
        return entries[key];
    }
}
