/*
 * Holds one instance of each store event and hands it out through IStoreEventDispatcher, so the
 * code that raises an event and the code that listens to it reach the same object. Each event
 * object is created with its field and never replaced. The properties are getters only and, as
 * explicit implementations, are reachable only through the interface. StoreController subscribes
 * to the click, accept, cancel, shortfall and loot-pack events, and raises the open, close,
 * purchase-result and shortfall-popup events.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// Concrete of IStoreEventDispatcher.
  /// </summary>
  public class StoreEventDispatcher: IStoreEventDispatcher
  {
    #region Fields

    /// <summary>
    /// Requests from the UI. The controller answers OnOpenStoreClicked by raising OnOpenStore with
    /// its cached items.
    /// </summary>
    private OpenStoreClickedEvent _onOpenStoreClicked = new OpenStoreClickedEvent();
    private CloseStoreClickedEvent _onCloseStoreClicked = new CloseStoreClickedEvent();

    private StoreViewOpenedEvent _onStoreViewOpened = new StoreViewOpenedEvent();
    private StoreViewClosedEvent _onStoreViewClosed = new StoreViewClosedEvent();

    /// <summary>
    /// Raised by the controller. CloseStore fires after the reward chest fades out, ServiceError
    /// carries the store service's error code, and Failed follows either Cancelled or ServiceError
    /// for the same item.
    /// </summary>
    private OpenStoreEvent _onOpenStore = new OpenStoreEvent();
    private CloseStoreEvent _onCloseStore = new CloseStoreEvent();
    private PurchaseServiceErrorEvent _onPurchaseServiceError = new PurchaseServiceErrorEvent();
    private PurchaseCancelledEvent _onPurchaseCancelled = new PurchaseCancelledEvent();
    private PurchaseSuccessfulEvent _onPurchaseSuccessful = new PurchaseSuccessfulEvent();
    private PurchaseFailedEvent _onPurchaseFailed = new PurchaseFailedEvent();

    /// <summary>
    /// Subscribed to by the controller, which ignores a null item.
    /// </summary>
    private IAPItemClicked _onIAPItemClicked = new IAPItemClicked();

    /// <summary>
    /// StoreController does not raise this event; it receives its items through OnIapItemsReceived
    /// instead.
    /// </summary>
    private IAPItemsRetrievedEvent _onIAPItemsRetrieved = new IAPItemsRetrievedEvent();

    /// <summary>
    /// Shortfall handshake: InsufficientFunds carries the cost and a result callback to the
    /// controller, the controller opens one of the three popups, and the UI answers with Cancel or
    /// one of the Accept events.
    /// </summary>
    private InsufficientFundsEvent _onInsufficientFunds = new InsufficientFundsEvent();
    /// <summary>
    /// The doubloon and energy popups receive the shortfall, the amount offered and its stone
    /// price, while the stone popup receives only the shortfall.
    /// </summary>
    private OpenInsufficientDoubloonsEvent _onOpenInsufficientDoubloons = new OpenInsufficientDoubloonsEvent();
    private OpenInsufficientStonesEvent _onOpenInsufficientStones = new OpenInsufficientStonesEvent();
    private OpenInsufficientEnergyEvent _onOpenInsufficientEnergy = new OpenInsufficientEnergyEvent();
    private CancelBuyMoreEvent _onCancelBuyMore = new CancelBuyMoreEvent();
    private AcceptBuyDoubloonsPackEvent _onAcceptBuyDoubloonsPack = new AcceptBuyDoubloonsPackEvent();
    private AcceptBuyMoreStonesEvent _onAcceptBuyMoreStones = new AcceptBuyMoreStonesEvent();
    private AcceptBuyEnergyEvent _onAcceptBuyEnergy = new AcceptBuyEnergyEvent();

    /// <summary>
    /// Carries the pack, the option, the free flag and a completion callback. The controller may
    /// retry the purchase itself after a successful top-up.
    /// </summary>
    private PurchaseLootPackEvent _onPurchaseLootPack = new PurchaseLootPackEvent();

    #endregion

    #region IStoreEventDispatcher

    /// <summary>
    /// Each getter returns its field's single instance, so listeners added through one read are
    /// invoked through any other read.
    /// </summary>
    OpenStoreClickedEvent IStoreEventDispatcher.OnOpenStoreClicked
    {
      get { return _onOpenStoreClicked; }
    }

    CloseStoreClickedEvent IStoreEventDispatcher.OnCloseStoreClicked
    {
      get { return _onCloseStoreClicked; }
    }

    StoreViewOpenedEvent IStoreEventDispatcher.OnStoreViewOpened
    {
      get { return _onStoreViewOpened; }
    }

    StoreViewClosedEvent IStoreEventDispatcher.OnStoreViewClosed
    {
      get { return _onStoreViewClosed; }
    }

    OpenStoreEvent IStoreEventDispatcher.OnOpenStore
    {
      get { return _onOpenStore; }
    }

    CloseStoreEvent IStoreEventDispatcher.OnCloseStore
    {
      get { return _onCloseStore; }
    }

    PurchaseServiceErrorEvent IStoreEventDispatcher.OnPurchaseServiceError
    {
      get { return _onPurchaseServiceError; }
    }

    PurchaseCancelledEvent IStoreEventDispatcher.OnPurchaseCancelled
    {
      get { return _onPurchaseCancelled; }
    }

    PurchaseSuccessfulEvent IStoreEventDispatcher.OnPurchaseSuccessful
    {
      get { return _onPurchaseSuccessful; }
    }
    
    PurchaseFailedEvent IStoreEventDispatcher.OnPurchaseFailed
    {
      get { return _onPurchaseFailed; }
    }

    IAPItemClicked IStoreEventDispatcher.OnIAPItemClicked
    {
      get { return _onIAPItemClicked; }
    }

    IAPItemsRetrievedEvent IStoreEventDispatcher.OnIAPItemsRetrieved
    {
      get { return _onIAPItemsRetrieved; }
    }
  
    InsufficientFundsEvent IStoreEventDispatcher.OnInsufficientFunds
    {
      get { return _onInsufficientFunds; }
    }

    OpenInsufficientDoubloonsEvent IStoreEventDispatcher.OnOpenInsufficientDoubloons
    {
      get { return _onOpenInsufficientDoubloons; }
    }

    OpenInsufficientStonesEvent IStoreEventDispatcher.OnOpenInsufficientStones
    {
      get { return _onOpenInsufficientStones; }
    }

    OpenInsufficientEnergyEvent IStoreEventDispatcher.OnOpenInsufficientEnergy
    {
      get { return _onOpenInsufficientEnergy; }
    }

    CancelBuyMoreEvent IStoreEventDispatcher.OnCancelBuyMore
    {
      get { return _onCancelBuyMore; }
    }

    AcceptBuyDoubloonsPackEvent IStoreEventDispatcher.OnAcceptBuyDoubloonsPack
    {
      get { return _onAcceptBuyDoubloonsPack; }
    }

    AcceptBuyMoreStonesEvent IStoreEventDispatcher.OnAcceptBuyMoreStones
    {
      get { return _onAcceptBuyMoreStones; }
    }

    AcceptBuyEnergyEvent IStoreEventDispatcher.OnAcceptBuyEnergy
    {
      get { return _onAcceptBuyEnergy; }
    }

    PurchaseLootPackEvent IStoreEventDispatcher.OnPurchaseLootPack
    {
      get { return _onPurchaseLootPack; }
    }
  
    #endregion
  }
}
