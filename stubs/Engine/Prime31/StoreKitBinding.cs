// Stand-in for Prime31's StoreKit plug-in (Apple's in-app purchases): StoreKitBinding, the calls into StoreKit.
// No App Store is here, so no purchase is ever paid: every asked product is on sale at an unknown price (0,
// currency "XXX", ISO 4217's "no currency"), a purchase stays pending, unanswered, until a test calls
// CompletePendingPurchaseAsPaid, and there is no app receipt on this machine (each transaction carries its
// own). The answers come through StoreKitManager's events, raised during the call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public static class StoreKitBinding
{
    private static readonly List<StoreKitTransaction> _pendingTransactions = new List<StoreKitTransaction>();
    private static int _transactionCount;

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

    /// <summary>
    /// For tests only: the player pays the oldest pending purchase, which then succeeds (state Purchased) with
    /// its transaction receipt. False when no purchase is pending.
    /// </summary>
    public static bool CompletePendingPurchaseAsPaid()
    {
        if (_pendingTransactions.Count == 0)
        {
            return false;
        }

        StoreKitTransaction transaction = _pendingTransactions[0];
        _pendingTransactions.RemoveAt(0);

        _transactionCount++;
        transaction.transactionIdentifier = (1000000000 + _transactionCount).ToString();
        transaction.transactionState = new StoreKitTransactionStateValue(StoreKitTransactionStateValue.Purchased);
        string receipt = string.Format("{{\"product-id\":\"{0}\",\"transaction-id\":\"{1}\",\"quantity\":\"{2}\",\"purchase-date-ms\":\"{3}\"}}",
            transaction.productIdentifier, transaction.transactionIdentifier, transaction.quantity, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
        transaction.base64EncodedTransactionReceipt = Convert.ToBase64String(Encoding.UTF8.GetBytes(receipt));

        StoreKitManager.RaisePurchaseSuccessful(transaction);
        return true;
    }
}
