/*
 * Shows a confirmation popup before items are spent, in one of three modes: a consume confirmation
 * with held and used counts, a shortage of paid items, or a shortage of regular items. Open starts
 * a coroutine that resets the frame to the large layout and builds the name and message text.
 * Where the mode shows an icon, it also loads the item sprite. It then stores the finish callback
 * and opens the popup through the base class. Yes records Enter and the close button records
 * Close. OnDestroy runs the callback only after Enter, then releases the loaded sprite resource.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PopupGachaConsumeConfirm : PopupBase
{
	public enum ConsumeMode
	{
		Consume,
		NotEnoughBillingItem,
		NotEnoughItem
	}

	private enum ConfirmResult
	{
		Close,
		Enter
	}

	/// <summary>
	/// Defaults to Close, the first enum value, so destroying the popup without pressing Yes skips
	/// the callback.
	/// </summary>
	private ConfirmResult m_Result;

	/// <summary>
	/// Assigned only at the end of OpenCoroutine; OnDestroy checks it for null before use.
	/// </summary>
	private Action m_OnFinished;

	[SerializeField]
	private Text m_ContentLbl;

	[SerializeField]
	private GameObject m_ConsumeObj;

	[SerializeField]
	private GameObject m_NotBillingItemEnoughObj;

	[SerializeField]
	private GameObject m_NotItemEnoughObj;

	[SerializeField]
	private Text m_HaveItemValueLbl;

	[SerializeField]
	private Text m_UseItemValueLbl;

	[SerializeField]
	private Image m_ConsumeItemImg;

	[SerializeField]
	private Text m_BillingNotEnoughCountLbl;

	[SerializeField]
	private Text m_NotEnoughCountLbl;

	[SerializeField]
	private Image m_NotEnoughItemImg;

	[SerializeField]
	private RectTransform m_InFlame;

	[SerializeField]
	private RectTransform m_OutFlame;

	[SerializeField]
	private RectTransform m_TitleFlame;

	[SerializeField]
	private GameObject m_TitleTextObj;

	[SerializeField]
	private GameObject m_TouchScreenObj;

	[SerializeField]
	private UtilRawImagePattern m_FlameImagePattern;

	[SerializeField]
	private GameObject m_BackGuard;

	private Sprite m_ItemSprite;

	/// <summary>
	/// Set by OnSpriteLoaded so that OnDestroy can release the same resource it loaded.
	/// </summary>
	private ulong m_ResourceId;

	/// <summary>
	/// Content label positions used by the two small-layout modes; each overrides the large-layout
	/// position.
	/// </summary>
	private static readonly Vector3 BillingContentPos = new Vector3(0f, 86f, 0f);

	private static readonly Vector3 NotEnoughContentPos = new Vector3(0f, 47f, 0f);

	/// <summary>
	/// Large layout, applied at the start of every open and kept by the consume mode; both frames
	/// are centred at the origin.
	/// </summary>
	private static readonly Vector2 LargeOutFlameSize = new Vector2(1056f, 496f);

	private static readonly Vector2 LargeInFlameSize = new Vector2(1056f, 496f);

	private static readonly Vector3 LargeTitleFlamePos = new Vector3(0f, 219f, 0f);

	private static readonly Vector2 LargeTitleFlameSize = new Vector2(1040f, 44f);

	private static readonly Vector3 LargeTouchScreenPos = new Vector3(0f, -277f, 0f);

	private static readonly Vector3 LargeTitleTextPos = new Vector3(0f, 216f, 0f);

	private static readonly Vector3 LargeContentPos = new Vector3(0f, 119f, 0f);

	/// <summary>
	/// Small layout for the two shortage modes; it carries no content position because each caller
	/// sets its own.
	/// </summary>
	private static readonly Vector3 SmallOutFlamePos = new Vector3(0f, -6f, 0f);

	private static readonly Vector2 SmallOutFlameSize = new Vector2(960f, 408f);

	private static readonly Vector3 SmallInFlamePos = new Vector3(0f, -6f, 0f);

	private static readonly Vector2 SmallInFlameSize = new Vector2(960f, 408f);

	private static readonly Vector3 SmallTitleFlamePos = new Vector3(0f, 173f, 0f);

	private static readonly Vector2 SmallTitleFlameSize = new Vector2(952f, 44f);

	private static readonly Vector3 SmallTouchScreenPos = new Vector3(0f, -240f, 0f);

	private static readonly Vector3 SmallTitleTextPos = new Vector3(0f, 170f, 0f);

	/// <summary>
	/// Joins a count and its suffix with nothing between, e.g. 5 and "x" give "5x".
	/// </summary>
	private const string CountFormat = "{0}{1}";

	/// <summary>
	/// Rich text with the label drawn smaller, e.g. 10 and "L" give
	/// "10&lt;size=20&gt;L&lt;/size&gt;".
	/// </summary>
	private const string UseValueFormat = "{0}<size=20>{1}</size>";

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_OnFinished != null && m_Result == ConfirmResult.Enter)
		{
			// The touch guard is enabled before the callback runs, and only on the Enter path.
			ScreenManager.TouchGuardEnabled = true;
			m_OnFinished();
		}
		ReleaseSprite();
	}

	private void SetLargeLayout()
	{
		m_OutFlame.transform.localPosition = Vector3.zero;
		m_OutFlame.sizeDelta = LargeOutFlameSize;
		m_InFlame.transform.localPosition = Vector3.zero;
		m_InFlame.sizeDelta = LargeInFlameSize;
		m_TitleFlame.transform.localPosition = LargeTitleFlamePos;
		m_TitleFlame.sizeDelta = LargeTitleFlameSize;
		m_TouchScreenObj.transform.localPosition = LargeTouchScreenPos;
		m_TitleTextObj.transform.localPosition = LargeTitleTextPos;
		m_ContentLbl.transform.localPosition = LargeContentPos;
		// Called after the frame rectangles are resized, so the pattern sees the new sizes.
		m_FlameImagePattern.PatternUpdate();
	}

	/// <summary>
	/// Unlike SetLargeLayout, this leaves the content label where it was; callers position it right
	/// after.
	/// </summary>
	private void SetSmallLayout()
	{
		m_OutFlame.transform.localPosition = SmallOutFlamePos;
		m_OutFlame.sizeDelta = SmallOutFlameSize;
		m_InFlame.transform.localPosition = SmallInFlamePos;
		m_InFlame.sizeDelta = SmallInFlameSize;
		m_TitleFlame.transform.localPosition = SmallTitleFlamePos;
		m_TitleFlame.sizeDelta = SmallTitleFlameSize;
		m_TouchScreenObj.transform.localPosition = SmallTouchScreenPos;
		m_TitleTextObj.transform.localPosition = SmallTitleTextPos;
		m_FlameImagePattern.PatternUpdate();
	}

	private void SetNotEnoughBillingItemContent(ItemMaster item, string displayName, int billingCount, string unitSuffix)
	{
		SetSmallLayout();
		m_ContentLbl.transform.localPosition = BillingContentPos;
		m_NotBillingItemEnoughObj.SetActive(true);
		if (item != null)
		{
			// The message is set only when the item record exists; otherwise the label keeps its
			// previous text.
			m_ContentLbl.text = string.Format(TextCatalog.GetText(TextKeys.NotEnoughBillingItemMessage, string.Empty), displayName);
		}
		// Always set: placeholder {0} is billingCount and {1} is unitSuffix.
		m_BillingNotEnoughCountLbl.text = string.Format(TextCatalog.GetText(TextKeys.NotEnoughBillingItemCount, string.Empty), billingCount, unitSuffix);
	}

	private void SetNotEnoughItemContent(ItemMaster item, string displayName)
	{
		SetSmallLayout();
		m_ContentLbl.transform.localPosition = NotEnoughContentPos;
		m_NotItemEnoughObj.SetActive(true);
		if (item != null)
		{
			// Item id 4 gets a different note text in the message's second placeholder; every
			// other item gets the general note.
			if (item.ItemId == 4u)
			{
				m_ContentLbl.text = string.Format(TextCatalog.GetText(TextKeys.NotEnoughItemMessage, string.Empty), displayName, TextCatalog.GetText(TextKeys.NotEnoughItemSpecialNote, string.Empty));
			}
			else
			{
				m_ContentLbl.text = string.Format(TextCatalog.GetText(TextKeys.NotEnoughItemMessage, string.Empty), displayName, TextCatalog.GetText(TextKeys.NotEnoughItemNote, string.Empty));
			}
		}
	}

	private void SetConsumeContent(ItemMaster item, string displayName, int requiredCount, string unitSuffix, string subText, int extraCount, int haveCount, string consumeLabel)
	{
		m_ConsumeObj.SetActive(true);
		if (item != null)
		{
			// Placeholders {0} to {4} take the name, required count, suffix, sub text and extra
			// count, in that order.
			m_ContentLbl.text = string.Format(TextCatalog.GetText(TextKeys.ConsumeConfirmMessage, string.Empty), new object[]
			{
				displayName,
				requiredCount,
				unitSuffix,
				subText,
				extraCount
			});
		}
		// "#,0" adds group separators with no decimals, e.g. 12345 becomes "12,345" under a
		// culture that uses commas.
		m_HaveItemValueLbl.text = haveCount.ToString("#,0");
		m_UseItemValueLbl.text = string.Format(UseValueFormat, requiredCount, consumeLabel);
	}

	private void ReleaseSprite()
	{
		SpriteLoader.ReleaseResource2(m_ResourceId);
	}

	/// <summary>
	/// Public entry point; subText and extraCount only reach the consume-mode message.
	/// </summary>
	public void Open(string popupPath, ConsumeMode mode, uint itemId, int requiredCount, int haveCount, int billingCount, string unitSuffix, int consumeKind, Action onFinished, string subText = null, int extraCount = 0)
	{
		StartCoroutine(OpenCoroutine(popupPath, mode, itemId, requiredCount, haveCount, billingCount, unitSuffix, consumeKind, onFinished, subText, extraCount));
	}

	public void OnClickYes()
	{
		SoundManager.PlaySE(2u, false);
		// Enter is what lets OnDestroy invoke the finish callback.
		m_Result = ConfirmResult.Enter;
		Close();
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		m_Result = ConfirmResult.Close;
		Close();
	}

	/// <summary>
	/// Callback for LoadItemSprite; it keeps the sprite for the image and the id for the later
	/// release.
	/// </summary>
	private void OnSpriteLoaded(ulong resourceId, AssetHandle handle, Sprite sprite)
	{
		m_ItemSprite = sprite;
		m_ResourceId = resourceId;
	}

	private IEnumerator OpenCoroutine(string popupPath, ConsumeMode mode, uint itemId, int requiredCount, int haveCount, int billingCount, string unitSuffix, int consumeKind, Action onFinished, string subText, int extraCount)
	{
		SetLargeLayout();
		// The back guard is shown in every mode except the paid-item shortage.
		m_BackGuard.SetActive(mode != ConsumeMode.NotEnoughBillingItem);
		string consumeLabel = GameDataHub.GetLocalizedUnionLabel((GachaListPage.RewardKind)consumeKind);
		// The record is looked up by the id's decimal string; the content helpers check it for
		// null before building message text.
		ItemMaster item = MasterDataTable<ItemMaster>.GetRecord(itemId.ToString());
		string displayName = string.Empty;
		// Kinds 1 and 4 share one text-catalog name and kind 5 uses another; any other kind takes
		// the item's own name.
		switch (consumeKind)
		{
		case 1:
		case 4:
			displayName = TextCatalog.GetText(TextKeys.ConsumeKindCurrencyName, string.Empty);
			break;
		case 5:
			displayName = TextCatalog.GetText(TextKeys.ConsumeKindPointName, string.Empty);
			break;
		default:
			displayName = item.ItemName;
			break;
		}
		switch (mode)
		{
		case ConsumeMode.Consume:
			SetConsumeContent(item, displayName, requiredCount, unitSuffix, subText, extraCount, haveCount, consumeLabel);
			// Waiting for the load ensures OnSpriteLoaded has stored m_ItemSprite before it is
			// assigned to the image.
			yield return StartCoroutine(SpriteLoader.LoadItemSprite(itemId, OnSpriteLoaded));
			SpriteExtensions.SetSprite(m_ConsumeItemImg, m_ItemSprite, false);
			break;
		case ConsumeMode.NotEnoughBillingItem:
			SetNotEnoughBillingItemContent(item, displayName, billingCount, unitSuffix);
			break;
		case ConsumeMode.NotEnoughItem:
			SetNotEnoughItemContent(item, displayName);
			yield return StartCoroutine(SpriteLoader.LoadItemSprite(itemId, OnSpriteLoaded));
			SpriteExtensions.SetSprite(m_NotEnoughItemImg, m_ItemSprite, false);
			// This mode shows billingCount, not requiredCount, joined to the suffix by
			// CountFormat.
			m_NotEnoughCountLbl.text = string.Format(CountFormat, billingCount, unitSuffix);
			break;
		}
		// The callback is stored only once the content and any sprite are ready; the popup is then
		// activated and opened.
		m_OnFinished = onFinished;
		gameObject.SetActive(true);
		// ClosePopup is handed to the base Open, so that close path also plays its sound and
		// records Close.
		Open(popupPath, ClosePopup);
	}
}
