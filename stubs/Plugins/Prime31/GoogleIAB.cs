// Stand-in for Prime31's Google Play In-App Billing plugin (GoogleIAB, the calls into the store).
// No store is reached and nothing is ever paid: every purchase fails as unpaid, unless a test's own
// call to GoogleIAB.TestMarkNextPurchasePaid marks the next purchase of one product paid. Events are
// raised at once, from inside the call.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
    public static class GoogleIAB
    {
        internal const string PackageName = "com.example.game";

        // Product ids whose next purchase a test has marked paid (one entry per marked purchase).
        private static readonly List<string> paidMarks = new List<string>();
        // Purchases made (paid) and not yet consumed, by product id: the inventory the store owns.
        private static readonly Dictionary<string, GooglePurchase> owned = new Dictionary<string, GooglePurchase>();
        private static int orderCounter;
        private static bool logging;

        /// <summary>
        /// For tests only: the next purchaseProduct of this product succeeds (once), as though the
        /// user had paid. Nothing in the game or in any start command calls this.
        /// </summary>
        public static void TestMarkNextPurchasePaid(string productId)
        {
            lock (paidMarks)
                paidMarks.Add(productId);
        }

        public static void init(string publicKey)
        {
            Debug.Log("[GoogleIAB stand-in] init: billing supported (no store is reached; nothing is paid)");
            GoogleIABManager.RaiseBillingSupported();
        }

        public static void enableLogging(bool shouldEnable)
        {
            logging = shouldEnable;
        }

        public static void setAutoVerifySignatures(bool shouldVerify)
        {
        }

        public static void unbindService()
        {
            if (logging)
                Debug.Log("[GoogleIAB stand-in] unbindService");
        }

        /// <summary>Answers with the purchases made and not consumed (none unless a test paid one) and no sku details.</summary>
        public static void queryInventory(string[] skus)
        {
            var purchases = new List<GooglePurchase>();
            lock (paidMarks)
                purchases.AddRange(owned.Values);
            GoogleIABManager.RaiseQueryInventorySucceeded(purchases, new List<GoogleSkuInfo>());
        }

        public static void purchaseProduct(string sku, string developerPayload = "")
        {
            bool paid;
            lock (paidMarks)
                paid = paidMarks.Remove(sku);
            if (!paid)
            {
                Debug.Log("[GoogleIAB stand-in] purchase of " + sku + " not paid");
                GoogleIABManager.RaisePurchaseFailed("Purchase not paid: the store stand-in takes no payment (response: 1:User canceled.)", 1);
                return;
            }
            GooglePurchase purchase = MakePurchase(sku, developerPayload);
            lock (paidMarks)
                owned[sku] = purchase;
            Debug.Log("[GoogleIAB stand-in] purchase of " + sku + " paid by a test, order " + purchase.orderId);
            GoogleIABManager.RaisePurchaseSucceeded(purchase);
        }

        /// <summary>Consumes a purchase made and not yet consumed; any other product fails.</summary>
        public static void consumeProduct(string sku)
        {
            GooglePurchase purchase;
            lock (paidMarks)
            {
                if (sku != null && owned.TryGetValue(sku, out purchase))
                    owned.Remove(sku);
                else
                    purchase = null;
            }
            if (purchase == null)
            {
                GoogleIABManager.RaiseConsumePurchaseFailed("Item not owned: no purchase of " + sku + " to consume");
                return;
            }
            GoogleIABManager.RaiseConsumePurchaseSucceeded(purchase);
        }

        private static GooglePurchase MakePurchase(string sku, string developerPayload)
        {
            int n;
            lock (paidMarks)
                n = ++orderCounter;
            string orderId = string.Format("GPA.0000-0000-0000-{0:D5}", n);
            string token = Guid.NewGuid().ToString("N");
            long time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            string originalJson = JsonSerializer.Serialize(new Dictionary<string, object>
            {
                { "orderId", orderId },
                { "packageName", PackageName },
                { "productId", sku },
                { "purchaseTime", time },
                { "purchaseState", 0 },
                { "developerPayload", developerPayload ?? string.Empty },
                { "purchaseToken", token },
            });
            // Not Google's RSA signature (no key is at hand): a base64 SHA-256 digest of the JSON.
            string signature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(originalJson)));
            return new GooglePurchase(new Dictionary<string, object>
            {
                { "packageName", PackageName },
                { "orderId", orderId },
                { "productId", sku },
                { "developerPayload", developerPayload ?? string.Empty },
                { "type", "inapp" },
                { "purchaseTime", time },
                { "purchaseState", 0 },
                { "purchaseToken", token },
                { "signature", signature },
                { "originalJson", originalJson },
            });
        }
    }
}
