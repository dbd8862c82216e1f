/*
 * Renders one card thumbnail for pre-battle deck displays and routes taps and long taps to
 * callbacks given by the caller. Init sets the picture, picks type and frame sprites from either
 * the new or the old atlas, shows rarity and level, arms one of two long-press components, and
 * hides the card parts when the id is 0. OnItemLongTap and OnClickItem then use the card id, user
 * id, number and callbacks that Init stored.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 戦闘前表示のデッキ用カードサムネイル
/// </summary>
public class BattleCardThum : BaseGridItem
{
	private const string TEXT_ID_LV = "status_lvl2";

	/// <summary>
	/// 情報ボタン用SE番号
	/// </summary>
	private const uint SE_ID_INFO_BUTTON = 2;

	/// <summary>
	/// カードサムネイル
	/// </summary>
	[Header("--カードサムネイル")]
	[SerializeField]
	private Image m_CardThum = null;

	/// <summary>
	/// カードフレーム
	/// </summary>
	[Header("--カードフレーム")]
	[SerializeField]
	private Image m_Frame = null;

	/// <summary>
	/// カード背景
	/// </summary>
	[Header("--カード背景")]
	[SerializeField]
	private Image m_Back = null;

	/// <summary>
	/// カード属性タイプ
	/// </summary>
	[Header("--カード属性タイプ")]
	[SerializeField]
	private Image m_Type = null;

	[Header("--カードレベル")]
	[SerializeField]
	private Text m_CardLvTxt = null;

	/// <summary>
	/// カードレア度アイコン
	/// </summary>
	[Header("--カードレア度アイコン")]
	[SerializeField]
	private Image[] m_RareIconList = null;

	/// <summary>
	/// カードアトラス
	/// </summary>
	[Header("--カードアトラス")]
	[SerializeField]
	private UnityUIAtlas m_Atlas = null;

	/// <summary>
	/// 新しいアトラス
	/// </summary>
	[Header("--新しいアトラス")]
	[SerializeField]
	private UnityUIAtlas m_NewAtlas = null;

	/// <summary>
	/// ロングタップコンポーネント
	/// </summary>
	[Header("--ロングタップコンポーネント")]
	[SerializeField]
	private UtilLongPress m_LongPressComponent = null;

	[Header("--スクロール用ロングタップコンポーネント")]
	[SerializeField]
	private UtilPressButton m_ScrollLongPressComponent = null;

	uint m_MstCardId;

	uint m_CardUserId;

	readonly string USER_FRAME_FORMAT = "com_frame_chara_top";
	readonly string ENEMY_FRAME_FORMAT = "com_frame_chara_top_silver";
	readonly string NEW_USER_FRAME_FORMAT = "com_chara_frame_bright";
	readonly string NEW_ENEMY_FRAME_FORMAT = "com_chara_frame_dark";
	readonly string TYPE_FORMAT = "com_frame_icon_{0}";
	readonly string NEW_TYPE_FORMAT = "com_chara_frame_type_{0}";

	/// <summary>
	/// ロングタップ時のコールバック
	/// </summary>
	System.Action<uint, uint> m_LongTapCallback;

	/// <summary>
	/// タップ時のコールバック
	/// </summary>
    System.Action<int> m_TapCallback;

    /// <summary>
    /// イベントボタン用番号
    /// </summary>
    int m_Num;

	/// <summary>
	/// 初期化
	/// </summary>
    public void Init(Sprite card, bool isEnemy,  int type, uint cardId, uint cardUserId = 0, int cardLv = 0 ,System.Action<uint, uint> longTapCallback = null,int longTapComponentType = 1, int num = 0, System.Action<int> tapCallback = null)
	{
		m_CardThum.sprite = card;
		m_LongPressComponent.enabled = false;

		// A prefab without m_NewAtlas uses the old sprite names; either way the type code is
		// turned into a color name and formatted into the type sprite name, and enemy cards get
		// the alternative frame.
		if (m_NewAtlas == null)
		{
			string typeName = TextKeyResolver.GetColorNameByCode(type);
			m_Type.sprite = m_Atlas.GetSprite(string.Format(TYPE_FORMAT, typeName));

			string frameName = isEnemy ? ENEMY_FRAME_FORMAT : USER_FRAME_FORMAT;
			m_Frame.sprite = m_Atlas.GetSprite(frameName);
		}
		else
		{
			string typeName = TextKeyResolver.GetColorNameByCode(type);
			m_Type.sprite = m_NewAtlas.GetSprite(string.Format(NEW_TYPE_FORMAT, typeName));

			string frameName2 = isEnemy ? NEW_ENEMY_FRAME_FORMAT : NEW_USER_FRAME_FORMAT;
			m_Frame.sprite = m_NewAtlas.GetSprite(frameName2);
		}

		m_MstCardId = cardId;
		m_CardUserId = cardUserId;

		// Type 1 arms the plain long-press component and type 2 the scroll one; any other type
		// stores no callback. Only m_LongPressComponent is reset at the top of Init, so when no
		// callback is given the callback fields and the scroll component keep their state from an
		// earlier Init.
		if (longTapCallback != null)
		{
			if (longTapComponentType == 1)
			{
				m_LongPressComponent.enabled = true;
				m_LongTapCallback = longTapCallback;
			}
			else if (longTapComponentType == 2)
			{
				m_ScrollLongPressComponent.enabled = true;
				m_LongTapCallback = longTapCallback;
                if (tapCallback != null)
                {
                    m_TapCallback = tapCallback;
                    m_Num = num;
                }
            }
		}


		if (m_CardLvTxt != null)
		{
			// Level 0 clears the label; any other level is shown as the catalog prefix, a space
			// and the number, e.g. level 25 gives the prefix followed by " 25".
			if (cardLv != 0)
			{
				m_CardLvTxt.text = TextCatalog.GetText(TEXT_ID_LV, string.Empty) + " " + cardLv.ToString();
			}
			else
			{
				m_CardLvTxt.text = string.Empty;
			}
		}

		CardData param = MasterDataTable<CardData>.GetRecord(m_MstCardId.ToString()); 
		// Every icon is switched off first and then the first CardRare icons switched on, so with
		// five icons and CardRare 3 icons 0 to 2 show; a missing master record leaves all off.
		for (int i = 0; i < m_RareIconList.Length; i++)
		{
			m_RareIconList[i].enabled = false;
			if (param != null && i < param.CardRare)
			{
				m_RareIconList[i].enabled = true;
			}
		}

		// Card id 0 marks an empty slot: picture, frame and type are hidden, while the rarity
		// icons and level label keep what was set above.
		if (cardId == 0)
		{
			SetEmpty();
		}
		else
		{
			m_CardThum.gameObject.SetActive(true);
			m_Frame.gameObject.SetActive(true);
			m_Type.gameObject.SetActive(true);
		}

		// チュートリアル中はロングタップ禁止
		if (TutorialManager.IsTutorialIncomplete)
		{
			// Runs last so it overrides the arming above; the scroll component is left enabled,
			// but with the callback cleared OnItemLongTap does nothing.
			m_LongPressComponent.enabled = false;
			m_LongTapCallback = null;
		}
	}

	/// <summary>
	/// カードの無い場合はカードのオブジェクトをすべてOFFにする
	/// </summary>
	public void SetEmpty()
	{
		m_CardThum.gameObject.SetActive(false);
		m_Frame.gameObject.SetActive(false);
		m_Type.gameObject.SetActive(false);
	}

	/// <summary>
	/// サムネイルのロングタップボタンイベント
	/// </summary>
	public override void OnItemLongTap()
	{
		// Empty slots with id 0 never report a long tap.
		if (m_LongTapCallback != null && m_MstCardId != 0)
		{
            SoundManager.PlaySE(SE_ID_INFO_BUTTON, false);

			m_LongTapCallback(m_MstCardId, m_CardUserId);
		}
	}

    public void OnClickItem()
    {
        // Set only by an Init with longTapComponentType 2 and a tap callback; m_Num tells the
        // caller which item was tapped.
        if(m_TapCallback != null)
        {
            SoundManager.PlaySE(SE_ID_INFO_BUTTON, false);

            m_TapCallback(m_Num);
        }
    }
}
