/*
 * Saves a Google Play purchase to a file and rebuilds it on read. The writer emits a key, then ten
 * purchase fields. The reader takes them back in the same order, putting the leading value in
 * lastReceiptSettlementId and the rest into a dictionary for the GooglePurchase constructor.
 */
using System.Collections.Generic;

public static partial class PurchaseFlow
{
	private sealed partial class PurchaseWriter
	{
		internal void WritePurchaseInfo(FileHelper.IFileWriter writer)
		{
			writer.Write14(Key);
			Prime31.GooglePurchase purchase = Purchase as Prime31.GooglePurchase;
			writer.Write16(purchase.packageName);
			// Null optional fields are written as empty strings, so they read back as empty rather
			// than null.
			writer.Write16(purchase.orderId ?? string.Empty);
			writer.Write16(purchase.productId);
			writer.Write16(purchase.developerPayload ?? string.Empty);
			writer.Write16(purchase.type ?? string.Empty);
			writer.Write18(purchase.purchaseTime);
			writer.Write19((int)purchase.purchaseState);
			writer.Write16(purchase.purchaseToken);
			writer.Write16(purchase.signature);
			writer.Write16(purchase.originalJson);
		}
	}

	private sealed partial class PurchaseReader
	{
		internal object Purchase;

		internal void ReadPurchaseInfo(FileHelper.IFileReader reader)
		{
			lastReceiptSettlementId = reader.ReadUInt64();
			Dictionary<string, object> fields = new Dictionary<string, object>();
			fields["packageName"] = reader.ReadString();
			fields["orderId"] = reader.ReadString();
			fields["productId"] = reader.ReadString();
			fields["developerPayload"] = reader.ReadString();
			fields["type"] = reader.ReadString();
			// Numeric fields are read as integers and passed on as decimal text; for example, a
			// state of 1 becomes "1".
			fields["purchaseTime"] = reader.ReadInt64().ToString();
			fields["purchaseState"] = reader.ReadInt32().ToString();
			fields["purchaseToken"] = reader.ReadString();
			fields["signature"] = reader.ReadString();
			fields["originalJson"] = reader.ReadString();
			Purchase = new Prime31.GooglePurchase(fields);
		}
	}
}
