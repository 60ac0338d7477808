// Stand-in for Prime31's Amazon In-App Purchasing plug-in (the Amazon Appstore's IAP): AmazonIAPManager, whose
// static events carry every answer of AmazonIAP; its object receives the store's callbacks on a device. The
// stand-in raises them at once, during the AmazonIAP call that asks.
using System;
using System.Collections.Generic;

public class AmazonIAPManager : UnityEngine.MonoBehaviour
{
    public static event Action itemDataRequestFailedEvent;
    public static event Action<List<string>, List<AmazonItem>> itemDataRequestFinishedEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<AmazonReceipt> purchaseSuccessfulEvent;

    internal static void RaiseItemDataRequestFinished(List<string> unavailableSkus, List<AmazonItem> availableItems)
    {
        if (itemDataRequestFinishedEvent != null) itemDataRequestFinishedEvent(unavailableSkus, availableItems);
    }
}
