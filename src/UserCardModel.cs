/// <summary>
/// Holds one user's card record as seven private fields, filled from a raw data object. It loads
/// through the SetRawDataCopy override or one of five virtual Read methods. Each loader first hands
/// the object to an ObjectReader base method, then reads seven values by string key with
/// GetValue&lt;T&gt; and stores them. Only code inside the class writes the fields, through private
/// property setters or private Set helpers. Each of these assigns its field directly, so the route
/// a loader takes does not change what is stored. Callers read the values through the public
/// properties or the Get methods, which return the same fields.
/// </summary>
public class UserCardModel : ObjectReader
{
    #region Member Field
    /// <summary>
    /// Backing field for UserId; the DebuggerBrowsable Never attribute hides it from debugger views
    /// so only the property shows. It stays 0 after the parameterless constructor until a loader
    /// runs.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint userId;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint mstCardId;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint userLevel;

    /// <summary>
    /// Unlike the numeric fields, this field is null after the parameterless constructor until a
    /// loader assigns it, so callers of UserName or the GetUserName methods may receive null.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string userName;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int cardLevel;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int totalPower;

    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint friendType;
    #endregion
    /// <summary>
    /// Assigns cardLevel with no check. The CardLevel setter and the other SetCardLevel helpers do
    /// exactly the same, so any of them can stand in for another.
    /// </summary>
    private void SetCardLevel(int value) { cardLevel = value; }
    /// <summary>
    /// Get methods like this one return the field unchanged and give the same value as the matching
    /// property; for example, GetUserIdRaw and UserId always agree.
    /// </summary>
    public uint GetUserIdRaw() { return userId; }
    public int GetTotalPowerRaw() { return totalPower; }
    private void SetCardLevelAlt(int value) { cardLevel = value; }
    public uint GetUserIdAlt() { return userId; }
    public uint GetUserIdAltTwo() { return userId; }
    private void SetTotalPowerCopyTwo(int value) { totalPower = value; }
    public uint GetMstCardIdRaw() { return mstCardId; }
    public uint GetUserLevelRaw() { return userLevel; }
    public int GetCardLevelRaw() { return cardLevel; }
    public uint GetUserIdCopy() { return userId; }
    /// <summary>
    /// The getter is public, but the setter is private, so card level changes only when one of this
    /// class's loaders runs.
    /// </summary>
    public int CardLevel
    {
        get
        {
            return cardLevel;
        }
        private set
        {
            cardLevel = value;
        }
    }
    private void SetUserName(string value) { userName = value; }
    public int GetCardLevelCopy() { return cardLevel; }
    public uint GetUserIdCopyTwo() { return userId; }
    public uint GetFriendTypeRaw2() { return friendType; }
    public uint GetUserIdCopyThree() { return userId; }
    private void SetUserIdCopy(uint value) { userId = value; }
    public int GetCardLevelCopyTwo() { return cardLevel; }
    private void SetUserLevel(uint value) { userLevel = value; }
    /// <summary>
    /// Overrides the base method so that, once the base has taken data, all seven fields are
    /// refreshed from the keys below. The type argument decides how each value is read: the ids,
    /// user level and friend type are read as uint, card level and total power as int, and the name
    /// as string.
    /// </summary>
    public override void SetRawDataCopy(object data)
    {
        // Hands data to the base before any lookup, so all seven GetValue calls below come after
        // it.
        base.SetRawDataCopy(data);
        UserId = this.GetValue<uint>("userID");
        MstCardId = this.GetValue<uint>("mstCardID");
        UserLevel = this.GetValue<uint>("userLevel");
        UserName = this.GetValue<string>("userName");
        CardLevel = this.GetValue<int>("cardLevel");
        TotalPower = this.GetValue<int>("totalPower");
        FriendType = this.GetValue<uint>("friendType");
    }
    private void SetTotalPower(int value) { totalPower = value; }
    public int GetCardLevelCopyThree() { return cardLevel; }
    public uint GetUserIdCopyFour() { return userId; }
    public uint GetMstCardIdCopy() { return mstCardId; }
    public uint GetUserIdCopyFive() { return userId; }
    public string GetUserNameRaw() { return userName; }
    /// <summary>
    /// Passes data to the ObjectReader constructor; the body here assigns no fields itself.
    /// </summary>
    public UserCardModel(object data) : base(data) { }
    public uint UserId
    {
        get
        {
            return userId;
        }
        private set
        {
            userId = value;
        }
    }
    /// <summary>
    /// Follows the same pattern after base.SetRawData, reading a separate key set into the same
    /// seven fields. Any loader called afterwards overwrites what this one stored.
    /// </summary>
    public virtual void ReadSubBattleState(object data)
    {
        base.SetRawData(data);
        SetUserId(this.GetValue<uint>("subButtleTurn"));
        SetMstCardId(this.GetValue<uint>("bgm"));
        UserLevel = this.GetValue<uint>("Download");
        SetUserName(this.GetValue<string>("selected_card_param"));
        SetCardLevel(this.GetValue<int>("cardstory_title"));
        SetTotalPower(this.GetValue<int>("Failed"));
        FriendType = this.GetValue<uint>("id");
    }
    /// <summary>
    /// Each of the seven fields receives exactly one assignment here, mostly through the Alt and
    /// plain Set helpers rather than the property setters.
    /// </summary>
    public virtual void ReadMissionResult(object data)
    {
        base.SetRawData(data);
        SetUserIdAlt(this.GetValue<uint>("off"));
        SetMstCardIdAlt(this.GetValue<uint>("result_mission_info"));
        SetUserLevel(this.GetValue<uint>("cardstory_name"));
        UserName = this.GetValue<string>("user_name");
        SetCardLevelAlt(this.GetValue<int>("user_name"));
        SetTotalPowerAlt(this.GetValue<int>("mstUnionID"));
        SetFriendType(this.GetValue<uint>("null"));
    }
    private void SetCardLevelCopyTwo(int value) { cardLevel = value; }
    public string GetUserNameCopy() { return userName; }
    public uint MstCardId
    {
        get
        {
            return mstCardId;
        }
        private set
        {
            mstCardId = value;
        }
    }
    public int GetTotalPowerCopy() { return totalPower; }
    private void SetMstCardIdAlt(uint value) { mstCardId = value; }
    public uint GetUserLevelCopy() { return userLevel; }
    public int TotalPower
    {
        get
        {
            return totalPower;
        }
        private set
        {
            totalPower = value;
        }
    }
    public uint GetUserIdCopySix() { return userId; }
    /// <summary>
    /// Leaves every field at its default: 0 for the numbers and null for userName.
    /// </summary>
    public UserCardModel() { }

