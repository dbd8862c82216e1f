/// <summary>
/// Reads settings out of raw data into three shared slots: a uint label id, a single
/// GachaInfoScreen reference and a multi GachaInfoScreen reference. Each Apply method, and each of
/// the two overrides, first passes the raw data to one of the base class loading methods. It then
/// reads one uint and two objects by string key through GetValue, wrapping each object in a new
/// GachaInfoScreen. Every label setter and getter, every ImageRef accessor and every IconRef
/// accessor, along with the three properties, works on one of these same three fields, so a getter
/// returns whatever the last load stored, whatever the getter's name.
/// </summary>
public class UiSettingsLoader : ObjectReader
{
    /// <summary>
    /// The one label id slot. Every uint setter and getter and MstUnionLabelId read or write it, so
    /// each load replaces the previous id.
    /// </summary>
    private uint mstUnionLabelId;

    /// <summary>
    /// The single slot. Every accessor named ImageRef uses it, including GetMultiImageRef, and so
    /// does SingleAsset.
    /// </summary>
    private GachaInfoScreen singleAsset;

    /// <summary>
    /// The multi slot. Every accessor named IconRef uses it, and so does MultiAsset.
    /// </summary>
    private GachaInfoScreen multiAsset;

    private void SetIconRef(GachaInfoScreen value)
    {
        multiAsset = value;
    }

    /// <summary>
    /// Calls ObjectReader's SetRawDataCopy through base, so the override in this class does not run
    /// here. Its mst_union_id, single and multi reads are skipped, and the three reads below fill
    /// all three slots instead.
    /// </summary>
    public virtual void ApplyCardSettings(object rawData)
    {
        base.SetRawDataCopy(rawData);
        SetCardLabelId(GetValue<uint>("chara_thum/chara_thum_"));
        SingleAsset = new GachaInfoScreen(GetValue<object>("file_name"));
        // SetRewardIconRef writes the same multi slot as MultiAsset and every other IconRef
        // setter.
        SetRewardIconRef(new GachaInfoScreen(GetValue<object>("card_limit_id")));
    }

    public GachaInfoScreen GetIconRef()
    {
        return multiAsset;
    }

    private void SetImageRef(GachaInfoScreen value)
    {
        singleAsset = value;
    }

    public GachaInfoScreen GetSecondaryIconRef()
    {
        return multiAsset;
    }

    /// <summary>
    /// base.SetRawDataAlt runs ObjectReader's version, not the override further down, so only the
    /// three reads below set the slots.
    /// </summary>
    public virtual void ApplyBootSettings(object rawData)
    {
        base.SetRawDataAlt(rawData);
        SetBootLabelId(GetValue<uint>("Boot"));
        SetImageRef(new GachaInfoScreen(GetValue<object>("card_btl_thum/ca_btl_thum_")));
        // SetBattleIconRef stores into the multi slot, so GetIconRef, GetRewardIconRef and the
        // other IconRef getters all return this value afterwards.
        SetBattleIconRef(new GachaInfoScreen(GetValue<object>("battlemenu_troopselect_non_card")));
    }

    public GachaInfoScreen GetBattleIconRef()
    {
        return multiAsset;
    }

    public GachaInfoScreen GetBattleImageRef()
    {
        return singleAsset;
    }

    /// <summary>
    /// Returns the shared id, not an id kept apart for boot settings. If ApplyBootSettings stores 5
    /// and ApplySkillSettings then stores 9, this returns 9.
    /// </summary>
    public uint GetBootLabelId()
    {
        return mstUnionLabelId;
    }

    /// <summary>
    /// Overrides the copy loader. After the base copy step, it fills all three slots from the
    /// mst_union_id, single and multi keys, in that order. The Apply methods that call
    /// base.SetRawDataCopy bypass this override. Calls made on the object itself reach it.
    /// </summary>
    public override void SetRawDataCopy(object rawData)
    {
        base.SetRawDataCopy(rawData);
        MstUnionLabelId = GetValue<uint>("mst_union_id");
        SingleAsset = new GachaInfoScreen(GetValue<object>("single"));
        MultiAsset = new GachaInfoScreen(GetValue<object>("multi"));
    }

    public GachaInfoScreen GetSingleImageRef()
    {
        return singleAsset;
    }

    public uint GetSingleLabelId()
    {
        return mstUnionLabelId;
    }

    public GachaInfoScreen GetMultiIconRef()
    {
        return multiAsset;
    }

    public uint GetMultiLabelId()
    {
        return mstUnionLabelId;
    }

    public GachaInfoScreen GetMultiImageRef()
    {
        return singleAsset;
    }

