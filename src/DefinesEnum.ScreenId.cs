/// <summary>
/// アプリケーション全体のシーケンスViewを切り替えるための論理型を定義する。
/// </summary>
public enum ScreenId
{
    /// <summary>
    /// None is -1, outside the range 0 to 51 that every real screen uses, so it can mark "no
    /// screen".
    /// </summary>
    None = -1,
    /// <summary>
    /// Every member has an explicit number, so reordering the list does not change any value. Only
    /// editing a number does.
    /// </summary>
    LoginBonus = 0,
    MainMenu = 1,
    StoryMenuSelect = 2,
    ArmySelect = 3,
    MainStorySelect = 4,
    MenuCardStorySelect = 5,
    PresentBox = 6,
    SkinShipCardStatus = 7,
    SkinShipTransferPerfume = 8,
    SkinShipEvolutionResult = 9,
    MenuBattleSelect = 10,
    MenuStageBattleSelect = 11,
    NotUse_MenuSpecialBattleSelect = 12,
    MenuPvPBattleSelect = 13,
    MenuPvPBattleConfirm = 14,
    MenuEventBattleSelect = 15,
    MenuStoryCorrelation = 16,
    MenuEventSelect = 17,
    MenuEventStorySelect = 18,
    MenuCoopMain = 19,
    MenuCoopAllReward = 20,
    MenuCoopRaid = 21,
    MenuCoopReward = 22,
    MenuRanking = 23,
    GachaMenu = 24,
    GachaResultAnimation = 25,
    GachaResult = 26,
    UnitEdit = 27,
    CardSelectBase = 28,
    FriendListMenu = 29,
    FriendSearchMenu = 30,
    ProfilePageMenu = 31,
    TestIphone5MainMenu = 32,
    CardStatus = 33,
    MissionBeginner = 34,
    MissionDaily = 35,

    //! オプション
    OptionGameOption = 36,
    OptionUserProfile = 37,
    OptionItemList = 38,
    OptionFriend = 39,
    OptionCredit = 40,

    //! 戦国図鑑
    AlbumCharaSelect = 41,
    AlbumCharaCardSelect = 42,

    //! 音声管理関連
    VoiceManageMenu = 43,
    MainStoryVoiceMenu = 44,
    EventStoryVoiceMenu = 45,

    //! 静止絵関連
    MenuStillStory = 46,

    //! cg/ムービー再生
    MenuMovie = 47,
    MenuEmpty = 48,
    MenuUnionSelect = 49,
    MenuEventAnnounce = 50,
    /// <summary>
    /// Boot is numbered last at 51 even though it is listed with no grouping.
    /// </summary>
    Boot = 51,
    /// <summary>
    /// Length is 52, one more than the highest screen value, so it can size an array indexed by
    /// ScreenId. It must be raised whenever a screen is added.
    /// </summary>
    Length = 52,
}
