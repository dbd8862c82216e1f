/// <summary>
/// Reads configuration from raw data into two public lists. Each Load method, and the
/// SetRawDataCopy override, first hands the raw data to one of the base setters SetRawDataCopy,
/// SetRawData or SetRawDataAlt. It then fills Entries with IBannerData items and Keys with
/// MenuDataRecord items, each read by GetObjectList under a key fixed for that method. Every call
/// replaces both lists, so the fields reflect only the most recent load.
/// </summary>
public class MenuConfigLoader : ObjectReader {

	/// <summary>
	/// Replaced wholesale by every load, so a caller still holding the earlier list keeps that old
	/// reference.
	/// </summary>
	public System.Collections.Generic.List<IBannerData>  Entries;

	public System.Collections.Generic.List<MenuDataRecord>  Keys;

	/// <summary>
	/// Passes the raw data on to the ObjectReader constructor; this constructor itself does not
	/// assign Entries or Keys.
	/// </summary>
	public MenuConfigLoader(object  rawData) : base(rawData) {
	}

	/// <summary>
	/// Does nothing itself, so fill the lists through SetRawDataCopy or a Load method before
	/// reading Entries or Keys.
	/// </summary>
	public MenuConfigLoader() {
	}

	/// <summary>
	/// Stores the new data through the base copy setter first and only then reads the event and
	/// filter lists.
	/// </summary>
	public override void SetRawDataCopy(object  rawData) {
		base.SetRawDataCopy(rawData);
		Entries = this.GetObjectList<IBannerData> ( "eventList", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "filterList", null);
	}

	public virtual void LoadMuteConfig(object  rawData) {
		base.SetRawDataCopy(rawData);
		Entries = this.GetObjectList<IBannerData> ( "ミュート", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "Blank", null);
	}

	public virtual void LoadTroopPrefabConfig(object  rawData) {
		// Uses SetRawData, as LoadUserIconConfig also does, while the other loaders use
		// SetRawDataCopy or SetRawDataAlt.
		base.SetRawData(rawData);
		Entries = this.GetObjectList<IBannerData> ( "date", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "MenuPrefabs/TroopItem", null);
	}

	public virtual void LoadSelectedCardConfig(object  rawData) {
		// Stores through SetRawDataAlt, like LoadChapterBackground, LoadSkinshipConfig and
		// LoadMenuPrefabConfig.
		base.SetRawDataAlt(rawData);
		Entries = this.GetObjectList<IBannerData> ( "selected_card_param", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "personal_bonus_ids", null);
	}

	public virtual void LoadFileVersionConfig(object  rawData) {
		base.SetRawDataCopy(rawData);
		Entries = this.GetObjectList<IBannerData> ( "file_version", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "progress", null);
	}

	public virtual void LoadNextSceneConfig(object  rawData) {
		base.SetRawDataCopy(rawData);
		Entries = this.GetObjectList<IBannerData> ( "yellow", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "nextScene", null);
	}

	public virtual void LoadLimitConfig(object  rawData) {
		base.SetRawDataCopy(rawData);
		Entries = this.GetObjectList<IBannerData> ( "limitFlg", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "https://assets.example", null);
	}

	public virtual void LoadEventSelectConfig(object  rawData) {
		base.SetRawDataCopy(rawData);
		Entries = this.GetObjectList<IBannerData> ( "MenuEventSelect", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "00", null);
	}

	public virtual void LoadCharaConfig(object  rawData) {
		base.SetRawDataCopy(rawData);
		Entries = this.GetObjectList<IBannerData> ( "yellow", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "charaID", null);
	}

	public virtual void LoadChapterBackground(object  rawData) {
		base.SetRawDataAlt(rawData);
		Entries = this.GetObjectList<IBannerData> ( "0.00", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "chapter_bg/", null);
	}

	public virtual void LoadUserIconConfig(object  rawData) {
		base.SetRawData(rawData);
		Entries = this.GetObjectList<IBannerData> ( "cad_icon_type_{0}", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "userID", null);
	}

	public virtual void LoadSkinshipConfig(object  rawData) {
		base.SetRawDataAlt(rawData);
		Entries = this.GetObjectList<IBannerData> ( "skinshipResult", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "skinship/releaseBreakaway", null);
	}

	public virtual void LoadMenuPrefabConfig(object  rawData) {
		base.SetRawDataAlt(rawData);
		Entries = this.GetObjectList<IBannerData> ( "menu prefab notfound", null);
		Keys = this.GetObjectList<MenuDataRecord> ( "quest/", null);
	}
}
