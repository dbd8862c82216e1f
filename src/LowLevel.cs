/// <summary>
/// Holds one raid boss entry read through ObjectReader. Each load path first hands the raw data to
/// one of the base setters and then fills every private-set property by key through
/// GetValue&lt;T&gt;. There are four such paths plus the SetRawDataCopy override, and they differ
/// only in which base setter they call and which keys they read. The getter methods return those
/// properties unchanged. Mode drives three string mappings: GetDataFileName compares it with 0, 1
/// and 2, while GetDamageLabel and GetColorName cast it to AppStrings.ColorIndex.
/// </summary>
public class RaidBossRecord : ObjectReader
{
    public string Label
    {
        get;
        private set;
    }

    public int GetPoints()
    {
        return Points;
    }

    public string GetDataFileName()
    {
        // Starts empty, so a Mode other than 0, 1 or 2 returns an empty string; for example, Mode
        // 2 returns "gacha/gachaExec".
        string result = string.Empty;
        switch (GetMode())
        {
        case 0:
            result = "senbura_srv.sav";
            break;
        case 1:
            result = "chapter_desc";
            break;
        case 2:
            result = "gacha/gachaExec";
            break;
        }
        return result;
    }

    public int GetMode()
    {
        return Mode;
    }

    public uint GetImageId()
    {
        return ImageId;
    }

    /// <summary>
    /// Calls base.SetRawDataCopy directly rather than this class's override, so the override's own
    /// key set is not read before the keys below.
    /// </summary>
    public virtual void LoadBattleFields(object rawData)
    {
        // The raw data is handed to the base before any GetValue call, so every lookup below runs
        // after the new data is set.
        base.SetRawDataCopy(rawData);
        Id = GetValue<uint>("wait");
        SubId = GetValue<uint>("sound");
        Phase = GetValue<BossPhase>("-");
        Label = GetValue<string>("option_gameoption_button_defaultsetting");
        Level = GetValue<int>("unitedit_not_save_text");
        Guide = GetValue<string>("0000");
        Points = GetValue<int>("billing_and_store_upd_error_msg");
        Capacity = GetValue<int>("00");
        ImageId = GetValue<uint>("quest/");
        LimitTime = GetValue<System.DateTime>("rewardDataList");
        Mode = GetValue<int>("/webview/help/");
        BossKind = GetValue<BossKind2>("cdf_icon_corest_{0}_{1}");
        Note = GetValue<string>("注意");
    }

    /// <summary>
    /// Maps the same Mode that GetColorName uses to a label, so the two stay paired per colour; a
    /// Mode matching none of RED, BLUE or GREEN returns an empty string.
    /// </summary>
    public string GetDamageLabel()
    {
        string result = string.Empty;
        switch ((AppStrings.ColorIndex)Mode)
        {
        case AppStrings.ColorIndex.RED:
            result = "damageList";
            break;
        case AppStrings.ColorIndex.BLUE:
            result = "effect";
            break;
        case AppStrings.ColorIndex.GREEN:
            result = "OFF";
            break;
        }
        return result;
    }

    /// <summary>
    /// Written only by the load methods and the SetRawDataCopy override; GetPoints and FetchPoints
    /// return it unchanged.
    /// </summary>
    public int Points
    {
        get;
        private set;
    }

    public System.DateTime LimitTime
    {
        get;
        private set;
    }

    public int Capacity
    {
        get;
        private set;
    }

    public uint Id
    {
        get;
        private set;
    }

    /// <summary>
    /// Reads the same thirteen properties as the other loaders, but passes the raw data through
    /// base.SetRawDataAlt first.
    /// </summary>
    public virtual void LoadEventFields(object rawData)
    {
        base.SetRawDataAlt(rawData);
        Id = GetValue<uint>("backData");
        SubId = GetValue<uint>("mainstory_chapter_name_format");
        Phase = GetValue<BossPhase>("PopupShopAgeCheck");
        Label = GetValue<string>("start");
        Level = GetValue<int>("type");
        Guide = GetValue<string>("pvpBattleData");
        Points = GetValue<int>("card_description");
        Capacity = GetValue<int>("userID");
        ImageId = GetValue<uint>("DebugCommand");
        LimitTime = GetValue<System.DateTime>("selected_card_param");
        Mode = GetValue<int>("cardParam");
        BossKind = GetValue<BossKind2>("hp");
        Note = GetValue<string>("queryInventoryFailedEvent: ");
    }

