/*
 * Writes one receipt file for each pending purchase under a single id, loading the stored
 * temporary settlement id when ConsumeFlags is zero, then saves empty temporary billing data and
 * invokes the completion callback.
 */
using System;
using System.Collections.Generic;

public static partial class PurchaseFlow
{
	private sealed partial class PendingCheckState
	{
		internal List<Prime31.GooglePurchase> Purchases;
		internal ulong ConsumeFlags;
		internal Action OnComplete;

		internal void SubmitPurchasesFrom0Gate0Flags00Inc23()
		{
			if (ConsumeFlags == 0ul)
			{
				ConsumeFlags = PurchaseFlow.LoadTempSettlementId();
			}
			BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
			for (int i = 0; i < Purchases.Count; i++)
			{
				// Every purchase shares the same id and differs only by its list index.
				PurchaseFlow.SaveReceiptFile(ConsumeFlags, Purchases[i], i);
			}
			PurchaseFlow.SaveTempBillingData(string.Empty, 0ul, 0ul);
			if (OnComplete != null)
			{
				OnComplete();
			}
		}
	}
}
