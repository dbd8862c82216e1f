// The store never pays: a store receipt counts as paid only after a test's own call marks it so.
// Nothing in the game or in the start command calls MarkPaid. The shop/* handlers ask IsPaid
// before they grant anything.
using System;
using System.Collections.Concurrent;
using System.Text.Json;

namespace GameServer
{
	public static class Receipts
	{
		private static readonly ConcurrentDictionary<string, bool> paid = new ConcurrentDictionary<string, bool>();

		/// <summary>For tests only: marks a purchase paid, by its order id or by the whole receipt text.</summary>
		public static void MarkPaid(string orderIdOrReceipt)
		{
			paid[orderIdOrReceipt] = true;
		}

		/// <summary>
		/// True when the receipt (the purchase's originalJson, as PurchaseFlow sends it) or its
		/// "orderId" has been marked paid. Anything else is refused.
		/// </summary>
		public static bool IsPaid(string receipt)
		{
			if (string.IsNullOrEmpty(receipt)) return false;
			if (paid.ContainsKey(receipt)) return true;
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(receipt))
				{
					JsonElement orderId;
					return doc.RootElement.ValueKind == JsonValueKind.Object
						&& doc.RootElement.TryGetProperty("orderId", out orderId)
						&& orderId.ValueKind == JsonValueKind.String
						&& paid.ContainsKey(orderId.GetString());
				}
			}
			catch (JsonException)
			{
				return false;
			}
		}
	}
}
