// Stand-in for Prime31's Google IAB plug-in (Google Play in-app billing): GoogleIABManager, whose static events
// carry every answer of GoogleIAB. The stand-in raises them at once, during the GoogleIAB call that asks.
using System;
using System.Collections.Generic;

/// <summary>
/// Passes GoogleIAB's answers on to subscribers; unlike the plug-in, which raises
/// billingNotSupportedEvent, queryInventoryFailedEvent and purchaseFailedEvent on failures, nothing
/// here raises those three, so they never fire.
/// </summary>
public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void RaiseBillingSupported()
    {
        if (billingSupportedEvent != null) billingSupportedEvent();
    }

    internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> products)
    {
        if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, products);
    }

    internal static void RaisePurchaseSucceeded(GooglePurchase purchase)
    {
        if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
    }

    internal static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase)
    {
        if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);
    }

    internal static void RaiseConsumePurchaseFailed(string error)
    {
        if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
    }
}
