// Stand-in for Prime31's Google IAB plug-in (Google Play in-app billing): GoogleIAB, the calls into the billing
// service. No Play store is here, so no purchase is ever paid: billing is supported, every asked sku is on sale
// as a managed product whose price is unknown (0, currency "XXX", ISO 4217's "no currency"), and a purchase
// stays pending, unanswered, until a test calls CompletePendingPurchaseAsPaid. The answers come through
// GoogleIABManager's events, raised during the call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public static class GoogleIAB
{
    private const string ManagedProductType = "inapp";

    private static readonly List<GooglePurchase> _pendingPurchases = new List<GooglePurchase>();
    private static readonly List<GooglePurchase> _ownedPurchases = new List<GooglePurchase>();
    private static int _orderCount;

    public static void init(string publicKey)
    {
        GoogleIABManager.RaiseBillingSupported();
    }

    /// <summary>
    /// Answers the asked skus as products on sale, and the purchases paid and not yet consumed.
    /// </summary>
    public static void queryInventory(string[] skus)
    {
        var products = new List<GoogleSkuInfo>();
        foreach (string sku in skus.Distinct())
        {
            products.Add(new GoogleSkuInfo
            {
                productId = sku,
                title = sku,
                description = string.Empty,
                type = ManagedProductType,
                price = "0",
                priceAmountMicros = 0,
                priceCurrencyCode = "XXX"
            });
        }
        GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(_ownedPurchases), products);
    }

    public static void purchaseProduct(string sku)
    {
        purchaseProduct(sku, string.Empty);
    }

    /// <summary>
    /// Opens the purchase and leaves it pending: no answer comes unless a test pays it.
    /// </summary>
    public static void purchaseProduct(string sku, string developerPayload)
    {
        _pendingPurchases.Add(new GooglePurchase
        {
            productId = sku,
            developerPayload = developerPayload ?? string.Empty,
            type = ManagedProductType
        });
    }

    /// <summary>
    /// Consumes the owned purchase of the sku, so that it can be bought again; fails when none is owned.
    /// </summary>
    public static void consumeProduct(string sku)
    {
        GooglePurchase owned = _ownedPurchases.FirstOrDefault(p => p.productId == sku);
        if (owned == null)
        {
            GoogleIABManager.RaiseConsumePurchaseFailed("Item not owned: " + sku);
            return;
        }
        _ownedPurchases.Remove(owned);
        GoogleIABManager.RaiseConsumePurchaseSucceeded(owned);
    }

    /// <summary>
    /// For tests only: the player pays the oldest pending purchase, which then succeeds and is owned until
    /// consumed. False when no purchase is pending.
    /// </summary>
    public static bool CompletePendingPurchaseAsPaid()
    {
        if (_pendingPurchases.Count == 0)
        {
            return false;
        }

        GooglePurchase purchase = _pendingPurchases[0];
        _pendingPurchases.RemoveAt(0);

        _orderCount++;
        purchase.orderId = string.Format("GPA.0000-0000-0000-{0:D5}", _orderCount);
        purchase.packageName = UnityEngine.Application.bundleIdentifier;
        purchase.purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        purchase.purchaseState = GooglePurchaseState.Purchased;
        purchase.purchaseToken = string.Format("standin-google-token-{0}", _orderCount);
        purchase.signature = string.Empty;
        purchase.originalJson = ToJson(purchase);

        _ownedPurchases.Add(purchase);
        GoogleIABManager.RaisePurchaseSucceeded(purchase);
        return true;
    }

    /// <summary>
    /// The purchase data as Google Play hands it out (INAPP_PURCHASE_DATA).
    /// </summary>
    private static string ToJson(GooglePurchase purchase)
    {
        var sb = new StringBuilder("{");
        sb.Append("\"orderId\":").Append(Quote(purchase.orderId));
        sb.Append(",\"packageName\":").Append(Quote(purchase.packageName));
        sb.Append(",\"productId\":").Append(Quote(purchase.productId));
        sb.Append(",\"purchaseTime\":").Append(purchase.purchaseTime);
        sb.Append(",\"purchaseState\":").Append((int)purchase.purchaseState);
        sb.Append(",\"developerPayload\":").Append(Quote(purchase.developerPayload));
        sb.Append(",\"purchaseToken\":").Append(Quote(purchase.purchaseToken));
        sb.Append("}");
        return sb.ToString();
    }

    private static string Quote(string value)
    {
        var sb = new StringBuilder("\"");
        foreach (char c in value ?? string.Empty)
        {
            if (c == '"' || c == '\\') sb.Append('\\').Append(c);
            else if (c < ' ') sb.AppendFormat("\\u{0:x4}", (int)c);
            else sb.Append(c);
        }
        return sb.Append('"').ToString();
    }
}