    /// <summary>
    /// Hands rawData to the ObjectReader constructor. The body sets none of the three slots itself.
    /// </summary>
    public UiSettingsLoader(object rawData)
        : base(rawData)
    {
    }

    private void SetSkillImageRef(GachaInfoScreen value)
    {
        singleAsset = value;
    }

    public GachaInfoScreen GetBaseIconRef()
    {
        return multiAsset;
    }

    /// <summary>
    /// Runs ObjectReader's alternate loader, then stores label, image and icon through the
    /// Reward-named setters.
    /// </summary>
    public virtual void ApplyResultRewardSettings(object rawData)
    {
        base.SetRawDataAlt(rawData);
        SetRewardLabelId(GetValue<uint>("result_reward_title_user"));
        SetRewardImageRef(new GachaInfoScreen(GetValue<object>("rare")));
        SetRewardIconRef(new GachaInfoScreen(GetValue<object>("result_reward_title_reward")));
    }

    private void SetCardLabelId(uint value)
    {
        mstUnionLabelId = value;
    }

    private void SetSnsLabelId(uint value)
    {
        mstUnionLabelId = value;
    }

    private void SetSkillEffImageRef(GachaInfoScreen value)
    {
        singleAsset = value;
    }

    /// <summary>
    /// Follows the same pattern on the copy loader. The label goes through SetUnitEditLabelId,
    /// which writes the shared id like every other label setter.
    /// </summary>
    public virtual void ApplyUnitEditSettings(object rawData)
    {
        base.SetRawDataCopy(rawData);
        SetUnitEditLabelId(GetValue<uint>("unitedit_not_save_title"));
        SetImageRef(new GachaInfoScreen(GetValue<object>("atkSeNo")));
        SetIconRef(new GachaInfoScreen(GetValue<object>(".")));
    }

    private void SetBattleIconRef(GachaInfoScreen value)
    {
        multiAsset = value;
    }

    public GachaInfoScreen GetRewardIconRef()
    {
        return multiAsset;
    }

    public uint GetRewardLabelId()
    {
        return mstUnionLabelId;
    }

    private void SetRewardLabelId(uint value)
    {
        mstUnionLabelId = value;
    }

    public GachaInfoScreen GetNicknameIconRef()
    {
        return multiAsset;
    }

    private void SetOptionImageRef(GachaInfoScreen value)
    {
        singleAsset = value;
    }

    private void SetContinueLabelId(uint value)
    {
        mstUnionLabelId = value;
    }

    public GachaInfoScreen GetEventRateIconRef()
    {
        return multiAsset;
    }

    public uint GetEventRateLabelId()
    {
        return mstUnionLabelId;
    }

    /// <summary>
    /// Runs base.SetRawData, a third base loading step, before its reads. SetInfoLabelId targets
    /// the same shared id.
    /// </summary>
    public virtual void ApplyOptionMenuSettings(object rawData)
    {
        base.SetRawData(rawData);
        SetInfoLabelId(GetValue<uint>("option_menu_button_datatakeover"));
        SetOptionImageRef(new GachaInfoScreen(GetValue<object>("battle_result_eventpoint_rate_text")));
        SetOptionIconRef(new GachaInfoScreen(GetValue<object>("PopupSkinShipBreakAwayConfirm")));
    }

    private void SetOptionIconRef(GachaInfoScreen value)
    {
        multiAsset = value;
    }

    public GachaInfoScreen GetOptionIconRef()
    {
        return multiAsset;
    }

    /// <summary>
    /// Fills the slots through the Info-named setters, which GetInfoLabelId, GetInfoImageRef and
    /// any IconRef getter then read back.
    /// </summary>
    public virtual void ApplyBlueInfoSettings(object rawData)
    {
        base.SetRawDataAlt(rawData);
        SetInfoLabelId(GetValue<uint>("blue"));
        SetInfoImageRef(new GachaInfoScreen(GetValue<object>("common/readInfo")));
        SetInfoIconRef(new GachaInfoScreen(GetValue<object>("\n")));
    }

    /// <summary>
    /// Overrides the alternate loader but delegates to base.SetRawData. It then fills the id
    /// through SetRewardLabelId, the single slot through SingleAsset and the multi slot through
    /// SetBattleIconRef. Apply methods that call base.SetRawDataAlt do not reach this body.
    /// </summary>
    public override void SetRawDataAlt(object rawData)
    {
        base.SetRawData(rawData);
        SetRewardLabelId(GetValue<uint>("common_stamina_recovered"));
        SingleAsset = new GachaInfoScreen(GetValue<object>("eventRaid/userReward"));
        SetBattleIconRef(new GachaInfoScreen(GetValue<object>("wait")));
    }

