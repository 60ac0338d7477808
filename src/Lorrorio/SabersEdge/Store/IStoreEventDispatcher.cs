/*
 * Each store event is declared as a read-only property, grouped by what raises it: open and close
 * clicks, the view opening and closing, purchase outcomes, item retrieval, insufficient funds, and
 * loot packs.
 */
namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// The store's events, shared by the store context between the views, the popups and the
  /// controller.
  /// </summary>
  public interface IStoreEventDispatcher
  {
    OpenStoreClickedEvent OnOpenStoreClicked { get; }
    CloseStoreClickedEvent OnCloseStoreClicked { get; }

    StoreViewOpenedEvent OnStoreViewOpened { get; }
    StoreViewClosedEvent OnStoreViewClosed { get; }

    /// <summary>
    /// Purchase outcomes: error, cancellation, success and failure of a real-money purchase.
    /// </summary>
    OpenStoreEvent OnOpenStore { get; }
    CloseStoreEvent OnCloseStore { get; }
    PurchaseServiceErrorEvent OnPurchaseServiceError { get; }
    PurchaseCancelledEvent OnPurchaseCancelled { get; }
    PurchaseSuccessfulEvent OnPurchaseSuccessful { get; }
    PurchaseFailedEvent OnPurchaseFailed { get; }

    IAPItemClicked OnIAPItemClicked { get; }

    IAPItemsRetrievedEvent OnIAPItemsRetrieved { get; }

    /// <summary>
    /// Insufficient-funds events: an Open event for each of doubloons, stones and energy, then the
    /// player's cancel or accept in that popup.
    /// </summary>
    InsufficientFundsEvent OnInsufficientFunds { get; }
    OpenInsufficientDoubloonsEvent OnOpenInsufficientDoubloons { get; }
    OpenInsufficientStonesEvent OnOpenInsufficientStones { get; }
    OpenInsufficientEnergyEvent OnOpenInsufficientEnergy { get; }
    CancelBuyMoreEvent OnCancelBuyMore { get; }
    AcceptBuyDoubloonsPackEvent OnAcceptBuyDoubloonsPack { get; }
    AcceptBuyMoreStonesEvent OnAcceptBuyMoreStones { get; }
    AcceptBuyEnergyEvent OnAcceptBuyEnergy { get; }

    PurchaseLootPackEvent OnPurchaseLootPack { get; }
  }
}
