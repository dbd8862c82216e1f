/// <summary>
/// Holds one player's profile as typed fields read out of a keyed data object through ObjectReader.
/// SetRawDataCopy is the one loading path: it passes the data to the base class, reads each key
/// with GetValue into a field, mostly through private property setters, and ends by copying
/// identity values into the static GameDataHub. Most public members are getters, and several
/// getters return the same field, so they always agree. Only sp, bp, bpTime and spTime can be
/// written from outside, and those writes last only until the next SetRawDataCopy overwrites them.
/// </summary>
public class UserProfile : ObjectReader
{
    /// <summary>
    /// userId, playerId, userNickname and userName have no accessor here. SetRawDataCopy fills them
    /// and only ApplyToGameDataHub reads them. Unlike most fields, they are not hidden from the
    /// debugger.
    /// </summary>
    private uint userId;

    private uint playerId;

    private string userNickname;

    private string userName;

    /// <summary>
    /// DebuggerBrowsableState.Never keeps this field out of debugger variable views, so its value
    /// is inspected through the matching property instead.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string birthday;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint unionMasterId;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint cardMasterId;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint favoriteCharaId;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int experience;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint level;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint maxLevel;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int maxBp;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int bp;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int bpTime;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int bpRecoverTime;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int maxSp;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int sp;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int spTime;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int spRecoverTime;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int maxFollower;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int follower;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int maxFollow;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int follow;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string biteMarkScript;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint lastEvolutionCardId;

    /// <summary>
    /// downloadVersion is written directly, with no property. Its only reader is
    /// ApplyToGameDataHub, which copies it to GameDataHub.DebugFlag.
    /// </summary>
    private int downloadVersion;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string appVersion;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int deviceCode;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string deviceName;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string deviceVersion;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string loginHash;

    /// <summary>
    /// When info_time is absent, SetRawDataCopy sets this to default(DateTime). A default value
    /// therefore means the key was missing or held that value.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.DateTime infoTime;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.DateTime lastLoginTime;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int beginnerMissionReceiveType;

    /// <summary>
    /// Publishes this profile's values into static GameDataHub members. It runs at the end of
    /// SetRawDataCopy, after every field is loaded, so the hub gets the current load's values.
    /// Later changes made through the Sp or Bp setters are not pushed, because neither field is
    /// copied here.
    /// </summary>
    private void ApplyToGameDataHub()
    {
        GameDataHub.UserId = this.userId;
        GameDataHub.CurrentId = this.playerId;
        GameDataHub.Nickname = this.userName;
        GameDataHub.CurrentLanguage = this.userNickname;
        GameDataHub.DebugFlag = this.downloadVersion;
        // Reads through the FavoriteCharaId property rather than the field. That getter only
        // returns favoriteCharaId, so the value is the same.
        GameDataHub.Region = this.FavoriteCharaId;
    }

    /// <summary>
    /// maxFollow keeps its old value when a load lacks user_max_follow. This can therefore return a
    /// value from an earlier SetRawDataCopy, or 0 if the key has never been present.
    /// </summary>
    public int GetMaxFollow()
    {
        return this.maxFollow;
    }

    public uint GetFavoriteCharaId()
    {
        return this.favoriteCharaId;
    }

    public System.DateTime GetInfoTime()
    {
        return this.infoTime;
    }

    public int GetBp()
    {
        return this.bp;
    }

    /// <summary>
    /// The private setter means only SetRawDataCopy assigns cardMasterId. GetCardMasterId returns
    /// the same field.
    /// </summary>
    public uint CardMasterId
    {
        get
        {
            return this.cardMasterId;
        }

        private set
        {
            this.cardMasterId = value;
        }
    }

    public uint MaxLevel
    {
        get
        {
            return this.maxLevel;
        }

        private set
        {
            this.maxLevel = value;
        }
    }

    public string GetDeviceVersion()
    {
        return this.deviceVersion;
    }

    public uint GetLevel()
    {
        return this.level;
    }

    public int GetBpTime()
    {
        return this.bpTime;
    }

    /// <summary>
    /// No writer of sp in this class checks against maxSp, so Sp can exceed MaxSp.
    /// </summary>
    public int MaxSp
    {
        get
        {
            return this.maxSp;
        }

        private set
        {
            this.maxSp = value;
        }
    }

