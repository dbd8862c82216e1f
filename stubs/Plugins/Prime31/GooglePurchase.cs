// Stand-in for Prime31's GooglePurchase: one Google Play purchase record, with the fields src reads.
// Built from a string-keyed field map as the plugin does (numbers may come as numbers or as text).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Prime31
{
    public enum GooglePurchaseState
    {
        Purchased,
        Canceled,
        Refunded
    }

    public class GooglePurchase
    {
        public string packageName { get; private set; }
        public string orderId { get; private set; }
        public string productId { get; private set; }
        public string developerPayload { get; private set; }
        public string type { get; private set; }
        public long purchaseTime { get; private set; }
        public GooglePurchaseState purchaseState { get; private set; }
        public string purchaseToken { get; private set; }
        public string signature { get; private set; }
        public string originalJson { get; private set; }

        public GooglePurchase(Dictionary<string, object> dict)
        {
            packageName = Text(dict, "packageName");
            orderId = Text(dict, "orderId");
            productId = Text(dict, "productId");
            developerPayload = Text(dict, "developerPayload");
            type = Text(dict, "type");
            string time = Text(dict, "purchaseTime");
            if (time != null)
                purchaseTime = long.Parse(time, CultureInfo.InvariantCulture);
            string state = Text(dict, "purchaseState");
            if (state != null)
                purchaseState = (GooglePurchaseState)int.Parse(state, CultureInfo.InvariantCulture);
            purchaseToken = Text(dict, "purchaseToken");
            signature = Text(dict, "signature");
            originalJson = Text(dict, "originalJson");
        }

        private static string Text(Dictionary<string, object> dict, string key)
        {
            object value;
            if (dict == null || !dict.TryGetValue(key, out value) || value == null)
                return null;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return string.Format("<GooglePurchase> packageName: {0}, orderId: {1}, productId: {2}, developerPayload: {3}, purchaseToken: {4}, purchaseState: {5}, signature: {6}, type: {7}",
                packageName, orderId, productId, developerPayload, purchaseToken, purchaseState, signature, type);
        }
    }
}
