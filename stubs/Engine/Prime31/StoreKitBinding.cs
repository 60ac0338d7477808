// Stand-in for Prime31's StoreKit plug-in (Apple's in-app purchases): StoreKitBinding, the calls into StoreKit.
// No App Store is here, so no purchase is ever paid: every asked product is on sale at an unknown price (0,
// currency "XXX", ISO 4217's "no currency"), a purchase stays pending, unanswered, and there is no app receipt
// on this machine. The answers come through StoreKitManager's events, raised during the call.
using System.Collections.Generic;
using System.Linq;

public static class StoreKitBinding
{
    private static readonly List<StoreKitTransaction> _pendingTransactions = new List<StoreKitTransaction>();

    public static void requestProductData(string[] productIdentifiers)
    {
        var products = new List<StoreKitProduct>();
        foreach (string productIdentifier in productIdentifiers.Distinct())
        {
            products.Add(new StoreKitProduct
            {
                productIdentifier = productIdentifier,
                title = productIdentifier,
                description = string.Empty,
                price = "0",
                currencyCode = "XXX",
                formattedPrice = "0"
            });
        }
        StoreKitManager.RaiseProductListReceived(products);
    }

    /// <summary>
    /// Opens the purchase and leaves it pending: no answer comes unless a test pays it.
    /// </summary>
    public static void purchaseProduct(string productIdentifier, int quantity)
    {
        _pendingTransactions.Add(new StoreKitTransaction
        {
            productIdentifier = productIdentifier,
            quantity = quantity
        });
    }

    /// <summary>
    /// Finishes at once: the products sold here are consumables, which StoreKit does not restore.
    /// </summary>
    public static void restoreCompletedTransactions()
    {
        StoreKitManager.RaiseRestoreTransactionsFinished();
    }

    /// <summary>
    /// Null: there is no app receipt on this machine.
    /// </summary>
    public static string getAppStoreReceiptLocation()
    {
        return null;
    }

    /// <summary>
    /// Fails: no App Store can hand out an app receipt here.
    /// </summary>
    public static void refreshReceipt()
    {
        StoreKitManager.RaiseRefreshReceiptFailed("The App Store cannot be reached.");
    }
}