    private void SetCardLevelCopyThree(int value) { cardLevel = value; }
    public int GetCardLevelCopyFour() { return cardLevel; }
    private void SetUserIdAlt(uint value) { userId = value; }
    public uint GetUserIdCopySeven() { return userId; }
    public uint GetMstCardIdCopyTwo() { return mstCardId; }
    public uint GetMstCardIdCopyThree() { return mstCardId; }
    private void SetTotalPowerCopy(int value) { totalPower = value; }
    public uint GetFriendTypeCopy() { return friendType; }
    public int GetTotalPowerCopyTwo() { return totalPower; }
    public string GetUserNameCopyTwo() { return userName; }
    /// <summary>
    /// The first step calls base.SetRawDataCopy, not this class's override. The override's own
    /// seven reads therefore do not run, and only the assignments below fill the fields.
    /// </summary>
    public virtual void ReadMasterVersionBlock(object data)
    {
        base.SetRawDataCopy(data);
        SetUserId(this.GetValue<uint>("masterVersion"));
        SetMstCardId(this.GetValue<uint>("birthday"));
        UserLevel = this.GetValue<uint>("cad_base_type_2");
        SetUserNameAlt(this.GetValue<string>("helpTransition"));
        SetCardLevelCopy(this.GetValue<int>("userID"));
        SetTotalPower(this.GetValue<int>("userCardID"));
        FriendType = this.GetValue<uint>("UR");
    }

    public int GetCardLevelCopyFive() { return cardLevel; }
    public int GetCardLevelCopySix() { return cardLevel; }
    /// <summary>
    /// Uses the base SetRawDataAlt step, then fills every field through helper setters; the
    /// property setters are not used here.
    /// </summary>
    public virtual void ReadGachaKey(object data)
    {
        base.SetRawDataAlt(data);
        SetUserId(this.GetValue<uint>("Get Key Failed"));
        SetMstCardIdCopy(this.GetValue<uint>("name"));
        SetUserLevelAlt(this.GetValue<uint>("card_thum/ca_thum_"));
        SetUserName(this.GetValue<string>("end_time"));
        SetCardLevelAlt(this.GetValue<int>("gacha_consume_confirm_popup_not_billing_item_count"));
        SetTotalPowerCopy(this.GetValue<int>("gacha/gachaExec"));
        SetFriendType(this.GetValue<uint>("common_no"));
    }

