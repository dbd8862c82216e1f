/*
 * Drives one card cell in a grid. Setters push a card's name, stats, icons, skill, personal map
 * and limit-break info into serialized UI parts, and StatusTypeChange switches which detail panel
 * is visible. Init must run before a cell is filled, because most optional parts are only ever
 * switched on by their setters, and Init is what switches them off and re-arms the thumbnail. The
 * object given to SetCallback stays with the cell; SetUpdateThumnailCallback reads it, and tap
 * handlers can reach it through callbackData. Taps and long taps go to the Action callbacks, each
 * with its own rule for playing the sound effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardGridItem : BaseGridItem
{
	/// <summary>
	/// Values 0 to 3 match the panel indices StatusTypeChange takes, bounded by MIN_DISP_INDEX and
	/// MAX_DISP_INDEX.
	/// </summary>
	public enum DetailSection
	{
		Level = 0,
		Status = 1,
		Skill = 2,
		Personal = 3
	}

	public const int MIN_DISP_INDEX = 0;

	public const int MAX_DISP_INDEX = 3;

	[SerializeField]
	private GameObject m_LongObj;

	[SerializeField]
	private GameObject[] m_DispObjList;

	[SerializeField]
	private Text m_ShortTypeCardNameLbl;

	[SerializeField]
	private Text m_ShortTypeSubCardNameLbl;

	[SerializeField]
	private Text m_LongTypeCardNameLbl;

	[SerializeField]
	private Text m_LongTypeSubCardNameLbl;

	[SerializeField]
	private Text m_LevelLbl;

	[SerializeField]
	private Text m_TotalScoreLbl;

	[SerializeField]
	private Text m_Hplbl;

	[SerializeField]
	private Text m_AtkLbl;

	[SerializeField]
	private Text m_DefLbl;

	[SerializeField]
	private Text m_SpeedLbl;

	[SerializeField]
	private GameObject[] m_RareIcons;

	[SerializeField]
	private Image m_CardTypeIcon;

	[SerializeField]
	private GameObject m_EvolvedFlameObj;

	[SerializeField]
	private GameObject m_BreakAwayCover;

	[SerializeField]
	private Image m_TypeColorIcon;

	[SerializeField]
	private Image m_EvolvedTypeColorIcon;

	[SerializeField]
	private Image m_TypeColorCover;

	[SerializeField]
	private Image m_FlameImage;

	[SerializeField]
	private Image m_ShortTypeBorderline;

	[SerializeField]
	private Image m_LongTypeBorderline;

	[SerializeField]
	private GameObject m_BreakAwayReleaseIconObj;

	[SerializeField]
	private Image m_SpecialSkillIcon;

	[SerializeField]
	private Image m_SkillCover;

	[SerializeField]
	private Text m_SkillNameLbl;

	[SerializeField]
	private CircleOutline m_SkillNameOutline;

	[SerializeField]
	private Text m_SkillDescLbl;

	[SerializeField]
	private Text m_PersonalTotalMapValue;

	[SerializeField]
	private GameObject m_LimitBreakObj;

	[SerializeField]
	private Text m_LimitBreakCountLbl;

	[SerializeField]
	private GameObject m_MaxLimitBreakPerfumeItem;

	[SerializeField]
	private Image m_MaxLimitBreakItemImg;

	[SerializeField]
	private Text m_MaxLimitBreakCardCountLbl;

	[SerializeField]
	private Text m_MaxLimitBreakItemCountLbl;

	[SerializeField]
	private DeformationalImage m_PersonalMap;

	[SerializeField]
	private Text m_StoryReleaseLbl;

	[SerializeField]
	private GameObject m_StoryFrame;

	[SerializeField]
	private UnityUIAtlas m_CardListAtlas;

	[SerializeField]
	private GameObject m_NormalObj;

	[SerializeField]
	private GameObject m_EmptyObj;

	[SerializeField]
	private GameObject m_RemoveMaskObj;

	[SerializeField]
	private GameObject m_EditingMaskObj;

	[SerializeField]
	private GameObject m_SelectingMaskObj;

	[SerializeField]
	private GameObject m_LockIcon;

	[SerializeField]
	private Image m_ColorBaseImg;

	/// <summary>
	/// Card count last passed to SetMaxLimitBreakItem and read back through GetMaxLimitBreakCount;
	/// Init does not reset it.
	/// </summary>
	private int m_CardMaxLimitBreakCount;

	private Action<CardGridItem> m_OnClickCallback;

	private Action<CardGridItem> m_OnLongClickCallback;

	/// <summary>
	/// Data attached by SetCallback; SetUpdateThumnailCallback expects it to be a UnitCard.
	/// </summary>
	private ObjectReader m_CallbackData;

	private const string PLUS_FORMAT = "+";

	private const string LEVEL_FORMAT = "{0}/{1}";

	private const string LIMIT_MAX_LEVEL_FORMAT = "{0}/<color=#FFD800FF>{1}</color>";

	/// <summary>
	/// Set once a non-null thumbnail has been applied; it blocks later thumbnail writes until Init
	/// clears it.
	/// </summary>
	private bool isDoneReadImg;

	/// <summary>
	/// When false, OnItemTap stays silent; OnItemLongTap ignores this flag.
	/// </summary>
	private bool m_IsSe = true;

	public ObjectReader callbackData
	{
		get
		{
			return m_CallbackData;
		}
	}

	public bool isEditing
	{
		// activeInHierarchy also depends on parent objects, so these mask checks read false while
		// the cell itself is inactive.
		get
		{
			return m_EditingMaskObj.activeInHierarchy || m_RemoveMaskObj.activeInHierarchy;
		}
	}

	public bool isSelecting
	{
		get
		{
			return m_SelectingMaskObj.activeInHierarchy;
		}
	}

	public bool isLocking
	{
		get
		{
			return m_LockIcon.activeInHierarchy;
		}
	}

	public GameObject normalObj
	{
		get
		{
			return m_NormalObj;
		}
	}

	public int GetMaxLimitBreakCount
	{
		get
		{
			return m_CardMaxLimitBreakCount;
		}
	}

	/// <summary>
	/// Turns off every part whose setter only ever turns it on (limit-break badges, type icon,
	/// covers, evolved frame and color icon, skill icon) and re-arms the thumbnail, so a refilled
	/// cell keeps nothing from its previous card.
	/// </summary>
	public void Init()
	{
		isDoneReadImg = false;
		m_LimitBreakObj.SetActive(false);
		m_MaxLimitBreakPerfumeItem.gameObject.SetActive(false);
		m_CardTypeIcon.gameObject.SetActive(false);
		m_BreakAwayCover.SetActive(false);
		m_BreakAwayReleaseIconObj.SetActive(false);
		m_EvolvedFlameObj.SetActive(false);
		m_EvolvedTypeColorIcon.gameObject.SetActive(false);
		m_SpecialSkillIcon.gameObject.SetActive(false);
	}

	/// <summary>
	/// Requires SetCallback to have attached a UnitCard. The callback maps its MstCardId to a
	/// sprite, which goes through SetThumnailImg and so is ignored if a thumbnail is already set.
	/// </summary>
	public void SetUpdateThumnailCallback(Func<uint, Sprite> _callback)
	{
		UnitCard unitCard = m_CallbackData as UnitCard;
		SetThumnailImg(_callback(unitCard.MstCardId));
	}

	public void SetIndex(int index)
	{
		// ItemIndex and m_Icon are inherited from BaseGridItem.
		ItemIndex = index;
	}

	public void SetSeEnable(bool isEnable)
	{
		m_IsSe = isEnable;
	}

	public void SetCardNameLbl(string cardName)
	{
		m_ShortTypeCardNameLbl.text = cardName;
		m_LongTypeCardNameLbl.text = cardName;
	}

	public void SetSubCardNameLbl(string subCardName)
	{
		m_ShortTypeSubCardNameLbl.text = subCardName;
		m_LongTypeSubCardNameLbl.text = subCardName;
	}

	public void SetLevelLbl(int level, int maxLevel, bool isMaxLimitBreak)
	{
		// Example: level 50 and maxLevel 60 give "50/60"; with isMaxLimitBreak, the 60 is wrapped
		// in the rich-text color tag of LIMIT_MAX_LEVEL_FORMAT.
		m_LevelLbl.text = (isMaxLimitBreak ? string.Format(LIMIT_MAX_LEVEL_FORMAT, level, maxLevel) : string.Format(LEVEL_FORMAT, level, maxLevel));
	}

	public void SetTotalScoreLbl(int totalScore)
	{
		m_TotalScoreLbl.text = totalScore.ToString();
	}

	public void SetHpLbl(int hp)
	{
		m_Hplbl.text = hp.ToString();
	}

	public void SetAtkLbl(int atk)
	{
		m_AtkLbl.text = atk.ToString();
	}

	public void SetSpdLbl(int spd)
	{
		m_SpeedLbl.text = spd.ToString();
	}

	public void SetDefLbl(int def)
	{
		m_DefLbl.text = def.ToString();
	}

	public void SetThumnailImg(Sprite sprite)
	{
		// A null sprite is still written but leaves the flag false, so a later call with a real
		// sprite can replace it; after the first non-null sprite, calls do nothing.
		if (!isDoneReadImg)
		{
			SpriteExtensions.SetSprite(m_Icon, sprite, false);
			isDoneReadImg = sprite != null;
		}
	}

	public void SetTypeIcon(string spriteName)
	{
		// This and the other string-based image setters look the sprite up by name in
		// m_CardListAtlas.
		m_CardTypeIcon.gameObject.SetActive(true);
		SpriteExtensions.SetSprite(m_CardTypeIcon, m_CardListAtlas.GetSprite(spriteName), false);
	}

	public void SetFlameImg(string spriteName)
	{
		SpriteExtensions.SetSprite(m_FlameImage, m_CardListAtlas.GetSprite(spriteName), false);
	}

	public void SetEvolvedFlame()
	{
		m_EvolvedFlameObj.SetActive(true);
	}

	public void SetBreakAwayCover()
	{
		m_BreakAwayCover.SetActive(true);
	}

	public void SetBreakAwayReleseIcon(bool isEnable)
	{
		m_BreakAwayReleaseIconObj.SetActive(isEnable);
	}

	public void SetSpecialSkillIcon(bool isEnable)
	{
		m_SpecialSkillIcon.gameObject.SetActive(isEnable);
	}

	public void SetSkillCover(string spriteName)
	{
		SpriteExtensions.SetSprite(m_SkillCover, m_CardListAtlas.GetSprite(spriteName), false);
	}

	public void SetTypeColorBaseImg(string spriteName)
	{
		SpriteExtensions.SetSprite(m_ColorBaseImg, m_CardListAtlas.GetSprite(spriteName), false);
	}

	public void SetTypeColorIcon(string spriteName)
	{
		SpriteExtensions.SetSprite(m_TypeColorIcon, m_CardListAtlas.GetSprite(spriteName), false);
	}

	public void SetEvolvedTypeColorIcon(string spriteName)
	{
		m_EvolvedTypeColorIcon.gameObject.SetActive(true);
		SpriteExtensions.SetSprite(m_EvolvedTypeColorIcon, m_CardListAtlas.GetSprite(spriteName), false);
	}

	public void SetTypeColorCover(Color32 color)
	{
		m_TypeColorCover.color = color;
	}

	public void SetTypeBoderLine(Color32 color)
	{
		m_ShortTypeBorderline.color = color;
		m_LongTypeBorderline.color = color;
	}

	public void SetSkillName(string skillName)
	{
		m_SkillNameLbl.text = skillName;
	}

	public void SetSkillNameOutline(Color color)
	{
		m_SkillNameOutline.SetColor(color);
	}

	public void SetSkillDesc(string skillDesc)
	{
		m_SkillDescLbl.text = skillDesc;
	}

	public void SetPersonalMapTotalValue(int mapTotalValue)
	{
		m_PersonalTotalMapValue.text = mapTotalValue.ToString();
	}

	public void SetPersonalMap(List<Vector2> mapList)
	{
		m_PersonalMap.SetVertices(mapList);
	}

	public void SetStoryReleaseCount(int nowValue, int maxValue)
	{
		// Label and frame show only when maxValue is above 0; the text is formatted either way, so
		// 0 and 0 still fill the hidden label.
		m_StoryReleaseLbl.enabled = ((maxValue > 0) ? true : false);
		m_StoryFrame.SetActive(maxValue > 0);
		m_StoryReleaseLbl.text = string.Format(TextCatalog.GetText(TextKeys.CIKGMNDELBI, string.Empty), nowValue, maxValue);
	}

	public void SetRareIcon(int rareCount)
	{
		// Turns on the first rareCount icons. With 5 icons and rareCount 3, indices 0 to 2 show
		// and 3 and 4 hide; 0 or less hides all, and counts past the array length show all.
		for (int i = 0; i < m_RareIcons.Length; i++)
		{
			m_RareIcons[i].SetActive(rareCount - 1 >= i);
		}
	}

	public void SetLimitBreak(int limitBreakCount)
	{
		m_LimitBreakObj.SetActive(true);
		// The format string comes from TextCatalog, with an empty fallback, and receives the count
		// as its only argument.
		m_LimitBreakCountLbl.text = string.Format(TextCatalog.GetText(TextKeys.MHGOOBGJGFP, string.Empty), limitBreakCount);
	}

	public CanvasGroup GetLimitBreakItem()
	{
		// Unity's GetComponent returns null when the object has no CanvasGroup.
		return m_LimitBreakObj.GetComponent<CanvasGroup>();
	}

	public CanvasGroup GetMaxLimitBreakItem()
	{
		return m_MaxLimitBreakPerfumeItem.GetComponent<CanvasGroup>();
	}

	public void SetMaxLimitBreakItem(Sprite itemSprite, int cardCount, int itemCount)
	{
		m_MaxLimitBreakPerfumeItem.gameObject.SetActive(true);
		SpriteExtensions.SetSprite(m_MaxLimitBreakItemImg, itemSprite, false);
		m_MaxLimitBreakCardCountLbl.text = string.Format(TextCatalog.GetText(TextKeys.MHGOOBGJGFP, string.Empty), cardCount);
		// The item count gets a leading plus, so 5 becomes "+5".
		m_MaxLimitBreakItemCountLbl.text = "+" + itemCount;
		// Kept so callers can read it back through GetMaxLimitBreakCount.
		m_CardMaxLimitBreakCount = cardCount;
	}

	public void SetLock(bool isLock)
	{
		m_LockIcon.SetActive(isLock);
	}

	public void SetCallback(ObjectReader data)
	{
		m_CallbackData = data;
	}

	public void SetOnClickCallback(Action<CardGridItem> onClickCallback = null)
	{
		m_OnClickCallback = onClickCallback;
	}

	public void SetOnLongClickCallback(Action<CardGridItem> onLongClickCallback = null)
	{
		m_OnLongClickCallback = onLongClickCallback;
	}

	public override void OnItemTap()
	{
		// The sound plays whenever m_IsSe is set, even if no click callback is registered.
		if (m_IsSe)
		{
			SoundManager.PlaySE(2u, false);
		}
		if (m_OnClickCallback != null)
		{
			m_OnClickCallback(this);
		}
	}

	public override void OnItemLongTap()
	{
		// Long taps play the sound only when a callback exists, regardless of m_IsSe.
		if (m_OnLongClickCallback != null)
		{
			SoundManager.PlaySE(2u, false);
			m_OnLongClickCallback(this);
		}
	}

	public void StatusTypeChange(int type)
	{
		// Only the panel at index type is activated. For type 2, panel 2 shows and m_LongObj turns
		// on. For type 0, panel 0 shows and the passes over the other indices turn m_LongObj off.
		// An out-of-range type hides every panel and leaves m_LongObj as it was.
		for (int i = 0; i < m_DispObjList.Length; i++)
		{
			if (i == type)
			{
				if (type > 0)
				{
					m_LongObj.SetActive(true);
				}
				m_DispObjList[i].gameObject.SetActive(true);
			}
			else
			{
				if (type == 0)
				{
					m_LongObj.SetActive(false);
				}
				m_DispObjList[i].gameObject.SetActive(false);
			}
		}
	}

	public void ShowNormalMode()
	{
		// The normal and empty views are mutually exclusive, and each of these two methods sets
		// both.
		m_NormalObj.SetActive(true);
		m_EmptyObj.SetActive(false);
	}

	public void ShowEmptyMode()
	{
		m_NormalObj.SetActive(false);
		m_EmptyObj.SetActive(true);
	}

	public void SetRemoveMaskEnbale(bool enable)
	{
		m_RemoveMaskObj.SetActive(enable);
	}

	public void SetEditingMaskEnbale(bool enable)
	{
		m_EditingMaskObj.SetActive(enable);
	}

	public void SetSelectingMaskEnbale(bool enable)
	{
		m_SelectingMaskObj.SetActive(enable);
	}
}
