    /// <summary>
    /// Asset categories, numbered in declaration order from Invalid at 0.
    /// </summary>
    public enum AssetCategory2
    {
        /// <summary>
        /// Because Invalid is 0, a default AssetCategory2 value is Invalid. The rest count up from
        /// 1, so inserting a member shifts every later value.
        /// </summary>
        Invalid,

        Se,
        Voice,
        Bgm,
        Sound,

        Gacha,

        Txt,

        Atlas,
        Chara,

        CharaThum,
        CharaBtlThum,
        CharaEnThum,
        CharaMini,
        CharaStand,

        Json,

        Enemy,
        EnemyThum,
        UnitModel,

        StageBackground,

        EventKeyVisual,
        Event,

        CardThum,
        CardListThum,
        CardStatus,
        CardStatusFlame,
        CardStand,
        CardFrameName,
        SCardFrameName,
        BushoName,
        GachaKeyVisual,

        Item,
        ItemMini,

        Bg,

        Still,

        Banner,

        ChapterBG,

        Story,
        Letter,

        BattleEffect,
        BattleEnemyEffect,
        MainMenuBackground,

        Master,

        Reward,
    }