    public int Mode
    {
        get;
        private set;
    }

    /// <summary>
    /// Overrides the base copy setter, so any call to SetRawDataCopy on this type, even through an
    /// ObjectReader reference, stores the data and then refills every property from the keys below.
    /// </summary>
    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
        Id = GetValue<uint>("mst_event_raid_id");
        SubId = GetValue<uint>("mst_raid_boss_id");
        Phase = GetValue<BossPhase>("status");
        Label = GetValue<string>("raid_boss_name");
        Level = GetValue<int>("level");
        Guide = GetValue<string>("guide");
        // Points comes from "hp" and Capacity from "hp_max", so on this path Points is the current
        // value and Capacity the maximum.
        Points = GetValue<int>("hp");
        Capacity = GetValue<int>("hp_max");
        ImageId = GetValue<uint>("raid_boss_image");
        LimitTime = GetValue<System.DateTime>("limit_time");
        // Mode is read from "element_id"; this is the value the three string-mapping methods
        // switch on.
        Mode = GetValue<int>("element_id");
        BossKind = GetValue<BossKind2>("raid_boss_type");
        Note = GetValue<string>("raid_bonus_rate");
    }

    public string Guide
    {
        get;
        private set;
    }

    /// <summary>
    /// Goes through base.SetRawData; SubId, LimitTime and BossKind are written through the private
    /// setter methods, which assign exactly as a direct property write would.
    /// </summary>
    public virtual void LoadRaidFields(object rawData)
    {
        base.SetRawData(rawData);
        Id = GetValue<uint>("masterVersion");
        SetSubId(GetValue<uint>("background_image"));
        Phase = GetValue<BossPhase>("DLディレクトリ削除完了");
        Label = GetValue<string>("common/userRegist");
        Level = GetValue<int>("error_connect_retry_title");
        Guide = GetValue<string>("#,0");
        Points = GetValue<int>("purchaseTime");
        Capacity = GetValue<int>("banner_type");
        ImageId = GetValue<uint>("common_yameru");
        SetLimitTime(GetValue<System.DateTime>("/"));
        Mode = GetValue<int>("com.unity3d.player.UnityPlayer");
        SetBossKind(GetValue<BossKind2>("common_symbol_slash"));
        Note = GetValue<string>("deckID");
    }

    public int Level
    {
        get;
        private set;
    }

    public uint ReadImageId()
    {
        return ImageId;
    }

    public int ReadCapacity()
    {
        return Capacity;
    }

    public uint FetchImageId()
    {
        return ImageId;
    }

    public int FetchPoints()
    {
        return Points;
    }

    public BossPhase FetchPhase()
    {
        return Phase;
    }

    /// <summary>
    /// Each private Set method here only assigns its property, with no checks or conversion.
    /// </summary>
    private void SetSubId(uint value)
    {
        SubId = value;
    }

    public int FetchCapacity()
    {
        return Capacity;
    }

    public uint FetchSubId()
    {
        return SubId;
    }

    public uint ImageId
    {
        get;
        private set;
    }

    public BossPhase ReadPhase()
    {
        return Phase;
    }

    public BossKind2 ReadBossKind()
    {
        return BossKind;
    }

    /// <summary>
    /// Leaves every property at its default until one of the load methods or SetRawDataCopy runs.
    /// </summary>
    public RaidBossRecord()
    {
    }

    public string Note
    {
        get;
        private set;
    }

    private void SetImageId(uint value)
    {
        ImageId = value;
    }

    public BossKind2 BossKind
    {
        get;
        private set;
    }

    private void SetLimitTime(System.DateTime value)
    {
        LimitTime = value;
    }

    public RaidBossRecord(object rawData)
        : base(rawData)
    {
    }

    public uint SubId
    {
        get;
        private set;
    }

    public string GetGuide()
    {
        return Guide;
    }
    
    public BossPhase Phase
    {
        get;
        private set;
    }

    public uint GetId()
    {
        return Id;
    }

    /// <summary>
    /// Example: a Mode equal to ColorIndex.BLUE returns "blue", and any Mode outside the three
    /// cases returns an empty string.
    /// </summary>
    public string GetColorName()
    {
        string result = string.Empty;
        switch ((AppStrings.ColorIndex)Mode)
        {
        case AppStrings.ColorIndex.RED:
            result = "red";
            break;
        case AppStrings.ColorIndex.BLUE:
            result = "blue";
            break;
        case AppStrings.ColorIndex.GREEN:
            result = "green";
            break;
        }
        return result;
    }

    private void SetBossKind(BossKind2 value)
    {
        BossKind = value;
    }

    /// <summary>
    /// Also goes through base.SetRawData, but writes SubId and ImageId through the private setters
    /// and the rest directly.
    /// </summary>
    public virtual void LoadRaidFieldsAlt(object rawData)
    {
        base.SetRawData(rawData);
        Id = GetValue<uint>("menu_pvpbattleselect");
        SetSubId(GetValue<uint>("データの引き継ぎに失敗しました。"));
        Phase = GetValue<BossPhase>("chara_scale");
        Label = GetValue<string>("GroupRoot");
        Level = GetValue<int>("background_image");
        Guide = GetValue<string>("- 所持戦刻石を消費してコンティニューしますか？\n所持戦刻石：{0}個 → <color=#ff3c3c>{1}個</color>");
        Points = GetValue<int>("criticalType");
        Capacity = GetValue<int>("access_token");
        SetImageId(GetValue<uint>("coop_main_ranking_rank"));
        LimitTime = GetValue<System.DateTime>("eyePosList");
        Mode = GetValue<int>("event_raid_desc");
        BossKind = GetValue<BossKind2>("atkSeNo");
        Note = GetValue<string>(".csv");
    }

    /// <summary>
    /// First is explicitly 1, so the later members are 2 through 5, and the default value 0 matches
    /// no named member.
    /// </summary>
    public enum BossPhase : int
    {
        First = 1,
        Apper,
        Retreat,
        Limit,
        Other
    }

    /// <summary>
    /// Starts at 0, so an unset BossKind reads as Normal.
    /// </summary>
    public enum BossKind2 : int
    {
        Normal,
        Special,
        Other
    }
}

