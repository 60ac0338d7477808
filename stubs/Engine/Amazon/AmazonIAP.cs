// Stand-in for Prime31's Amazon In-App Purchasing plug-in (the Amazon Appstore's IAP): AmazonIAP, the calls into
// the Appstore. No Appstore is here, so no purchase is ever paid: every asked sku is on sale as a consumable at
// an unknown price ("0"), and a purchase stays pending, unanswered. The answers come through AmazonIAPManager's
// events, raised during the call.
using System.Collections.Generic;
using System.Linq;

public static class AmazonIAP
{
    private const string ConsumableType = "CONSUMABLE";

    private static readonly List<string> _pendingSkus = new List<string>();

    public static void initiateItemDataRequest(string[] skus)
    {
        var items = new List<AmazonItem>();
        foreach (string sku in skus.Distinct())
        {
            items.Add(new AmazonItem
            {
                sku = sku,
                productType = ConsumableType,
                price = "0",
                title = sku,
                description = string.Empty
            });
        }
        AmazonIAPManager.RaiseItemDataRequestFinished(new List<string>(), items);
    }

    /// <summary>
    /// Opens the purchase and leaves it pending: no answer comes unless a test pays it.
    /// </summary>
    public static void initiatePurchaseRequest(string sku)
    {
        _pendingSkus.Add(sku);
    }
}