    /// <summary>
    /// Mixes a named setter and the MultiAsset property setter. Both kinds write the same fields,
    /// so the result is the same as using setters only.
    /// </summary>
    public virtual void ApplyUserLevelSettings(object rawData)
    {
        base.SetRawDataAlt(rawData);
        SetInfoLabelId(GetValue<uint>("000000000"));
        SetImageRef(new GachaInfoScreen(GetValue<object>("user_level")));
        MultiAsset = new GachaInfoScreen(GetValue<object>("dlMgr DownloadStartWithListApi"));
    }

    public GachaInfoScreen GetUserLevelImageRef()
    {
        return singleAsset;
    }

    private void SetUseIdLabelId(uint value)
    {
        mstUnionLabelId = value;
    }

    public uint GetUseIdLabelId()
    {
        return mstUnionLabelId;
    }

    /// <summary>
    /// Public read access to the multi slot. The private setter lets loaders assign it directly,
    /// alongside the IconRef setters.
    /// </summary>
    public GachaInfoScreen MultiAsset
    {
        get
        {
            return multiAsset;
        }
        private set
        {
            multiAsset = value;
        }
    }

    public uint GetInfoLabelId()
    {
        return mstUnionLabelId;
    }

    public GachaInfoScreen GetInfoImageRef()
    {
        return singleAsset;
    }

    public GachaInfoScreen GetSkillImageRef()
    {
        return singleAsset;
    }

    /// <summary>
    /// The label goes through SetUseIdLabelId and the icon through SetIconRef. GetUseIdLabelId and
    /// GetSkillImageRef read them back.
    /// </summary>
    public virtual void ApplySkillSettings(object rawData)
    {
        base.SetRawDataAlt(rawData);
        SetUseIdLabelId(GetValue<uint>("UseID={0}"));
        SetSkillImageRef(new GachaInfoScreen(GetValue<object>("cad_base_skill_red")));
        SetIconRef(new GachaInfoScreen(GetValue<object>("lockType")));
    }

    /// <summary>
    /// The body sets nothing. Without a load, the fields keep their defaults of 0 and null.
    /// </summary>
    public UiSettingsLoader()
    {
    }

    /// <summary>
    /// Public read access to the single slot. The private setter is an alternative to the ImageRef
    /// setters.
    /// </summary>
    public GachaInfoScreen SingleAsset
    {
        get
        {
            return singleAsset;
        }
        private set
        {
            singleAsset = value;
        }
    }

    /// <summary>
    /// Stores its label through SetCardLabelId, so GetCoreLabelId, GetInfoLabelId and the other
    /// label getters all return it.
    /// </summary>
    public virtual void ApplyMenuPreboxSettings(object rawData)
    {
        base.SetRawData(rawData);
        SetCardLabelId(GetValue<uint>("menu_prebox_gettitle"));
        SetOptionImageRef(new GachaInfoScreen(GetValue<object>("user_nickname")));
        SetOptionIconRef(new GachaInfoScreen(GetValue<object>("name")));
    }

    public GachaInfoScreen GetMenuPreboxIconRef()
    {
        return multiAsset;
    }

    private void SetRewardImageRef(GachaInfoScreen value)
    {
        singleAsset = value;
    }

    private void SetSnsImageRef(GachaInfoScreen value)
    {
        singleAsset = value;
    }

    private void SetTypeImageRef(GachaInfoScreen value)
    {
        singleAsset = value;
    }

    /// <summary>
    /// Follows the same pattern using base.SetRawData. GetContinueLabelId and
    /// GetContinueMessageLabelId both return the id stored here, as does every other label getter.
    /// </summary>
    public virtual void ApplyContinueSettings(object rawData)
    {
        base.SetRawData(rawData);
        SetContinueLabelId(GetValue<uint>("- 所持戦刻石を消費してコンティニューしますか？\n所持戦刻石：{0}個"));
        SetContinueImageRef(new GachaInfoScreen(GetValue<object>("open_menu")));
        MultiAsset = new GachaInfoScreen(GetValue<object>("」"));
    }

    public GachaInfoScreen GetContinueIconRef()
    {
        return multiAsset;
    }

    public uint GetContinueLabelId()
    {
        return mstUnionLabelId;
    }

    public uint GetContinueMessageLabelId()
    {
        return mstUnionLabelId;
    }

    public GachaInfoScreen GetContinueImageRef()
    {
        return singleAsset;
    }

    private void SetContinueImageRef(GachaInfoScreen value)
    {
        singleAsset = value;
    }