/// <summary>
/// A reader type whose three apply methods and override only forward raw data to a base setter;
/// none of the shown methods write Title, Kind, Count or OwnerId, and many differently named
/// getters return those same properties.
/// </summary>
public class ConfigRecord : ObjectReader
{
    /// <summary>
    /// Uses base.SetRawData, while ApplyExtraSettings, ApplyRecordFields and the override use
    /// base.SetRawDataCopy.
    /// </summary>
    public virtual void ApplyBaseSettings(object rawData)
    {
        base.SetRawData(rawData);
    }

    public string GetTitle()
    {
        return Title;
    }

    public RewardPresentData GetKind()
    {
        return Kind;
    }

    public uint GetOwnerId()
    {
        return OwnerId;
    }

    public int Count
    {
        get;
        private set;
    }

    public ConfigRecord()
    {
    }

    public uint ReadOwnerId()
    {
        return OwnerId;
    }

    public uint FetchOwnerId()
    {
        return OwnerId;
    }

    public virtual void ApplyExtraSettings(object rawData)
    {
        base.SetRawDataCopy(rawData);
    }

    public uint OwnerId
    {
        get;
        private set;
    }

    public uint LoadOwnerId()
    {
        return OwnerId;
    }

    public uint PeekOwnerId()
    {
        return OwnerId;
    }

    public int ReadCount()
    {
        return Count;
    }

    public RewardPresentData ReadKind()
    {
        return Kind;
    }

    /// <summary>
    /// Returns OwnerId, just like GetOwnerId, ReadOwnerId, FetchOwnerId, LoadOwnerId, PeekOwnerId
    /// and QueryOwnerId.
    /// </summary>
    public uint ReadOwnerKey()
    {
        return OwnerId;
    }

    public RewardPresentData LoadKind()
    {
        return Kind;
    }

    public int LoadCount()
    {
        return Count;
    }

    public virtual void ApplyRecordFields(object rawData)
    {
        base.SetRawDataCopy(rawData);
    }

    public RewardPresentData Kind
    {
        get;
        private set;
    }

    public string Title
    {
        get;
        private set;
    }

    public ConfigRecord(object rawData)
        : base(rawData)
    {
    }

    public uint QueryOwnerId()
    {
        return OwnerId;
    }

    public RewardPresentData QueryKind()
    {
        return Kind;
    }

    public int QueryCount()
    {
        return Count;
    }

    /// <summary>
    /// Only calls the base, so on this type a copy set behaves exactly as ObjectReader's own.
    /// </summary>
    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
    }

    public RewardPresentData FetchKind()
    {
        return Kind;
    }
}
