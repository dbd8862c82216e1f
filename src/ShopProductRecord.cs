/// <summary>
/// Holds one shop product entry read from raw data. SetRawDataCopy passes the raw object to the
/// ObjectReader base, then reads each keyed value with GetValue into a field. Each field is exposed
/// by a public property with a private setter, so outside code can read the values but not assign
/// them.
/// </summary>
public class ShopProductRecord : ObjectReader
{
	public enum ShopPurchaseState
	{
		CanPurchase,
		OverBillingPurchase
	}

	private uint mstShopId;

	private string shopName;

	private string shopSubName;

	private int shopPrice;

	private string storeProductId;

	private string ribbonText;

	private bool isSale;

	private ShopProductRecord.ShopPurchaseState purchaseStatus;

	public ShopProductRecord.ShopPurchaseState PurchaseStatus
	{
		get
		{
			return this.purchaseStatus;
		}

		private set
		{
			this.purchaseStatus = value;
		}
	}

	public string ShopName
	{
		get
		{
			return this.shopName;
		}

		private set
		{
			this.shopName = value;
		}
	}

	public string ShopSubName
	{
		get
		{
			return this.shopSubName;
		}

		private set
		{
			this.shopSubName = value;
		}
	}

	public string RibbonText
	{
		get
		{
			return this.ribbonText;
		}

		private set
		{
			this.ribbonText = value;
		}
	}

	public string StoreProductId
	{
		get
		{
			return this.storeProductId;
		}

		private set
		{
			this.storeProductId = value;
		}
	}

	public override void SetRawDataCopy (object rawData)
	{
		base.SetRawDataCopy (rawData);
		this.MstShopId = base.GetValue<uint> ("mst_shop_id");
		this.ShopName = base.GetValue<string> ("shop_name");
		this.ShopSubName = base.GetValue<string> ("shop_sub_name");
		this.ShopPrice = base.GetValue<int> ("shop_price");
		this.StoreProductId = base.GetValue<string> ("store_product_id");
		// These two keys are camelCase while the others are snake_case, so the raw data must use
		// exactly these spellings.
		this.RibbonText = base.GetValue<string> ("ribbonText");
		this.IsSale = base.GetValue<bool> ("isSale");
		// The int is cast to the enum without a range check, so 0 gives CanPurchase, 1 gives
		// OverBillingPurchase, and any other number stays an unnamed enum value.
		this.PurchaseStatus = (ShopProductRecord.ShopPurchaseState)base.GetValue<int> ("purchaseStatus");
	}

	public int ShopPrice
	{
		get
		{
			return this.shopPrice;
		}

		private set
		{
			this.shopPrice = value;
		}
	}

	public uint MstShopId
	{
		get
		{
			return this.mstShopId;
		}

		private set
		{
			this.mstShopId = value;
		}
	}

	public bool IsSale
	{
		get
		{
			return this.isSale;
		}

		private set
		{
			this.isSale = value;
		}
	}

	/// <summary>
	/// Fields stay at their defaults (null, 0, false, CanPurchase) until SetRawDataCopy runs.
	/// </summary>
	public ShopProductRecord ()
	{
	}

	public ShopProductRecord (object rawData) : base (rawData)
	{
	}
}
