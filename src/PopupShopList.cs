/*
 * Shows a purchase popup that lists shop products, an optional banner and the player's current
 * total count, plus buttons for legal notices. Open starts OpenRoutine, which loads the sprites,
 * builds one ShopItem per product and only then opens the base popup. Each button handler records
 * a ShopPopupResult in closeReason and calls Close. The buy handler also stores the chosen
 * product's values first. OnDestroy later reads closeReason to run the stored close or buy
 * delegate, or asks ShopManager for the matching notice popup, and then releases the loaded
 * sprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 決済案内ポップアップ
/// </summary>
public class PopupShopList : PopupBase
{
	/// <summary>
	/// 閉じる理由
	/// </summary>
	private enum ShopPopupResult
	{
		/// <summary>
		/// 閉じる
		/// </summary>
		Close,

		/// <summary>
		/// 石を購入する
		/// </summary>
		Buy,

		/// <summary>
		/// 特定商取引法に基づく表記
		/// </summary>
		Specified,

		/// <summary>
		/// 資金決済法に基づく表記
		/// </summary>
		Settlement,

		/// <summary>
		/// 石の無料回収説明
		/// </summary>
		StoneBreakDown,
	}

	/// <summary>
	/// 閉じる理由
	/// </summary>
	private ShopPopupResult closeReason;

	/// <summary>
	/// 閉じるときのデリゲート
	/// </summary>
	private System.Action closeDelegate = null;

	/// <summary>
	/// 石購入押下時のデリゲート
	/// </summary>
	private System.Action<uint, int, string> buyDelegate = null;

	/// <summary>
	/// 価格（円）
	/// </summary>
	private string buyPrice = null;

	/// <summary>
	///商材画像
	/// </summary>
	private Sprite[] itemSprite = null;

	/// <summary>
	/// バナー画像のリソースID
	/// </summary>
	private ulong itemId = 0;

	/// <summary>
	/// 商材インデックス
	/// </summary>
	private int itemIndex = 0;

	/// <summary>
	/// 商材ユーザID
	/// </summary>
	private uint itemUserId = 0;

	/// <summary>
	/// Parent transform for the product buttons; m_ShopItem below is the template they are created
	/// from.
	/// </summary>
	[SerializeField]
	GameObject m_ItemRoot = null;
	[SerializeField]
	private ShopItem m_ShopItem = null;
	[SerializeField]
	private Image m_BannerImg = null;
	[SerializeField]
	private Text m_StoneCountLbl = null;
	[SerializeField]
	private GameObject m_SettlementBtn = null;
	[SerializeField]
	private GameObject m_SpecifiedCommercialBtn = null;

	// 商材情報
	private List<ShopItem> shopItems = new List<ShopItem>();
	// 商材画像のリソースID
	private List<ulong> itemResourceIds = new List<ulong>();

	/// <summary>
	/// ポップアップを閉じる
	/// </summary>
	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		// OpenRoutine also hands this method to the base Open as its close handler, and the Close
		// reason makes OnDestroy call the stored onClose delegate.
		closeReason = ShopPopupResult.Close;
		Close();
	}

	/// <summary>
	/// 決済案内ポップアップを開く
	/// </summary>
	/// <param name="title">タイトル</param>
	/// <param name="items">商材のリスト</param>
	/// <param name="onBuy">購入タップ時のデリゲート</param>
	/// <param name="banners">バナーのリスト</param>
	/// <param name="onClose">閉じるときのデリゲート</param>
	public void Open(string title, List<ShopProductRecord> items, System.Action<uint, int, string> onBuy, List<ConfigRecord2> banners, System.Action onClose = null)
	{
		// Returns at once; the popup becomes visible only after the coroutine has finished loading
		// its images.
		StartCoroutine(this.OpenRoutine(title, items, onBuy, banners, onClose));
	}

	/// <summary>
	/// 特定商取引法に基づく表記ボタン
	/// </summary>
	public void OnSpecifiedCommercialPopup()
	{
		// This, OnSettlementPopup and OnStoneBreakDownPopup share one pattern: turn the touch
		// guard on, record the reason and close; the notice popup itself is requested later in
		// OnDestroy.
		ScreenManager.TouchGuardEnabled = true;

		SoundManager.PlaySE(2u, false);
		closeReason = ShopPopupResult.Specified;
		Close();
	}

	/// <summary>
	/// 破棄するときの処理
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Follow-up actions run here rather than in the button handlers, so they start only as
		// this popup is torn down. closeReason defaults to Close, so a destroy with no button
		// press still calls closeDelegate if one is set.
		switch (closeReason)
		{
		case ShopPopupResult.Close:
			if (closeDelegate != null)
			{
				closeDelegate();
			}
			break;
		case ShopPopupResult.Buy:
			if (buyDelegate != null)
			{
				buyDelegate(itemUserId, itemIndex, buyPrice);
			}
			break;
		case ShopPopupResult.Specified:
			ShopManager.SpecifiedCommercialPopup();
			break;
		case ShopPopupResult.Settlement:
			ShopManager.SettlementPopup();
			break;
		case ShopPopupResult.StoneBreakDown:
			ShopManager.StoneBreakDownPopup();
			break;
		}

		// 読み込んだ画像を解放
		this.ReleaseBannerSprite();
		// Both releases run whatever the close reason was.
		this.ReleaseItemSprites();
	}

	/// <summary>
	/// 商材画像を読み込む
	/// </summary>
	private IEnumerator ItemsRoutine(List<ShopProductRecord> items)
	{
		// このポップアップの為だけにダウンロードするとユーザへの処理に遅れが出るため１つに固定
		yield return StartCoroutine(SpriteLoader.LoadItemSprite(AppStrings.ZeroCount, (resourceId, handle, sprite) =>
			{
				// Only one sprite is requested, and every slot gets it; with 3 products, slots 0,
				// 1 and 2 all hold the same sprite.
				if (sprite != null)
					for (var a = 0; a < items.Count; ++a)
						itemSprite[a] = sprite;

				// The id is recorded even when the sprite is null, so ReleaseItemSprites still
				// frees it.
				itemResourceIds.Add(resourceId);
			}));
	}

	/// <summary>
	/// バナー画像を読み込む
	/// </summary>
	private IEnumerator BannerRoutine(ConfigRecord2 banner)
	{
		yield return SpriteLoader.BJMEPCBGKEA(banner.Label, (resourceId, handle, sprite) =>
		{
			SpriteExtensions.SetSprite(m_BannerImg, sprite, false);
			// Kept so ReleaseBannerSprite can free this resource on destroy.
			this.itemId = resourceId;
		});
	}

	/// <summary>
	/// 商材画像を解放
	/// </summary>
	private void ReleaseItemSprites()
	{
		for (int i = 0; i < this.itemResourceIds.Count; i++)
		{
			SpriteLoader.ReleaseResource2(this.itemResourceIds[i]);
		}
	}

	/// <summary>
	/// バナー画像を解放
	/// </summary>
	private void ReleaseBannerSprite()
	{
		SpriteLoader.ReleaseResource2(this.itemId);
	}

	/// <summary>
	/// ポップアップを開く
	/// </summary>
	private IEnumerator OpenRoutine(string title, List<ShopProductRecord> items, System.Action<uint, int, string> onBuy, List<ConfigRecord2> banners, System.Action onClose = null)
	{
		// The legal-notice buttons are hidden when the build type is InReview and shown otherwise.
		m_SettlementBtn.SetActive(GameDataHub.CurrentBuildType != Elnotec.BuildEnvironment.InReview);
		m_SpecifiedCommercialBtn.SetActive(GameDataHub.CurrentBuildType != Elnotec.BuildEnvironment.InReview);

		// When items is null or empty, no delegates are stored and no buttons are built, but the
		// popup still opens, and closing it then invokes nothing.
		if (items != null && items.Count > 0)
		{
			this.closeDelegate = onClose;
			this.buyDelegate = onBuy;
			this.itemSprite = new Sprite[items.Count];
			yield return this.ItemsRoutine(items);

			// バナーがある場合は、バナーを表示
			if (banners != null && banners.Count > 0)
			{
				// Only the first banner in the list is shown.
				yield return this.BannerRoutine(banners[0]);
			}

			// 商材ボタンを生成
			var discountItems = new ComponentPool<ShopItem>(m_ShopItem, items.Count, m_ItemRoot.transform, false);
			// The pool is sized to items.Count, so index i lines up with items[i] and
			// itemSprite[i].
			for (int i = 0; i < discountItems.Count; i++)
			{
				discountItems[i].Init(i, items[i], itemSprite[i], OnBuyItem);
				shopItems.Add(discountItems[i]);
			}

			// "#,0" groups thousands, so 12345 shows as "12,345".
			m_StoneCountLbl.text = GameDataHub.TotalCount.ToString("#,0");
		}

		this.gameObject.SetActive(true);
		this.Open(title, ClosePopup);
	}

	/// <summary>
	/// 資金決済法に基づく表記ボタン
	/// </summary>
	public void OnSettlementPopup()
	{
		ScreenManager.TouchGuardEnabled = true;

		SoundManager.PlaySE(2u, false);
		closeReason = ShopPopupResult.Settlement;
		Close();
	}

	/// <summary>
	/// 石の無料回収説明ボタン
	/// </summary>
	public void OnStoneBreakDownPopup()
	{
		ScreenManager.TouchGuardEnabled = true;

		SoundManager.PlaySE(2u, false);
		closeReason = ShopPopupResult.StoneBreakDown;
		Close();
	}

	/// <summary>
	/// 購入ボタン
	/// </summary>
	private void OnBuyItem(uint userId, int index, string price)
	{
		SoundManager.PlaySE(2u, false);
		// 商材の情報
		this.itemUserId = userId;
		this.itemIndex = index;
		this.buyPrice = price;

		// ポップアップを閉じて購入処理へ移動
		closeReason = ShopPopupResult.Buy;
		Close();
	}
}