    /// <summary>
    /// GetMaxFollow, GetMaxFollowCount, GetMaxFollowAmount, ReadMaxFollow and MaxFollow all return
    /// the same maxFollow field.
    /// </summary>
    public int GetMaxFollowCount()
    {
        return this.maxFollow;
    }

    public string GetBirthday()
    {
        return this.birthday;
    }

    public int GetBpAmount()
    {
        return this.bp;
    }

    public int GetSpRecoverTime()
    {
        return this.spRecoverTime;
    }

    /// <summary>
    /// BpTime is one of the few fields writable from outside. AssignBpTime, SetBpTime,
    /// SetBpTimeCount, SetBpTimeAmount and SetBpTimeField all store into this same field. The next
    /// load resets it from user_bp_time.
    /// </summary>
    public int BpTime
    {
        get
        {
            return this.bpTime;
        }

        set
        {
            this.bpTime = value;
        }
    }

    /// <summary>
    /// Follow is assigned only when user_follow is present. Otherwise follow keeps what the
    /// previous load left, or 0.
    /// </summary>
    public int Follow
    {
        get
        {
            return this.follow;
        }

        private set
        {
            this.follow = value;
        }
    }

    /// <summary>
    /// SetSp, AssignSp, SetSpCount and the Sp setter all store into sp without any range check. A
    /// negative value, or one above MaxSp, is kept as given.
    /// </summary>
    public void SetSp(int value)
    {
        this.sp = value;
    }

    public int GetSp()
    {
        return this.sp;
    }

    public void AssignSp(int value)
    {
        this.sp = value;
    }

    public void AssignBpTime(int value)
    {
        this.bpTime = value;
    }

    public int GetDeviceCode()
    {
        return this.deviceCode;
    }

    /// <summary>
    /// The private setter is used only under the HasKey guard in SetRawDataCopy, which is why the
    /// value can persist across loads.
    /// </summary>
    public int MaxFollow
    {
        get
        {
            return this.maxFollow;
        }

        private set
        {
            this.maxFollow = value;
        }
    }

    public uint GetLastEvolutionCardId()
    {
        return this.lastEvolutionCardId;
    }

    public string GetAppVersion()
    {
        return this.appVersion;
    }

    /// <summary>
    /// GetDeviceCode, ReadDeviceCode2, GetDeviceCodeNumber, ReadDeviceCode and DeviceCode all
    /// return deviceCode unchanged.
    /// </summary>
    public int ReadDeviceCode2()
    {
        return this.deviceCode;
    }

    public int Sp
    {
        get
        {
            return this.sp;
        }

        set
        {
            this.sp = value;
        }
    }

    public string GetBiteMarkScript()
    {
        return this.biteMarkScript;
    }

    /// <summary>
    /// A value loaded earlier never survives a load without last_login_time, because SetRawDataCopy
    /// resets it to default(DateTime) in that case.
    /// </summary>
    public System.DateTime LastLoginTime
    {
        get
        {
            return this.lastLoginTime;
        }

        private set
        {
            this.lastLoginTime = value;
        }
    }

    /// <summary>
    /// GetInfoTime, ReadInfoTime, GetInfoTimeCopy, GetInfoTimeValue, GetInfoTimeStamp and InfoTime
    /// all return infoTime. DateTime is a value type, so each caller gets its own copy.
    /// </summary>
    public System.DateTime ReadInfoTime()
    {
        return this.infoTime;
    }

    public System.DateTime GetInfoTimeCopy()
    {
        return this.infoTime;
    }

    public string ReadBirthday()
    {
        return this.birthday;
    }

    public System.DateTime GetLastLoginTime()
    {
        return this.lastLoginTime;
    }

    public int GetBpRecoverTime()
    {
        return this.bpRecoverTime;
    }

    public int GetMaxBp()
    {
        return this.maxBp;
    }

    /// <summary>
    /// GetLevel, ReadLevel, GetLevelValue, GetLevelCopy and Level all return level. Nothing here
    /// keeps level within MaxLevel.
    /// </summary>
    public uint ReadLevel()
    {
        return this.level;
    }

    public int BpRecoverTime
    {
        get
        {
            return this.bpRecoverTime;
        }

        private set
        {
            this.bpRecoverTime = value;
        }
    }

    public int ReadSpRecoverTime()
    {
        return this.spRecoverTime;
    }

