// Stand-in for Prime31's StoreKit plug-in (Apple's in-app purchases): StoreKitManager, whose static events carry
// every answer of StoreKitBinding. The stand-in raises them at once, during the StoreKitBinding call that asks.
using System;
using System.Collections.Generic;

public static class StoreKitManager
{
    public static event Action<List<StoreKitProduct>> productListReceivedEvent;
    public static event Action<string> productListRequestFailedEvent;
    public static event Action<StoreKitTransaction> purchaseSuccessfulEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<string> purchaseCancelledEvent;
    public static event Action restoreTransactionsFinishedEvent;
    public static event Action<string> restoreTransactionsFailedEvent;
    public static event Action refreshReceiptSucceededEvent;
    public static event Action<string> refreshReceiptFailedEvent;

    internal static void RaiseProductListReceived(List<StoreKitProduct> products)
    {
        if (productListReceivedEvent != null) productListReceivedEvent(products);
    }

    internal static void RaiseRestoreTransactionsFinished()
    {
        if (restoreTransactionsFinishedEvent != null) restoreTransactionsFinishedEvent();
    }

    internal static void RaiseRefreshReceiptFailed(string error)
    {
        if (refreshReceiptFailedEvent != null) refreshReceiptFailedEvent(error);
    }
}
