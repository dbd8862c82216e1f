/// <summary>
/// Holds a title string, an integer count and a list of objects read from raw data. Each Apply
/// method and the SetRawDataCopy override pass the raw data to a base setter, then read the three
/// values with GetValue under fixed keys. The values are stored either through the private property
/// setters or through private Set helpers that make the same plain assignment. Every public Get
/// method returns one of the three backing fields unchanged.
/// </summary>
public class MenuState : ObjectReader {

	public MenuState(object  rawData) : base(rawData) {
	}

	public MenuState() {
	}

	/// <summary>
	/// Builds state without raw data; the list reference is stored as given, so later changes to
	/// that list show through Items.
	/// </summary>
	public MenuState(string title, int count, System.Collections.Generic.List<object>  items) {
		Title = title;
		Count = count;
		Items = items;
	}

	public virtual void ApplyRedState(object  rawData) {
		base.SetRawDataAlt(rawData);
		// SetTitleRed, like the other private Set helpers, assigns the field directly, just as the
		// private property setters do, so either route gives the same result.
		SetTitleRed(this.GetValue<string> ( "red"));
		Count = this.GetValue<int> ( "common_army_name_1");
		SetItemsStage(this.GetValue<System.Collections.Generic.List<object>> ( "af_stage"));
	}

	public virtual void ApplyFriendPopup(object  rawData) {
		base.SetRawData(rawData);
		Title = this.GetValue<string> ( "friend_search_result_popup_title");
		Count = this.GetValue<int> ( "ElnotecToitu.acb");
		SetItemsReceive(this.GetValue<System.Collections.Generic.List<object>> ( "common_receive"));
	}

	public virtual void ApplyColorData(object  rawData) {
		base.SetRawDataAlt(rawData);
		SetTitleButton(this.GetValue<string> ( "com_btn_m_off_red"));
		Count = this.GetValue<int> ( "PopupEvolutionConfirmation");
		Items = this.GetValue<System.Collections.Generic.List<object>> ( "_Color");
	}

	public virtual void ApplyBattleData(object  rawData) {
		base.SetRawData(rawData);
		SetTitleBackground(this.GetValue<string> ( "bgName"));
		Count = this.GetValue<int> ( "battleData");
		SetItemsValue(this.GetValue<System.Collections.Generic.List<object>> ( "raid_item_value"));
	}

	public virtual void ApplyMenuState(object  rawData) {
		base.SetRawDataAlt(rawData);
		SetTitleMenu(this.GetValue<string> ( "open_menu"));
		// Only this method writes count through SetCountValue; the other loads use the Count
		// setter.
		SetCountValue(this.GetValue<int> ( "maxCount"));
		SetItemsValue(this.GetValue<System.Collections.Generic.List<object>> ( "status_total_power"));
	}

	public override void SetRawDataCopy(object  rawData) {
		base.SetRawDataCopy(rawData);
		Title = this.GetValue<string> ( "url");
		Count = this.GetValue<int> ( "downloadVersion");
		Items = this.GetValue<System.Collections.Generic.List<object>> ( "downloadList");
	}

	/// <summary>
	/// Outside code can only read; writes come from the loads, the three-argument constructor or
	/// the private helpers.
	/// </summary>
	public string Title {
		get {
			return title;
		}
		private set {
			title = value;
		}
	}

	public int Count {
		get {
			return count;
		}
		private set {
			count = value;
		}
	}

	public System.Collections.Generic.List<object>  Items {
		get {
			return items;
		}
		private set {
			items = value;
		}
	}

	/// <summary>
	/// Hidden from debugger views so the value appears once, under the Title property.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	string title;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	int count;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	System.Collections.Generic.List<object>  items;

	/// <summary>
	/// Returns the stored title as is, with no copying or fallback.
	/// </summary>
	public string GetTitleFinal()
	{
		return title;
	}

	void SetTitleBackground(string value)
	{
		title = value;
	}

	public string GetTitleRaw()
	{
		return title;
	}

	public string GetTitlePending()
	{
		return title;
	}

	public string GetTitle()
	{
		return title;
	}

	public string GetTitleName()
	{
		return title;
	}

	void SetTitleRed(string value)
	{
		title = value;
	}

	public string GetTitleOrNull()
	{
		return title;
	}

	public string GetTitleCached()
	{
		return title;
	}

	public string GetTitleFromStage()
	{
		return title;
	}

	public System.Collections.Generic.List<object>  GetItemsList()
	{
		return items;
	}

	void SetItemsValue(System.Collections.Generic.List<object>  value)
	{
		items = value;
	}

	/// <summary>
	/// No ordering is applied; the list comes back in the order it was stored.
	/// </summary>
	public System.Collections.Generic.List<object>  GetItemsSorted()
	{
		return items;
	}

	public System.Collections.Generic.List<object>  GetItemsRaw()
	{
		return items;
	}

	void SetItemsStage(System.Collections.Generic.List<object>  value)
	{
		items = value;
	}

	/// <summary>
	/// Returns the whole list, not a slice.
	/// </summary>
	public System.Collections.Generic.List<object>  GetItemsRange()
	{
		return items;
	}

	public System.Collections.Generic.List<object>  GetItemsOrNull()
	{
		return items;
	}

	void SetItemsReceive(System.Collections.Generic.List<object>  value)
	{
		items = value;
	}

	public System.Collections.Generic.List<object>  GetItems()
	{
		return items;
	}

	public System.Collections.Generic.List<object>  GetItemsAll()
	{
		return items;
	}

	public System.Collections.Generic.List<object>  GetItemsFromStage()
	{
		return items;
	}

	public System.Collections.Generic.List<object>  GetItemsSource()
	{
		return items;
	}

	public System.Collections.Generic.List<object>  GetItemsCached()
	{
		return items;
	}

	void SetTitleMenu(string value)
	{
		title = value;
	}

	public string GetTitleText()
	{
		return title;
	}

	void SetCountValue(int value)
	{
		count = value;
	}

	public int GetCount()
	{
		return count;
	}

	public string GetTitleLabel()
	{
		return title;
	}

	void SetTitleButton(string value)
	{
		title = value;
	}

	public string GetTitleCopy()
	{
		return title;
	}

	public int GetCountBase()
	{
		return count;
	}

	public int GetCountCurrent()
	{
		return count;
	}

	public int GetCountValue()
	{
		return count;
	}

	public int GetCountSorted()
	{
		return count;
	}

	/// <summary>
	/// No bound is applied; this returns count exactly as last assigned.
	/// </summary>
	public int GetCountLimit()
	{
		return count;
	}

	public int GetCountTotal()
	{
		return count;
	}

	public int GetCountAlt()
	{
		return count;
	}

	public int GetCountLegacy()
	{
		return count;
	}

	/// <summary>
	/// Like the other count getters, returns the field as last assigned.
	/// </summary>
	public int GetCountPending()
	{
		return count;
	}
}
