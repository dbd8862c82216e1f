/*
 * Sets up one gacha button. Init stores the click callback, fills the payment, description and
 * count labels from a GachaInfoScreen, starts a coroutine to load the item icon, picks a gray or
 * green button sprite and shifts the labels by digit count. The icon load calls SetImg, which
 * stores the item id that ItemResourceUnload later passes to SpriteLoader.ReleaseResource2.
 * OnGachaClick reads the limited flag that Init sets, so Init has to run before clicks are
 * handled.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// ガチャ表示アイテム.
/// </summary>
public class GachaBtnItem : MonoBehaviour
{
	/// <summary>
	/// These hold the original local positions, captured on the first SetLabelPosition call;
	/// Vector3.zero marks a position that has not been captured yet.
	/// </summary>
	private Vector3 m_gachaCountLblPos = Vector3.zero;
	private Vector3 m_gachaUseCountLblPos = Vector3.zero;
	private Vector3 m_itemIconPos = Vector3.zero;

	// ----------------------------------------------------------------------
	// SerializedFiled
	// ----------------------------------------------------------------------
	// ガチャボタン画像.
	[SerializeField]
	private Image m_GachaBtnImg = null;

	// 1日1回限定ガチャ文言切り替えオブジェクト.
	[SerializeField]
	private SwitchObject m_OnceDayLimitLblSwitchObj = null;

	// ガチャ回数.
	[SerializeField]
	private Text m_GachaCountLbl = null;

	// ガチャ使用消費数.
	[SerializeField]
	private Text m_GachaUseItemCountLbl = null;

	// アイテムアイコンイメージ.
	[SerializeField]
	private Image m_ItemIconImg = null;

	// 説明文.
	[SerializeField]
	private Text m_DiscriptionLbl = null;

	// ガチャ回数オブジェクト.
	[SerializeField]
	private GameObject m_GachaCountLblObj = null;

	// ガチャ使用消費数オブジェクト.
	[SerializeField]
	private GameObject m_GachaUseItemCountLblObj = null;

	// ガチャアイテム使用対象テキスト.
	[SerializeField]
	private Text m_ItemUseCountHelpLbl = null;

	[SerializeField]
	private UnityUIAtlas m_CommonUIAtlas = null;

	// 課金アイコン.
	[SerializeField]
	private GameObject m_BillingIcon = null;

	/// <summary>
	/// Init sets this, and OnGachaClick calls it only when the button is not limited to once a day.
	/// </summary>
	private System.Action m_gachaBtnClickHandler; // ガチャボタンを押した時の処理.
	/// <summary>
	/// SetImg fills this in when the icon load calls back; it stays 0 until then.
	/// </summary>
	private ulong m_itemDownId = 0;

	// ガチャ種別格納名.
	private string m_GachaType = string.Empty;

	// ガチャ回数ラベル 1桁あたりの移動量.
	private const int RISKCALC_SEED_BUBBLE_SIZE = 12;
	// 消費数ラベル 1桁あたりの移動量.
	private const int RISKCALC_SEED_FONTSIZE_12 = 8;
	// アイコン 1桁あたりの移動量.
	private const int RISKCALC_SEED_FONTSIZE_15 = 15;

	private const string FMT_ITEM_TEX = "item_image_s_{0}";

	private const string FMT_BTN_IMG = "com_btn_l_{0}";
	private const string COLOR_BTN_GREEN = "green";
	private const string COLOR_BTN_GRAY = "gray";

	// 課金アイコンを表示する支払種別.
	private const int PAYMENT_RECEIPT_BILLING_ICON = 5;

	/// <summary>
	/// ガチャボタンを押した時の処理.
	/// </summary>
	public void OnGachaClick()
	{
		SoundManager.PlaySE(2, false);

		// A limited button shows the once-limit popup for the stored gacha type instead of running
		// the callback.
		if(m_GachaBtnIsOnceDayLimit)
		{
			GachaManager.ShowGachaOnceLimitPopup(m_GachaType);
		}
		else if( m_gachaBtnClickHandler != null )
		{
			m_gachaBtnClickHandler();
		}
	}

	// 3桁となる最小値.
	private const int GACHA_BTN_LIMIT_OVER_COUNT = 100;
	
	#region 支払判別の文字列設定.

	// 2桁となる範囲.
	private const int DISCHARGE_NUM_TEN		= 10;
	private const int DISCHARGE_NUM_HUNDRED	=  99;

	private const int PAYMENT_RECEIPT_STONE		= 3;
	private const int PAYMENT_RECEIPT_PSTONE	= 2;
	private const int PAYMENT_RECEIPT_FP		= 1;
	
	#endregion // #region 支払判別の文字列設定.

	// 1日1回限定ガチャか.
	private bool m_GachaBtnIsOnceDayLimit = false;

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Init( GachaInfoScreen GachaInfo, int GashaReceiptType, System.Action CallBack )
	{
		m_gachaBtnClickHandler = CallBack;
		
		m_GachaType = GachaInfo.GachaName;
		
		string palmentText = string.Empty;
		// Only types 3 and 2 get their own label; every other value, such as 5 or 1, falls through
		// to the item label.
		switch( GashaReceiptType )
		{
			case PAYMENT_RECEIPT_STONE:
			{
				palmentText = TextCatalog.GetText( TextKeys.PaymentStoneLabel, string.Empty );
				break;
			}
			case PAYMENT_RECEIPT_PSTONE:
			{
				palmentText = TextCatalog.GetText( TextKeys.PaymentPaidStoneLabel, string.Empty );
				break;
			}
			default:
			{
				palmentText = TextCatalog.GetText( TextKeys.PaymentItemLabel, string.Empty );
				break;
			}
		}

		// 課金アイコン.
		m_BillingIcon.SetActive(GashaReceiptType == PAYMENT_RECEIPT_BILLING_ICON);

		// 消費アイテム名ラベル.
		m_ItemUseCountHelpLbl.text = palmentText;

		uint itemDownId = GachaInfo.PriceValue;
		// SetImg runs as the coroutine's callback, so the icon and m_itemDownId are set later, not
		// by the time Init returns.
		StartCoroutine(SpriteLoader.LoadItemSprite(itemDownId, SetImg));

		m_DiscriptionLbl.text = GachaInfo.Description;

		// ガチャ回数.
		m_GachaCountLbl.text = GachaInfo.PrizeCount.ToString();

		m_GachaBtnIsOnceDayLimit = GachaInfo.IsLimited;

		// ボタン色切り替え.
		string colorType = m_GachaBtnIsOnceDayLimit ? COLOR_BTN_GRAY : COLOR_BTN_GREEN;
		// This gives the sprite name com_btn_l_gray for limited buttons and com_btn_l_green for
		// the others.
		SpriteExtensions.SetSprite( m_GachaBtnImg, m_CommonUIAtlas.GetSprite( string.Format( FMT_BTN_IMG, colorType ) ), false );

		// Change 1 time limited gacha label.
		m_OnceDayLimitLblSwitchObj.IsOn = m_GachaBtnIsOnceDayLimit;
		
		SetLabelPosition(GachaInfo);
	}

	/// <summary>
	/// アイコン画像をセットする.
	/// </summary>
	private void SetImg(ulong itemId , AssetHandle handle , Sprite sprite )
	{	
		SpriteExtensions.SetSprite( m_ItemIconImg, sprite, false );
		m_itemDownId = itemId;
	}

	/// <summary>
	/// アイテム画像リソースを解放する.
	/// </summary>
	public void ItemResourceUnload()
	{
		// This releases whatever id SetImg last stored, so it pairs with the load that Init
		// started.
		SpriteLoader.ReleaseResource2( m_itemDownId );
	}
	
	/// <summary>
	/// 位置を調整する.
	/// </summary>
	private void SetLabelPosition(GachaInfoScreen GachaInfo)
	{
		if (m_gachaCountLblPos == Vector3.zero)
		{
			m_gachaCountLblPos = m_GachaCountLblObj.transform.localPosition;
		}

		if (m_gachaUseCountLblPos == Vector3.zero)
		{
			m_gachaUseCountLblPos = m_GachaUseItemCountLblObj.transform.localPosition;
		}

		if (m_itemIconPos == Vector3.zero)
		{
			m_itemIconPos = m_ItemIconImg.transform.localPosition;
		}
	
		// Restoring the cached positions first keeps repeated Init calls from adding the digit
		// offsets on top of earlier ones.
		m_GachaCountLblObj.transform.localPosition = m_gachaCountLblPos;		// X座標をリセット.
		m_GachaUseItemCountLblObj.transform.localPosition = m_gachaUseCountLblPos;		// X座標をリセット.
		m_ItemIconImg.transform.localPosition = m_itemIconPos;		// X座標をリセット.

		// ガチャ回数表記.
		int riskCalcLabelWidth = GetGachaCountWidthPos(GachaInfo.PrizeCount);
		Vector3 pos = m_GachaCountLblObj.transform.localPosition;
		// Each extra digit moves the count label right; a PrizeCount of 10 gives 2 digits, so x
		// grows by (2-1)*12 = 12.
		pos.x += (riskCalcLabelWidth - 1) * RISKCALC_SEED_BUBBLE_SIZE;	// 1文字目の初期位置を元に文字数で割り出す.
		m_GachaCountLblObj.transform.localPosition = pos;

		// 消費数表記.
		m_GachaUseItemCountLbl.text = GachaInfo.PriceCount.ToString();
		int itemIconWidth = GetGachaCountWidthPos(GachaInfo.PriceCount);
		pos = m_GachaUseItemCountLblObj.transform.localPosition;
		pos.x += (itemIconWidth - 1) * RISKCALC_SEED_FONTSIZE_12;	// 桁数に応じてずらす.
		m_GachaUseItemCountLblObj.transform.localPosition = pos;

		// アイコン.
		pos = m_ItemIconImg.transform.localPosition;
		// The icon moves left while the use-count label moves right; a PriceCount of 150 gives 3
		// digits, so the label moves +16 and the icon -30.
		pos.x -= (itemIconWidth - 1) * RISKCALC_SEED_FONTSIZE_15; // 桁数に応じて左へずらす.
		m_ItemIconImg.transform.localPosition = pos;
	}

	/// <summary>
	/// 桁数を返す.
	/// </summary>
	private int GetGachaCountWidthPos(int GachaCount)
	{
		// Values of 100 or more, even 1000, count as 3 digits; anything below 10, negatives
		// included, counts as 1.
		if( GachaCount >= GACHA_BTN_LIMIT_OVER_COUNT )
		{
			return 3;
		}
		else if ( GachaCount >= DISCHARGE_NUM_TEN && GachaCount <= DISCHARGE_NUM_HUNDRED )
		{
			return 2;
		}
		else
		{
			return 1;
		}
	}
}