    /// <summary>
    /// Only forwards data to ObjectReader. In this class, keys are read into fields solely by
    /// SetRawDataCopy.
    /// </summary>
    public UserProfile(object data) : base(data)
    {
    }

    public string Birthday
    {
        get
        {
            return this.birthday;
        }

        private set
        {
            this.birthday = value;
        }
    }

    public int GetExperience()
    {
        return this.experience;
    }

    public string DeviceVersion
    {
        get
        {
            return this.deviceVersion;
        }

        private set
        {
            this.deviceVersion = value;
        }
    }

    public int DeviceCode
    {
        get
        {
            return this.deviceCode;
        }

        private set
        {
            this.deviceCode = value;
        }
    }

    public int ReadBp()
    {
        return this.bp;
    }

    public System.DateTime ReadLastLoginTime()
    {
        return this.lastLoginTime;
    }

    /// <summary>
    /// Sp and SpTime are publicly settable, like Bp and BpTime. SetRawDataCopy reloads spTime from
    /// user_sp_time.
    /// </summary>
    public int SpTime
    {
        get
        {
            return this.spTime;
        }

        set
        {
            this.spTime = value;
        }
    }

    public System.DateTime GetLoginTime()
    {
        return this.lastLoginTime;
    }

    public System.DateTime InfoTime
    {
        get
        {
            return this.infoTime;
        }

        private set
        {
            this.infoTime = value;
        }
    }

    public uint ReadLastEvolutionCardId()
    {
        return this.lastEvolutionCardId;
    }

    /// <summary>
    /// GetFollower, ReadFollower, GetFollowerValue and Follower return the same field.
    /// SetRawDataCopy always reloads follower, unlike follow.
    /// </summary>
    public int GetFollower()
    {
        return this.follower;
    }

    public System.DateTime GetInfoTimeValue()
    {
        return this.infoTime;
    }

    public uint Level
    {
        get
        {
            return this.level;
        }

        private set
        {
            this.level = value;
        }
    }

    public uint GetUnionMasterId()
    {
        return this.unionMasterId;
    }