    public uint GetOpenMenuLabelId()
    {
        return mstUnionLabelId;
    }

    private void SetInfoIconRef(GachaInfoScreen value)
    {
        multiAsset = value;
    }

    public GachaInfoScreen GetOpenMenuImageRefAlt()
    {
        return singleAsset;
    }

    public GachaInfoScreen GetOpenMenuIconRef()
    {
        return multiAsset;
    }

    private void SetBootLabelId(uint value)
    {
        mstUnionLabelId = value;
    }

    /// <summary>
    /// Public read access to the shared id. It is the same value that each Get...LabelId method
    /// returns.
    /// </summary>
    public uint MstUnionLabelId
    {
        get
        {
            return mstUnionLabelId;
        }
        private set
        {
            mstUnionLabelId = value;
        }
    }

    /// <summary>
    /// Returns the same field as the MstUnionLabelId getter.
    /// </summary>
    public uint GetMstUnionLabelId()
    {
        return mstUnionLabelId;
    }

    /// <summary>
    /// Stores the label through SetContinueLabelId and the image through SetSkillImageRef. It then
    /// assigns MultiAsset directly, so all three slots are replaced.
    /// </summary>
    public virtual void ApplyMultiBuySettings(object rawData)
    {
        base.SetRawDataCopy(rawData);
        SetContinueLabelId(GetValue<uint>("multi buy error"));
        SetSkillImageRef(new GachaInfoScreen(GetValue<object>("Base Layer.Bushou_Roop_B")));
        MultiAsset = new GachaInfoScreen(GetValue<object>("targetState"));
    }

    private void SetInfoImageRef(GachaInfoScreen value)
    {
        singleAsset = value;
    }

    private void SetInfoLabelId(uint value)
    {
        mstUnionLabelId = value;
    }

    /// <summary>
    /// Uses SetSkillEffImageRef, another writer of the single slot.
    /// </summary>
    public virtual void ApplySkillEffSettings(object rawData)
    {
        base.SetRawDataCopy(rawData);
        SetContinueLabelId(GetValue<uint>("skillEff"));
        SetSkillEffImageRef(new GachaInfoScreen(GetValue<object>("Util/MyUrlReceiver")));
        MultiAsset = new GachaInfoScreen(GetValue<object>("battle_result_eventpoint_rate_text"));
    }

    /// <summary>
    /// Runs ObjectReader's alternate loader and fills the slots through the Sns setters and
    /// MultiAsset.
    /// </summary>
    public virtual void ApplySnsSettings(object rawData)
    {
        base.SetRawDataAlt(rawData);
        SetSnsLabelId(GetValue<uint>("option_menu_button_sns"));
        SetSnsImageRef(new GachaInfoScreen(GetValue<object>("キャッシュの消去")));
        MultiAsset = new GachaInfoScreen(GetValue<object>("ultra"));
    }

    /// <summary>
    /// Stores its label through SetBootLabelId, so GetBootLabelId and GetTypeLabelId both return
    /// it. Any other label getter does as well.
    /// </summary>
    public virtual void ApplyArmySelectSettings(object rawData)
    {
        base.SetRawData(rawData);
        SetBootLabelId(GetValue<uint>("type"));
        SetRewardImageRef(new GachaInfoScreen(GetValue<object>("[{0}][{1}]")));
        SetIconRef(new GachaInfoScreen(GetValue<object>("ArmySelect")));
    }

    public uint GetTypeLabelId()
    {
        return mstUnionLabelId;
    }

    public GachaInfoScreen GetTypeImageRefAlt()
    {
        return singleAsset;
    }

    /// <summary>
    /// Writes the id through the MstUnionLabelId property and the image through SetTypeImageRef.
    /// GetTypeImageRefAlt and GetCoreLabelId read them back.
    /// </summary>
    public virtual void ApplyCoreIconSettings(object rawData)
    {
        base.SetRawDataCopy(rawData);
        MstUnionLabelId = GetValue<uint>("cdf_icon_corest_{0}_{1}");
        SetTypeImageRef(new GachaInfoScreen(GetValue<object>("chara_type")));
        MultiAsset = new GachaInfoScreen(GetValue<object>("common_conf"));
    }

    private void SetUnitEditLabelId(uint value)
    {
        mstUnionLabelId = value;
    }

    public uint GetCoreLabelId()
    {
        return mstUnionLabelId;
    }

    /// <summary>
    /// Used by ApplyCardSettings and ApplyResultRewardSettings. It targets the multi slot like
    /// every IconRef setter.
    /// </summary>
    private void SetRewardIconRef(GachaInfoScreen value)
    {
        multiAsset = value;
    }
}
