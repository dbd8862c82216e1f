/*
 * Fills one shop entry's widgets from a product record and passes a tap on it to a callback
 * supplied by the caller. Init must run first: until then the callback is null and OnBuyItem does
 * nothing. The ids Init stores are the values OnBuyItem hands back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class ShopItem : MonoBehaviour
{
	[SerializeField]
	private Image m_ItemImg;

	[SerializeField]
	private Text m_ItemNameLbl;

	[SerializeField]
	private GameObject m_ItemCampaignObj;

	[SerializeField]
	private Text m_ItemCampaignDispLbl;

	[SerializeField]
	private Text m_ItemValLbl;

	[SerializeField]
	private Text m_ItemBonusCountLbl;

	[SerializeField]
	private CircleOutline m_ItemValOutLine;

	private static readonly Color32 COLOR_YELLOW_ORANGE = new Color32(246, 156, 0, 255);

	private static readonly Color32 COLOR_GREEN = new Color32(0, 209, 39, 255);

	private Action<uint, int, string> OnSelectGiftBox;

	private uint giftId;

	private string resIdStr;

	private int giftKind;

	/// <summary>
	/// Rich-text markup shrinks the yen sign; for example, a price of 1200 shows as "1,200" with a
	/// small 円, and a price of 0 shows only the sign, since "#,#" prints no digits for zero.
	/// </summary>
	private const string GEM_FORMAT = "{0:#,#}<size=24>円</size>";

	public void OnBuyItem()
	{
		if (OnSelectGiftBox != null)
		{
			OnSelectGiftBox(giftId, giftKind, resIdStr);
		}
	}

	public void Init(int index, ShopProductRecord item, Sprite sprite, Action<uint, int, string> selectGiftBoxAction)
	{
		giftId = item.MstShopId;
		resIdStr = item.StoreProductId;
		giftKind = (int)item.PurchaseStatus;
		SpriteExtensions.SetSprite(m_ItemImg, sprite, false);
		m_ItemNameLbl.text = item.ShopName;
		// The outline is reset to yellow-orange on every call, so an entry reused without a ribbon
		// does not keep the green outline from an earlier record.
		m_ItemValOutLine.SetColor(COLOR_YELLOW_ORANGE);
		if (!string.IsNullOrEmpty(item.RibbonText))
		{
			m_ItemCampaignObj.SetActive(true);
			m_ItemCampaignDispLbl.text = item.RibbonText;
			m_ItemValOutLine.SetColor(COLOR_GREEN);
		}
		else
		{
			m_ItemCampaignObj.SetActive(false);
		}
		if (!string.IsNullOrEmpty(item.ShopSubName))
		{
			m_ItemBonusCountLbl.gameObject.SetActive(true);
			m_ItemBonusCountLbl.text = item.ShopSubName;
		}
		else
		{
			m_ItemBonusCountLbl.gameObject.SetActive(false);
		}
		m_ItemValLbl.text = string.Format(GEM_FORMAT, item.ShopPrice);
		OnSelectGiftBox = selectGiftBoxAction;
	}
}