    public int GetBeginnerMissionReceiveType()
    {
        return this.beginnerMissionReceiveType;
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

    public string ReadDeviceVersion()
    {
        return this.deviceVersion;
    }

    public string GetLoginHash()
    {
        return this.loginHash;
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

    public uint UnionMasterId
    {
        get
        {
            return this.unionMasterId;
        }

        private set
        {
            this.unionMasterId = value;
        }
    }

    public int MaxFollower
    {
        get
        {
            return this.maxFollower;
        }

        private set
        {
            this.maxFollower = value;
        }
    }

    public uint ReadUnionMasterId()
    {
        return this.unionMasterId;
    }

    public string AppVersion
    {
        get
        {
            return this.appVersion;
        }

        private set
        {
            this.appVersion = value;
        }
    }

    /// <summary>
    /// Reloads every field from the new data in a fixed order, then publishes to GameDataHub. Most
    /// keys are read with plain GetValue, so what happens when one is missing depends on
    /// ObjectReader. Four keys are guarded by HasKey, with two different fallbacks.
    /// </summary>
    public override void SetRawDataCopy(object data)
    {
        // The base call comes first, so every GetValue and HasKey call below reads through the
        // base class after it has received the new data.
        base.SetRawDataCopy(data);
        this.userId = this.GetValue<uint>("user_id");
        this.playerId = this.GetValue<uint>("player_id");
        this.userNickname = this.GetValue<string>("user_nickname");
        this.userName = this.GetValue<string>("user_name");
        // From here most fields are set through their private property setters. Those setters only
        // assign, so the effect equals a direct field write.
        this.Birthday = this.GetValue<string>("birthday");
        this.UnionMasterId = this.GetValue<uint>("mst_union_id");
        this.CardMasterId = this.GetValue<uint>("mst_card_id");
        this.FavoriteCharaId = this.GetValue<uint>("favorite_chara_id");
        this.Experience = this.GetValue<int>("user_exp");
        this.Level = this.GetValue<uint>("user_level");
        this.MaxLevel = this.GetValue<uint>("maxLevel");
        this.MaxBp = this.GetValue<int>("user_max_bp");
        this.Bp = this.GetValue<int>("user_bp");
        this.BpTime = this.GetValue<int>("user_bp_time");
        // GetValue looks up each key exactly as spelled, casing included. Changing a key string
        // changes which entry is read.
        this.BpRecoverTime = this.GetValue<int>("BpRecoverTime");
        this.MaxSp = this.GetValue<int>("user_max_sp");
        this.Sp = this.GetValue<int>("user_sp");
        this.SpTime = this.GetValue<int>("user_sp_time");
        this.SpRecoverTime = this.GetValue<int>("SpRecoverTIme");
        this.MaxFollower = this.GetValue<int>("user_max_follower");
        this.Follower = this.GetValue<int>("user_follower");

        // Unlike info_time below, a missing user_max_follow leaves maxFollow untouched rather than
        // resetting it. For example, a load with user_max_follow 50 followed by a load without
        // that key leaves MaxFollow at 50.
        if (this.HasKey("user_max_follow"))
        {
            this.MaxFollow = this.GetValue<int>("user_max_follow");
        }

        // Same rule as above: follow changes only when user_follow is present.
        if (this.HasKey("user_follow"))
        {
            this.Follow = this.GetValue<int>("user_follow");
        }

        this.BiteMarkScript = this.GetValue<string>("bite_mark_script");
        this.LastEvolutionCardId = this.GetValue<uint>("last_evolution_card_id");
        this.downloadVersion = this.GetValue<int>("download_version");
        this.AppVersion = this.GetValue<string>("app_version");
        this.DeviceCode = this.GetValue<int>("device_code");
        this.DeviceName = this.GetValue<string>("device_name");
        this.DeviceVersion = this.GetValue<string>("device_version");
        this.LoginHash = this.GetValue<string>("login_hash");

        // A missing info_time resets InfoTime to default(DateTime), which is DateTime.MinValue, so
        // no earlier value carries over.
        if (this.HasKey("info_time"))
        {
            this.InfoTime = this.GetValue<System.DateTime>("info_time");
        }
        else
        {
            this.InfoTime = default(System.DateTime);
        }

        // Same reset pattern as info_time: an absent key gives default(DateTime), not the previous
        // value.
        if (this.HasKey("last_login_time"))
        {
            this.LastLoginTime = this.GetValue<System.DateTime>("last_login_time");
        }
        else
        {
            this.LastLoginTime = default(System.DateTime);
        }

        this.BeginnerMissionReceiveType = this.GetValue<int>("beginner_mission_receive_type");
        // This call comes last, so GameDataHub is updated only after all fields are set. If any
        // earlier call throws, the hub keeps its previous values.
        ApplyToGameDataHub();
    }

    public string DeviceName
    {
        get
        {
            return this.deviceName;
        }

        private set
        {
            this.deviceName = value;
        }
    }

    public string GetDeviceVersionText()
    {
        return this.deviceVersion;
    }

    public void SetBpTime(int value)
    {
        this.bpTime = value;
    }

    public int GetSpRecoverTimeValue()
    {
        return this.spRecoverTime;
    }

    public int GetDeviceCodeNumber()
    {
        return this.deviceCode;
    }

    public int GetMaxFollowAmount()
    {
        return this.maxFollow;
    }

    public int ReadMaxFollow()
    {
        return this.maxFollow;
    }

    public uint GetLevelValue()
    {
        return this.level;
    }

    /// <summary>
    /// The private setter means beginnerMissionReceiveType changes only when SetRawDataCopy reads
    /// beginner_mission_receive_type.
    /// </summary>
    public int BeginnerMissionReceiveType
    {
        get
        {
            return this.beginnerMissionReceiveType;
        }

        private set
        {
            this.beginnerMissionReceiveType = value;
        }
    }

    public int ReadFollower()
    {
        return this.follower;
    }

    public int ReadBpTime()
    {
        return this.bpTime;
    }

    /// <summary>
    /// LastEvolutionCardId, GetLastEvolutionCardId, ReadLastEvolutionCardId and GetEvolutionCardId
    /// return the same field.
    /// </summary>
    public uint LastEvolutionCardId
    {
        get
        {
            return this.lastEvolutionCardId;
        }

        private set
        {
            this.lastEvolutionCardId = value;
        }
    }

    /// <summary>
    /// deviceName is set only from device_name. GetDeviceName, GetDeviceNameText, ReadDeviceName,
    /// GetDeviceNameValue and DeviceName all return it.
    /// </summary>
    public string GetDeviceName()
    {
        return this.deviceName;
    }

    public void SetBpTimeCount(int value)
    {
        this.bpTime = value;
    }

    /// <summary>
    /// Bp is publicly settable, and SetBpValue writes the same field. Neither compares the value
    /// against MaxBp.
    /// </summary>
    public int Bp
    {
        get
        {
            return this.bp;
        }

        set
        {
            this.bp = value;
        }
    }

    public int Experience
    {
        get
        {
            return this.experience;
        }

        private set
        {
            this.experience = value;
        }
    }

    public int ReadDeviceCode()
    {
        return this.deviceCode;
    }

    public void SetBpTimeAmount(int value)
    {
        this.bpTime = value;
    }

    public string GetAppVersionText()
    {
        return this.appVersion;
    }

    /// <summary>
    /// The private setter means only SetRawDataCopy assigns loginHash. GetLoginHash returns the
    /// same field.
    /// </summary>
    public string LoginHash
    {
        get
        {
            return this.loginHash;
        }

        private set
        {
            this.loginHash = value;
        }
    }

    public void SetBpTimeField(int value)
    {
        this.bpTime = value;
    }

    public uint GetEvolutionCardId()
    {
        return this.lastEvolutionCardId;
    }

    public int ReadBpRecoverTime()
    {
        return this.bpRecoverTime;
    }

    public string GetBirthdayText()
    {
        return this.birthday;
    }

    public uint GetCardMasterId()
    {
        return this.cardMasterId;
    }

    public System.DateTime GetLastLoginTimeCopy()
    {
        return this.lastLoginTime;
    }

    /// <summary>
    /// Nothing in this class uses maxBp to limit bp. It is only stored and returned, as is
    /// ReadMaxBp.
    /// </summary>
    public int MaxBp
    {
        get
        {
            return this.maxBp;
        }

        private set
        {
            this.maxBp = value;
        }
    }

    public int ReadMaxBp()
    {
        return this.maxBp;
    }

    public int GetBpCount()
    {
        return this.bp;
    }

    public int Follower
    {
        get
        {
            return this.follower;
        }

        private set
        {
            this.follower = value;
        }
    }

    public int GetMaxSp()
    {
        return this.maxSp;
    }

    /// <summary>
    /// Same write as the Bp setter, with no bound check.
    /// </summary>
    public void SetBpValue(int value)
    {
        this.bp = value;
    }

    public string ReadAppVersion()
    {
        return this.appVersion;
    }

    public string GetDeviceNameText()
    {
        return this.deviceName;
    }

    public string ReadDeviceName()
    {
        return this.deviceName;
    }

    public uint GetLevelCopy()
    {
        return this.level;
    }

    public string ReadBirthdayText()
    {
        return this.birthday;
    }

    /// <summary>
    /// Loaded from its own key on every SetRawDataCopy. GetSpRecoverTime, ReadSpRecoverTime and
    /// GetSpRecoverTimeValue return the same field.
    /// </summary>
    public int SpRecoverTime
    {
        get
        {
            return this.spRecoverTime;
        }

        private set
        {
            this.spRecoverTime = value;
        }
    }

    public string GetDeviceNameValue()
    {
        return this.deviceName;
    }

    public int GetSpValue()
    {
        return this.sp;
    }

    public uint GetUnionMasterIdCopy()
    {
        return this.unionMasterId;
    }

    /// <summary>
    /// Same store into sp as SetSp and AssignSp. The value lasts only until the next load.
    /// </summary>
    public void SetSpCount(int value)
    {
        this.sp = value;
    }

    public uint GetFavoriteCharaIdValue()
    {
        return this.favoriteCharaId;
    }

    public int GetFollowerValue()
    {
        return this.follower;
    }

    /// <summary>
    /// Returns infoTime as stored. No time zone conversion is done here.
    /// </summary>
    public System.DateTime GetInfoTimeStamp()
    {
        return this.infoTime;
    }

    public uint GetFavoriteCharaIdCopy()
    {
        return this.favoriteCharaId;
    }

    public System.DateTime GetLastLoginTimeStamp()
    {
        return this.lastLoginTime;
    }

    /// <summary>
    /// AppVersion, GetAppVersion, GetAppVersionText, ReadAppVersion and this method all return
    /// appVersion, which is set only from app_version.
    /// </summary>
    public string GetAppVersionCopy()
    {
        return this.appVersion;
    }
}
