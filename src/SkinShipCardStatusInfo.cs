using UnityEngine;
using UnityEngine.UI;
public class SkinShipCardStatusInfo : MonoBehaviour {
    [SerializeField]
    private Text m_NowLevelLbl;
    [SerializeField]
    private Text m_LimitBreakLbl;
    [SerializeField]
    private Text m_LimitBreakMaxLbl;
    [SerializeField]
    private Text m_ExpLbl;
    [SerializeField]
    private TestGauge m_ExpGauge;
    [SerializeField]
    private Text m_HPLbl;
    [SerializeField]
    private Text m_AtackLbl;
    [SerializeField]
    private Text m_DefenceLbl;
    [SerializeField]
    private Text m_SpeedLbl;
    [SerializeField]
    private Text m_SkillNameLbl;
    [SerializeField]
    private Text m_SkillInfoLbl;
    [SerializeField]
    private Text m_SpecialSkillInfoLbl;
    /// <summary>
    /// Rich-text format that shows the max level smaller: level 5 of 40 renders
    /// "5/&lt;size=24&gt;40&lt;/size&gt;".
    /// </summary>
    private const string LEVEL_LBL_FORMAT = "{0}/<size=24>{1}</size>";
    private const string LIMIT_BREAK_LBL_FORMAT = "{0}/";
    private const string EXP_LBL_FORMAT = "{0} / {1}";
    private const string HYPHN_FORMAT = "-";
    /// <summary>
    /// The skill name and the experience gauge and label are only set when a master record exists
    /// for MstCardId; otherwise those labels keep whatever text they already had.
    /// </summary>
    public void Init(UnitCard paramData) {
        CardData mstCard = MasterDataTable<CardData>.GetRecord(paramData.MstCardId.ToString());
        m_NowLevelLbl.text = string.Format(LEVEL_LBL_FORMAT, (object)paramData.Level, (object)paramData.MaxLevel);
        m_LimitBreakLbl.text = string.Format(LIMIT_BREAK_LBL_FORMAT, (object)paramData.LimitBreakNum);
        m_LimitBreakMaxLbl.text = paramData.MaxLimitBreakNum.ToString();
        if (mstCard != null) {
            UserRankSet(paramData, mstCard);
            m_SkillNameLbl.text = mstCard.SkillName;
        }
        m_HPLbl.text = paramData.Hp.ToString();
        m_AtackLbl.text = paramData.Attack.ToString();
        m_DefenceLbl.text = paramData.Defense.ToString();
        m_SpeedLbl.text = paramData.Speed.ToString();
        m_SpecialSkillInfoLbl.text = paramData.SpecialSkillInfo;
        // The special-skill label is hidden when the card has no special-skill text (null or
        // empty).
        m_SpecialSkillInfoLbl.gameObject.SetActive(!string.IsNullOrEmpty(paramData.SpecialSkillInfo));
        m_SkillInfoLbl.text = paramData.SkillInfo;
    }
    /// <summary>
    /// Shows progress within the current level band, using the looked-up values for adjacent levels
    /// at the card's rarity as band edges.
    /// </summary>
    private void UserRankSet(UnitCard paramData, CardData mstCard) {
        string expText = string.Empty;
        uint currentLevelExp = GameDataHub.FindValueByPair((uint)paramData.Level, (uint)mstCard.CardRare);
        uint otherLevelExp = 0u;
        uint gaugeMax = 0u;
        uint gaugeNow = 0u;
        // At max level, the band runs from the previous level's value to the current one, and the
        // label's right side is "-" because there is no next level.
        if (paramData.Level == paramData.MaxLevel) {
            otherLevelExp = GameDataHub.FindValueByPair((uint)(paramData.Level - 1), (uint)mstCard.CardRare);
            gaugeMax = currentLevelExp - otherLevelExp;
            gaugeNow = (uint)paramData.Experience - otherLevelExp;
            expText = string.Format(EXP_LBL_FORMAT, (object)gaugeNow.ToString("#,0"), (object)"-");
        } else {
            // Example: level 10, value 1000 at level 10 and 1500 at level 11, experience 1200; the
            // gauge gets 200 of 500 and the label reads "200 / 500".
            otherLevelExp = GameDataHub.FindValueByPair((uint)(paramData.Level + 1), (uint)mstCard.CardRare);
            gaugeMax = otherLevelExp - currentLevelExp;
            gaugeNow = (uint)paramData.Experience - currentLevelExp;
            expText = string.Format(EXP_LBL_FORMAT, (object)gaugeNow.ToString("#,0"), (object)gaugeMax.ToString("#,0"));
        }
        // The gauge receives the same now/max pair the label shows.
        m_ExpGauge.Init((float)gaugeNow, (float)gaugeMax);
        m_ExpLbl.text = expText;
    }
}
