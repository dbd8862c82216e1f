using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GachaResultStatus : MonoBehaviour
{
	/// <summary>
	/// Set only by the item sprite load callback in the converted-item case. The release methods
	/// check it to see whether a loaded resource is held.
	/// </summary>
	private Sprite IconSprite;
	/// <summary>
	/// Resource id passed back by the sprite loader. It is the key handed to
	/// SpriteLoader.ReleaseResource2.
	/// </summary>
	private ulong IconResourceId;

	/// <summary>
	/// カード詳細情報
	/// </summary>
	[SerializeField]
	private Transform m_CardInfoRoot;

	/// カード名表示ラベル
	[SerializeField]
	private Text m_CardNameLbl;

	/// レベル表示ラベル
	[SerializeField]
	private Text m_LevelLbl;

	/// レベルアップ表示オブジェクト
	[SerializeField]
	private GameObject m_UpLevelObj;

	/// レベルアップ表示ラベル
	[SerializeField]
	private Text m_UpLevelLbl;

	/// リミットブレイク回数表示ラベル
	[SerializeField]
	private Text m_LimitBreakCountLbl;

	/// 最大リミットブレイク回数表示ラベル
	[SerializeField]
	private Text m_MaxLimitBreakCountLbl;

	/// タイプ表示ラベル
	[SerializeField]
	private Image m_TypeIcon;

	/// HP表示ラベル
	[SerializeField]
	private Text m_HpLbl;

	/// 攻撃力表示ラベル
	[SerializeField]
	private Text m_AtackLbl;

	/// 防御力表示ラベル
	[SerializeField]
	private Text m_DeffenceLbl;

	/// 速度表示ラベル
	[SerializeField]
	private Text m_SpeedLbl;

	/// スキル名表示ラベル
	[SerializeField]
	private Text m_SkillNameLbl;

	/// スキル効果表示ラベル
	[SerializeField]
	private Text m_SkillContentLbl;

	/// スペシャルスキル効果表示ラベル
	[SerializeField]
	private Text m_SpecialSkillContentLbl;

	/// 近い画面を表示させ用
	[SerializeField]
	private GameObject m_SingleBtnGroup;

	/// 近い画面を表示させ用
	[SerializeField]
	private GameObject m_MultiBtnGroup;

	/// New画像
	[SerializeField]
	private GameObject m_NewIcon;

	/// リミットブレイク回数付きアイコン表示ラベル
	[SerializeField]
	private Text m_ResultLimitBreakLbl;

	/// リミットブレイクオブジェクト
	[SerializeField]
	private GameObject m_LimitBreakObj;

	/// カード所有数表示ラベル
	[SerializeField]
	private Text m_CardCountLbl;

	/// 変換アイテム用オブジェクト
	[SerializeField]
	private GameObject m_ConvertItemObj;

	/// 変換アイテム表示ラベル
	[SerializeField]
	private Text m_ConvertItemNameLbl;

	/// 変換アイテム数表示ラベル
	[SerializeField]
	private Text m_ConvertItemCountPlusLbl;

	/// 変換アイテム画像
	[SerializeField]
	private Image m_ConvertIcon;

	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas;

	/// <summary>
	/// Must finish InitSetCoroutine before any labels are filled. SetupCoroutine yields on it
	/// first.
	/// </summary>
	[SerializeField]
	private CardInfo m_CardInfo;

	/// <summary>
	/// Filled with the colour name derived from the card's ElementId to form an atlas sprite name.
	/// </summary>
	private const string m_typeIconResourceStr = "com_icon_attribute_{0}";

	/// <summary>
	/// Used for the converted item count, e.g. Count 5 gives "+5".
	/// </summary>
	private const string m_upLevelStr = "+{0}";

	/// <summary>
	/// Rich-text level label, e.g. Level 30 and MaxLevel 50 give
	/// "30/&lt;size=26&gt;50&lt;/size&gt;".
	/// </summary>
	private const string m_levelStr = "{0}/<size=26>{1}</size>";

	/// <summary>
	/// Appended to the level label in the limit-break case, e.g. nowAddCard 2 adds a coloured
	/// "(+2)".
	/// </summary>
	private const string m_limitBreakStr = " <color=#ff3c3cff><size=20>(+{0})</size></color>";

	/// <summary>
	/// Releases the converted-item icon by its stored resource id. It does nothing when no icon was
	/// loaded.
	/// </summary>
	public void ReleaseCardImage()
	{
		if (IconSprite != null)
		{
			SpriteLoader.ReleaseResource2(IconResourceId);
		}
	}

	/// <summary>
	/// Returns at once. Completion is signalled only through onComplete, and StartCoroutine needs
	/// this GameObject to be active.
	/// </summary>
	public void StartInitRoutine(UnitCard mstItem, GachaResult.GachaResultState showButtonType, int nowAddCard = 0, int addCard = 0, System.Action onComplete = null)
	{
		StartCoroutine(SetupCoroutine(mstItem, showButtonType, nowAddCard, addCard, onComplete));
	}

	private void SetButtonGroup(GachaResult.GachaResultState buttonType)
	{
		// Any other state leaves both button groups as they were.
		switch (buttonType)
		{
		case GachaResult.GachaResultState.SingleResult:
			m_SingleBtnGroup.SetActive(true);
			m_MultiBtnGroup.SetActive(false);
			break;
		case GachaResult.GachaResultState.MultiResult:
			m_SingleBtnGroup.SetActive(false);
			m_MultiBtnGroup.SetActive(true);
			break;
		}
	}

	private void SetCardStatus(CardData cardData, UnitCard unitCard)
	{
		if (cardData != null)
		{
			string empty = string.Empty;
			empty = cardData.GetDisplayName();
			m_CardNameLbl.text = empty;
		}
		// Overwrites the level label. The limit-break case may later append to it, so this must
		// run first.
		m_LevelLbl.text = string.Format(m_levelStr, unitCard.Level, unitCard.MaxLevel);
		m_LimitBreakCountLbl.text = unitCard.LimitBreakNum.ToString() + TextKeys.KLIANLNAOML;
		m_MaxLimitBreakCountLbl.text = unitCard.MaxLimitBreakNum.ToString();
		m_HpLbl.text = unitCard.Hp.ToString();
		m_AtackLbl.text = unitCard.Attack.ToString();
		m_DeffenceLbl.text = unitCard.Defense.ToString();
		m_SpeedLbl.text = unitCard.Speed.ToString();
		// The element id is turned into a colour name, formatted into a sprite name and looked up
		// in the common UI atlas.
		string arg = TextKeyResolver.GetColorNameByCode(cardData.ElementId);
		SpriteExtensions.SetSprite(m_TypeIcon, m_CommonUIAtlas.GetSprite(string.Format(m_typeIconResourceStr, arg)), false);
		m_SkillNameLbl.text = cardData.SkillName;
		m_SkillContentLbl.text = unitCard.SkillInfo;
	}

	private void SetSkillContent(UnitCard unitCard)
	{
		m_SpecialSkillContentLbl.text = unitCard.SpecialSkillInfo;
		// The special skill label is shown only when its text is neither null nor empty.
		m_SpecialSkillContentLbl.gameObject.SetActive(!string.IsNullOrEmpty(unitCard.SpecialSkillInfo));
		m_SkillContentLbl.text = unitCard.SkillInfo;
	}

	private IEnumerator SetupCoroutine(UnitCard mstItem, GachaResult.GachaResultState showButtonType, int nowAddCard = 0, int addCard = 0, System.Action onComplete = null)
	{
		yield return m_CardInfo.InitSetCoroutine(mstItem.MstCardId, mstItem.EvolutionState);
		// Clears branch-specific objects left on by an earlier card before the switch below
		// enables one of them.
		HideResultObjects();
		// The master record is keyed by the card id as a string. It may be null, which skips the
		// name label and the converted-item branch.
		CardData mstChara = MasterDataTable<CardData>.GetRecord(mstItem.MstCardId.ToString());
		SetCardStatus(mstChara, mstItem);
		SetSkillContent(mstItem);
		SetButtonGroup(showButtonType);
		// 1 shows the New icon, 2 the limit-break display, 3 the converted item. Any other value
		// leaves all of them hidden.
		switch (mstItem.AcquisitionType)
		{
		case 1:
			m_NewIcon.SetActive(true);
			break;
		case 2:
			m_LimitBreakObj.SetActive(true);
			m_ResultLimitBreakLbl.text = string.Format(TextCatalog.GetText(TextKeys.MHGOOBGJGFP, string.Empty), mstItem.LimitBreakNum);
			m_LevelLbl.text += string.Format(m_limitBreakStr, nowAddCard);
			break;
		case 3:
			if (mstChara != null)
			{
				// Only the first entry of GetItemList is read, so this case needs at least one
				// entry.
				uint num = mstItem.GetItemList[0].MstItemId;
				int num2 = mstItem.GetItemList[0].Count;
				ItemMaster itemMaster = MasterDataTable<ItemMaster>.GetRecord(num.ToString());
				// If no item record is found, the name and count labels keep their previous text,
				// but the icon is still loaded and shown.
				if (itemMaster != null)
				{
					m_ConvertItemNameLbl.text = itemMaster.ItemName;
					m_ConvertItemCountPlusLbl.text = string.Format(m_upLevelStr, num2);
				}
				m_CardCountLbl.text = string.Format(TextCatalog.GetText(TextKeys.MHGOOBGJGFP, string.Empty), addCard);
				// Waits for the load to finish. The callback stores the sprite and resource id so
				// the release methods can free it later.
				yield return StartCoroutine(SpriteLoader.LoadItemSprite(num, delegate(ulong resourceId, AssetHandle handle, Sprite sprite)
				{
					IconSprite = sprite;
					IconResourceId = resourceId;
				}));
				SpriteExtensions.SetSprite(m_ConvertIcon, IconSprite, false);
				m_ConvertItemObj.SetActive(true);
			}
			break;
		}
		// Runs only after every step, including the icon load, has finished. It is never reached
		// if the coroutine is stopped, for example by deactivating the object.
		if (onComplete != null)
		{
			onComplete();
		}
	}

	public void StartLoadRoutine(UnitCard mstItem, GachaResult.GachaResultState showButtonType, int nowAddCard = 0, int addCard = 0, System.Action onComplete = null)
	{
		StartCoroutine(SetupCoroutine(mstItem, showButtonType, nowAddCard, addCard, onComplete));
	}

	public void StartDisplayRoutine(UnitCard mstItem, GachaResult.GachaResultState showButtonType, int nowAddCard = 0, int addCard = 0, System.Action onComplete = null)
	{
		StartCoroutine(SetupCoroutine(mstItem, showButtonType, nowAddCard, addCard, onComplete));
	}

	public void StartInitRoutineD(UnitCard mstItem, GachaResult.GachaResultState showButtonType, int nowAddCard = 0, int addCard = 0, System.Action onComplete = null)
	{
		StartCoroutine(SetupCoroutine(mstItem, showButtonType, nowAddCard, addCard, onComplete));
	}

	/// <summary>
	/// Same release as ReleaseCardImage.
	/// </summary>
	public void ReleaseCardImageB()
	{
		if (IconSprite != null)
		{
			SpriteLoader.ReleaseResource2(IconResourceId);
		}
	}

	public void ReleaseCardImageAlt()
	{
		if (IconSprite != null)
		{
			SpriteLoader.ReleaseResource2(IconResourceId);
		}
	}

	public void ReleaseCardImageC()
	{
		if (IconSprite != null)
		{
			SpriteLoader.ReleaseResource2(IconResourceId);
		}
	}

	public void ResourceRelease()
	{
		if (IconSprite != null)
		{
			SpriteLoader.ReleaseResource2(IconResourceId);
		}
	}

	public void StartDisplayRoutineB(UnitCard mstItem, GachaResult.GachaResultState showButtonType, int nowAddCard = 0, int addCard = 0, System.Action onComplete = null)
	{
		StartCoroutine(SetupCoroutine(mstItem, showButtonType, nowAddCard, addCard, onComplete));
	}

	public void StartInitRoutineC(UnitCard mstItem, GachaResult.GachaResultState showButtonType, int nowAddCard = 0, int addCard = 0, System.Action onComplete = null)
	{
		StartCoroutine(SetupCoroutine(mstItem, showButtonType, nowAddCard, addCard, onComplete));
	}

	public void StartInitRoutineB(UnitCard mstItem, GachaResult.GachaResultState showButtonType, int nowAddCard = 0, int addCard = 0, System.Action onComplete = null)
	{
		StartCoroutine(SetupCoroutine(mstItem, showButtonType, nowAddCard, addCard, onComplete));
	}

	/// <summary>
	/// Only these four objects are hidden. Labels and button groups are overwritten by the later
	/// steps instead.
	/// </summary>
	private void HideResultObjects()
	{
		m_LimitBreakObj.SetActive(false);
		m_ConvertItemObj.SetActive(false);
		m_UpLevelObj.SetActive(false);
		m_NewIcon.SetActive(false);
	}

	/// <summary>
	/// Same as the other start methods: it launches SetupCoroutine with the arguments unchanged.
	/// </summary>
	public void Init(UnitCard mstItem, GachaResult.GachaResultState showButtonType, int nowAddCard = 0, int addCard = 0, System.Action onComplete = null)
	{
		StartCoroutine(SetupCoroutine(mstItem, showButtonType, nowAddCard, addCard, onComplete));
	}
}
