/*
 * Holds the data for one event screen, read from a keyed data object. This covers character
 * messages, banners, mission data, a movie notice, several flags, a favorite character id, a
 * background name and a bite-mark script string. Property values are assigned only in
 * SetRawDataCopy. It passes the data to the base reader, then reads each key into a private-set
 * property and wraps nested entries in CharaMessageData, MasterRecord, MissionPanel and
 * EventNoticeData objects. Two keys are optional and are checked with HasKey first. The Get, Read,
 * Fetch, Has and Check methods return the same fields as the properties.
 */
using System.Collections.Generic;
using System.Diagnostics;

public class EventScreenData : ObjectReader
{
    /// <summary>
    /// These backing fields are hidden from the debugger, so inspection shows the properties
    /// instead.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private List<CharaMessageData> charaMessages;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private List<MasterRecord> bannerList;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private MissionPanel missionData;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isLoginBonus;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isInfoShown;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint favoriteCharaId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isPresent;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool isBathTime;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private List<IBannerData> shopItems;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string backgroundName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string biteMarkScript;
    /// <summary>
    /// Stays null on a new instance unless the data carries "eventMovieData".
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private EventNoticeData movieData;

    public EventScreenData()
    {
    }

    public bool IsBathTime
    {
        get
        {
            return this.isBathTime;
        }
        private set
        {
            this.isBathTime = value;
        }
    }

    public bool GetIsInfoShown()
    {
        return this.isInfoShown;
    }

    public List<CharaMessageData> GetCharaMessages()
    {
        return this.charaMessages;
    }

    public string GetBackgroundName()
    {
        return this.backgroundName;
    }

    public EventNoticeData MovieData
    {
        get
        {
            return this.movieData;
        }
        private set
        {
            this.movieData = value;
        }
    }

    public string BiteMarkScript
    {
        get
        {
            return this.biteMarkScript;
        }
        private set
        {
            this.biteMarkScript = value;
        }
    }

    public List<MasterRecord> GetBannerList()
    {
        return this.bannerList;
    }

    public MissionPanel MissionData
    {
        get
        {
            return this.missionData;
        }
        private set
        {
            this.missionData = value;
        }
    }

    public bool IsPresent
    {
        get
        {
            return this.isPresent;
        }
        private set
        {
            this.isPresent = value;
        }
    }

    public MissionPanel GetMissionData()
    {
        return this.missionData;
    }

    public bool HasInfoShown()
    {
        return this.isInfoShown;
    }

    public List<CharaMessageData> ReadCharaMessages()
    {
        return this.charaMessages;
    }

    public List<MasterRecord> BannerList
    {
        get
        {
            return this.bannerList;
        }
        private set
        {
            this.bannerList = value;
        }
    }

    public string GetBiteMarkScript()
    {
        return this.biteMarkScript;
    }

    public List<IBannerData> GetShopItems()
    {
        return this.shopItems;
    }

    public uint FavoriteCharaId
    {
        get
        {
            return this.favoriteCharaId;
        }
        private set
        {
            this.favoriteCharaId = value;
        }
    }

    public List<IBannerData> ReadShopItems()
    {
        return this.shopItems;
    }

    public EventNoticeData GetMovieData()
    {
        return this.movieData;
    }

    public bool IsInfoShown
    {
        get
        {
            return this.isInfoShown;
        }
        private set
        {
            this.isInfoShown = value;
        }
    }

    /// <summary>
    /// Calls the base first, then reads the keys. On a repeated call, every unconditional value is
    /// replaced. MovieData and BackgroundName keep their earlier values when their keys are absent,
    /// because they are assigned only inside the HasKey checks.
    /// </summary>
    public override void SetRawDataCopy(object data)
    {
        base.SetRawDataCopy(data);
        if (this.HasKey("eventMovieData"))
        {
            // The nested entry is fetched as a plain object and wrapped in a new EventNoticeData,
            // replacing any earlier notice.
            this.MovieData = new EventNoticeData(this.GetValue<object>("eventMovieData"));
        }
        // The elements are built as CharaMessageData, so the keys each entry must carry are the
        // ones that class reads. The same call shape turns "bannerDataList" entries into
        // MasterRecord objects.
        this.CharaMessages = this.GetObjectList<CharaMessageData>("charaMessageList", null);
        this.BannerList = this.GetObjectList<MasterRecord>("bannerDataList", null);
        // Unlike the movie data, there is no HasKey check here, so a MissionPanel is always built
        // from whatever GetValue returns for "missionDataList".
        this.MissionData = new MissionPanel(this.GetValue<object>("missionDataList"));
        // The data keys end in "Flg" while the properties do not; the key strings, not the
        // property names, must match the incoming data.
        this.IsLoginBonus = this.GetValue<bool>("isLoginBonusFlg");
        this.IsInfoShown = this.GetValue<bool>("isInfoFlg");
        // This key uses snake_case, unlike its neighbors, and is read as an unsigned integer.
        this.FavoriteCharaId = this.GetValue<uint>("favorite_chara_id");
        this.IsPresent = this.GetValue<bool>("isPresentFlg");
        this.IsBathTime = this.GetValue<bool>("isBathTime");
        // Without "bgName", BackgroundName keeps its previous value, which is null on a fresh
        // instance.
        if (this.HasKey("bgName"))
        {
            this.BackgroundName = this.GetValue<string>("bgName");
        }
        // Read unconditionally, with no HasKey check, unlike "bgName" above.
        this.BiteMarkScript = this.GetValue<string>("biteMarkScript");
    }

    public string ReadBiteMarkScript()
    {
        return this.biteMarkScript;
    }

    public List<MasterRecord> ReadBannerList()
    {
        return this.bannerList;
    }

    public bool IsLoginBonus
    {
        get
        {
            return this.isLoginBonus;
        }
        private set
        {
            this.isLoginBonus = value;
        }
    }

    public MissionPanel ReadMissionData()
    {
        return this.missionData;
    }

    public string FetchBiteMarkScript()
    {
        return this.biteMarkScript;
    }

    public bool CheckInfoShown()
    {
        return this.isInfoShown;
    }

    public List<CharaMessageData> FetchCharaMessages()
    {
        return this.charaMessages;
    }

    public MissionPanel FetchMissionData()
    {
        return this.missionData;
    }

    public bool IsLoginBonusSet()
    {
        return this.isLoginBonus;
    }

    public EventScreenData(object data) : base(data)
    {
    }

    public bool GetPresentFlag()
    {
        return this.isPresent;
    }

    public EventNoticeData FetchMovieData()
    {
        return this.movieData;
    }

    public string BackgroundName
    {
        get
        {
            return this.backgroundName;
        }
        private set
        {
            this.backgroundName = value;
        }
    }

    public List<IBannerData> ShopItems
    {
        get
        {
            return this.shopItems;
        }
        private set
        {
            this.shopItems = value;
        }
    }

    public List<CharaMessageData> CharaMessages
    {
        get
        {
            return this.charaMessages;
        }
        private set
        {
            this.charaMessages = value;
        }
    }
}
