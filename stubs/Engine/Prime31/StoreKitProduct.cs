// Stand-in for Prime31's StoreKit plug-in (Apple's in-app purchases): StoreKitProduct, one product on sale, and
// StoreKitTransaction, one purchase.
using System;

public class StoreKitProduct
{
    public string productIdentifier { get; set; }
    public string title { get; set; }
    public string description { get; set; }
    public string price { get; set; }
    public string currencyCode { get; set; }
    public string formattedPrice { get; set; }
}

public class StoreKitTransaction
{
    public string productIdentifier { get; set; }
    public string base64EncodedTransactionReceipt { get; set; }
    public int quantity { get; set; }
    public StoreKitTransactionStateValue transactionState { get; set; }
}

/// <summary>
/// StoreKit's transaction state. The plug-in's enum of it, StoreKitTransactionState, ships among the game's
/// scripts (src/StoreKitDownloadState.cs), out of the stand-in's reach; so the stand-in keeps StoreKit's number
/// for the state (Purchasing 0, Purchased 1, Failed 2, Restored 3, Deferred 4) and compares it with a value of
/// that enum by number.
/// </summary>
public struct StoreKitTransactionStateValue : IEquatable<StoreKitTransactionStateValue>
{
    private readonly int _value;

    public static bool operator ==(StoreKitTransactionStateValue state, Enum other)
    {
        return other != null && Convert.ToInt32(other) == state._value;
    }

    public static bool operator !=(StoreKitTransactionStateValue state, Enum other)
    {
        return !(state == other);
    }

    public bool Equals(StoreKitTransactionStateValue other)
    {
        return _value == other._value;
    }

    public override bool Equals(object obj)
    {
        if (obj is StoreKitTransactionStateValue)
        {
            return Equals((StoreKitTransactionStateValue)obj);
        }
        return obj is Enum && this == (Enum)obj;
    }

    public override int GetHashCode()
    {
        return _value;
    }

    public override string ToString()
    {
        return _value.ToString();
    }
}
