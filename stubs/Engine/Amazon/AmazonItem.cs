// Stand-in for Prime31's Amazon In-App Purchasing plug-in (the Amazon Appstore's IAP): AmazonItem, one product
// on sale, and AmazonReceipt, one purchase.
public class AmazonItem
{
    public string sku { get; set; }
    /// <summary>CONSUMABLE, ENTITLED or SUBSCRIPTION.</summary>
    public string productType { get; set; }
    /// <summary>The formatted price, as shown to the player.</summary>
    public string price { get; set; }
    public string title { get; set; }
    public string description { get; set; }
}

public class AmazonReceipt
{
    public string sku { get; set; }
    public string type { get; set; }
    /// <summary>The purchase token, which the game's server checks with Amazon.</summary>
    public string token { get; set; }
    public string subscriptionEndDate { get; set; }
}
