/*
 * Wraps the Prime31 Google in-app billing plugin in one persistent component that turns the
 * plugin's static events into per-request callbacks. Call Install (after setting PublicKey) first,
 * then QueryInventory, BuyItem or ConsumePurchase. Each request stores its callbacks in shared
 * fields, so a newer request replaces the handlers of one still pending. A successful purchase is
 * consumed at once, and the consume result is what reaches the buyer's success callback.
 */
using Prime31;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BillingManager : SingletonMonoBehaviour<BillingManager>
{
    private System.Action<object> successCallback;
    /// <summary>
    /// The bool is false for billing-not-supported and inventory failures, and true for purchase
    /// and consume failures.
    /// </summary>
    private System.Action<string, bool> errorCallback;
    /// <summary>
    /// Set by QueryInventory and ConsumePurchase. Cleared only by the query and consume result
    /// handlers; BuyItem and OnPurchaseFailed leave it unchanged.
    /// </summary>
    private bool isBusy;

    private void OnBillingNotSupported(string error)
    {
        if (this.errorCallback != null)
        {
            this.errorCallback("billingNotSupportedEvent: " + error, false);
        }
    }

    private void OnPurchaseCompleteAwaitingVerification(string purchaseData, string signature)
    {
    }

    /// <summary>
    /// Keep this list in step with OnDisable, or a disabled instance would go on receiving plugin
    /// events.
    /// </summary>
    private void OnEnable()
    {
        GoogleIABManager.billingSupportedEvent += this.OnBillingSupported;
        GoogleIABManager.billingNotSupportedEvent += this.OnBillingNotSupported;
        GoogleIABManager.queryInventorySucceededEvent += this.OnQueryInventorySucceeded;
        GoogleIABManager.queryInventoryFailedEvent += this.OnQueryInventoryFailed;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += this.OnPurchaseCompleteAwaitingVerification;
        GoogleIABManager.purchaseSucceededEvent += this.OnPurchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent += this.OnPurchaseFailed;
        GoogleIABManager.consumePurchaseSucceededEvent += this.OnConsumePurchaseSucceeded;
        GoogleIABManager.consumePurchaseFailedEvent += this.OnConsumePurchaseFailed;
    }

    private void Awake()
    {
        base.Awake();
        // Keeps the subscriptions and any pending callbacks alive across scene loads.
        DontDestroyOnLoad(base.gameObject);
    }

    /// <summary>
    /// Ends both ConsumePurchase and the BuyItem flow, so a buyer receives the consumed
    /// GooglePurchase here.
    /// </summary>
    private void OnConsumePurchaseSucceeded(GooglePurchase purchase)
    {
        if (this.successCallback != null)
        {
            this.successCallback(purchase);
        }
        this.isBusy = false;
    }

    public void QueryInventory(string[] skus, System.Action<object> onSuccess = null, System.Action<string, bool> onError = null)
    {
        this.errorCallback = onError;
        this.successCallback = onSuccess;
        // Must be set before StartCoroutine, which runs WaitWhileBusy up to its first yield
        // immediately; with the flag still false the coroutine would finish at once.
        this.isBusy = true;
        base.StartCoroutine(this.WaitWhileBusy());
        Prime31.GoogleIAB.queryInventory(skus);
    }

    public void ConsumePurchase(string productId, System.Action<object> onSuccess = null, System.Action<string, bool> onError = null)
    {
        this.errorCallback = onError;
        this.successCallback = onSuccess;
        this.isBusy = true;
        base.StartCoroutine(this.WaitWhileBusy());
        Prime31.GoogleIAB.consumeProduct(productId);
    }

    /// <summary>
    /// Runs on first access to the type and creates a hidden instance if none is registered yet.
    /// </summary>
    static BillingManager()
    {
        if (!SingletonMonoBehaviour<BillingManager>.HasInstance)
        {
            GameObject gameObject = new GameObject("BillingManager")
            {
                hideFlags = HideFlags.HideInHierarchy
            };
            gameObject.AddComponent<BillingManager>();
        }
    }

    protected override void OnDestroy()
    {
        // Only the registered instance unbinds the service, so destroying a duplicate leaves the
        // binding intact.
        if (this == SingletonMonoBehaviour<BillingManager>.Instance)
        {
            Uninstall();
        }
        base.OnDestroy();
    }

    public static void Uninstall()
    {
        Prime31.GoogleIAB.unbindService();
    }

    private void OnQueryInventoryFailed(string error)
    {
        this.isBusy = false;
        if (this.errorCallback != null)
        {
            this.errorCallback("queryInventoryFailedEvent: " + error, false);
        }
    }

    private void OnDisable()
    {
        GoogleIABManager.billingSupportedEvent -= this.OnBillingSupported;
        GoogleIABManager.billingNotSupportedEvent -= this.OnBillingNotSupported;
        GoogleIABManager.queryInventorySucceededEvent -= this.OnQueryInventorySucceeded;
        GoogleIABManager.queryInventoryFailedEvent -= this.OnQueryInventoryFailed;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= this.OnPurchaseCompleteAwaitingVerification;
        GoogleIABManager.purchaseSucceededEvent -= this.OnPurchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent -= this.OnPurchaseFailed;
        GoogleIABManager.consumePurchaseSucceededEvent -= this.OnConsumePurchaseSucceeded;
        GoogleIABManager.consumePurchaseFailedEvent -= this.OnConsumePurchaseFailed;
    }

    public static string PublicKey { get; set; }

    private void OnConsumePurchaseFailed(string error)
    {
        this.isBusy = false;
        if (this.errorCallback != null)
        {
            this.errorCallback("consumePurchaseFailedEvent: " + error, true);
        }
    }

    /// <summary>
    /// PublicKey must be assigned before this call, because init reads it. With auto-verification
    /// on, the plugin checks purchase signatures.
    /// </summary>
    public static void Install()
    {
        Prime31.GoogleIAB.init(BillingManager.PublicKey);
        Prime31.GoogleIAB.enableLogging(false);
        Prime31.GoogleIAB.setAutoVerifySignatures(true);
    }

    /// <summary>
    /// The numeric response code is dropped; only the message is passed on.
    /// </summary>
    private void OnPurchaseFailed(string error, int response)
    {
        if (this.errorCallback != null)
        {
            this.errorCallback("purchaseFailedEvent: " + error, true);
        }
    }

    public void BuyItem(string productId, string developerPayload, System.Action<object> onSuccess, System.Action<string, bool> onError)
    {
        this.successCallback = onSuccess;
        this.errorCallback = onError;
        Prime31.GoogleIAB.purchaseProduct(productId, developerPayload);
    }

    /// <summary>
    /// Every purchase is consumed immediately, so the success callback set by BuyItem fires only
    /// after the consume succeeds.
    /// </summary>
    private void OnPurchaseSucceeded(GooglePurchase purchase)
    {
        Prime31.GoogleIAB.consumeProduct(purchase.productId);
    }

    private void OnBillingSupported()
    {
    }

    /// <summary>
    /// Both lists are logged, but the callback receives only the purchases; the SKU details are not
    /// passed on.
    /// </summary>
    private void OnQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
        this.isBusy = false;
        if (this.successCallback != null)
        {
            this.successCallback(purchases);
        }
    }

    /// <summary>
    /// Yields one frame at a time until isBusy is cleared by a query or consume result.
    /// </summary>
    private IEnumerator WaitWhileBusy()
    {
        while (this.isBusy)
        {
            yield return null;
        }
    }
}