    public int GetTotalPowerCopyThree() { return totalPower; }
    public uint GetMstCardIdCopyFour() { return mstCardId; }
    private void SetMstCardId(uint value) { mstCardId = value; }
    private void SetMstCardIdCopy(uint value) { mstCardId = value; }
    public uint GetUserIdCopyEight() { return userId; }
    public string GetUserNameCopyThree() { return userName; }
    public int GetCardLevelCopySeven() { return cardLevel; }
    public uint GetUserLevelCopyTwo() { return userLevel; }
    private void SetUserId(uint value) { userId = value; }
    public string GetUserNameCopyFour() { return userName; }
    public int GetTotalPowerCopyFour() { return totalPower; }
    private void SetUserLevelCopy(uint value) { userLevel = value; }
    /// <summary>
    /// Uses the same SetRawDataAlt step as ReadGachaKey but reads a separate key set, storing each
    /// value through the Copy and plain Set helpers.
    /// </summary>
    public virtual void ReadStoryInteraction(object data)
    {
        base.SetRawDataAlt(data);
        SetUserIdCopy(this.GetValue<uint>("["));
        SetMstCardIdCopy(this.GetValue<uint>("Base Layer.Interact_02"));
        SetUserLevel(this.GetValue<uint>("DebugCommand"));
        SetUserName(this.GetValue<string>("cardNo"));
        SetCardLevelCopyTwo(this.GetValue<int>("mst_personal_bonus"));
        SetTotalPowerCopyTwo(this.GetValue<int>("StoryVoice"));
        SetFriendType(this.GetValue<uint>("StoryMenuSelect"));
    }
    public uint GetUserLevelCopyThree() { return userLevel; }
    public int GetTotalPowerCopyFive() { return totalPower; }
    private void SetUserNameCopy(string value) { userName = value; }
    public uint GetMstCardIdCopyFive() { return mstCardId; }

    private void SetCardLevelCopy(int value) { cardLevel = value; }
    public uint GetMstCardIdCopySix() { return mstCardId; }
    /// <summary>
    /// Returns userName as stored; it can be null before any loader runs.
    /// </summary>
    public string UserName
    {
        get
        {
            return userName;
        }
        private set
        {
            userName = value;
        }
    }
    private void SetTotalPowerAlt(int value) { totalPower = value; }
    public uint GetUserIdCopyNine() { return userId; }
    /// <summary>
    /// The private setter is used by SetRawDataCopy, ReadSubBattleState and ReadMasterVersionBlock.
    /// The other loaders write userLevel through helpers that do the same.
    /// </summary>
    public uint UserLevel
    {
        get
        {
            return userLevel;
        }
        private set
        {
            userLevel = value;
        }
    }
    private void SetFriendTypeAlt(uint value) { friendType = value; }
    private void SetUserLevelAlt(uint value) { userLevel = value; }

    private void SetFriendType(uint value) { friendType = value; }

    public int GetCardLevelCopyEight() { return cardLevel; }
    /// <summary>
    /// Mixes property setters (UserId, MstCardId, TotalPower) with private helpers. Both kinds
    /// assign the field directly, so the mix has no effect on the stored values.
    /// </summary>
    public virtual void ReadSceneBackTransition(object data)
    {
        base.SetRawDataAlt(data);
        UserId = this.GetValue<uint>("データの引き継ぎに失敗しました。");
        MstCardId = this.GetValue<uint>("scene_type");
        SetUserLevelCopy(this.GetValue<uint>("charaID"));
        SetUserNameCopy(this.GetValue<string>("休日だというのに、今朝は随分お早いお目覚めですね"));
        SetCardLevelCopyThree(this.GetValue<int>("targetUserID"));
        TotalPower = this.GetValue<int>("back_eventpage");
        SetFriendTypeAlt(this.GetValue<uint>("-"));
    }
    public uint GetUserIdCopyTen() { return userId; }
    /// <summary>
    /// Exposes friendType with a private setter, matching the other properties.
    /// </summary>
    public uint FriendType
    {
        get
        {
            return friendType;
        }
        private set
        {
            friendType = value;
        }
    }
    public int GetCardLevelCopyNine() { return cardLevel; }
    public int GetCardLevelCopyTen() { return cardLevel; }
    public uint GetUserLevelCopyFour() { return userLevel; }
    public int GetCardLevelCopyEleven() { return cardLevel; }
    public uint GetFriendTypeCopyTwo() { return friendType; }
    public uint GetUserLevelCopyFive() { return userLevel; }
    /// <summary>
    /// Assigns userName directly; ReadMasterVersionBlock uses it to store its name value.
    /// </summary>
    private void SetUserNameAlt(string value) { userName = value; }
}
