// Stand-in for Prime31's Google IAB plug-in (Google Play in-app billing): GooglePurchase, one purchase as Google
// Play reports it, and GoogleSkuInfo, one product on sale.
public enum GooglePurchaseState
{
    Purchased,
    Canceled,
    Refunded
}

public class GooglePurchase
{
    public string packageName { get; set; }
    public string orderId { get; set; }
    public string productId { get; set; }
    public string developerPayload { get; set; }
    public string type { get; set; }
    /// <summary>Milliseconds since the Unix epoch.</summary>
    public long purchaseTime { get; set; }
    public GooglePurchaseState purchaseState { get; set; }
    public string purchaseToken { get; set; }
    /// <summary>Google signs originalJson with the app's key; the stand-in cannot, so this stays empty.</summary>
    public string signature { get; set; }
    public string originalJson { get; set; }
}

public class GoogleSkuInfo
{
    public string title { get; set; }
    /// <summary>The formatted price, as shown to the player.</summary>
    public string price { get; set; }
    public string type { get; set; }
    public string description { get; set; }
    public string productId { get; set; }
    public string priceCurrencyCode { get; set; }
    public long priceAmountMicros { get; set; }
}
