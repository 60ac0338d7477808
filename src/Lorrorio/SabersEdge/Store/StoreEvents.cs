using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
  /// <summary>
  /// Indicates that the store is to start being used.
  /// </summary>
  public class OpenStoreClickedEvent: UnityEvent<StoreLocation>
  {
  }

  /// <summary>
  /// Indicates that the store is to stop being used.
  /// </summary>
  public class CloseStoreClickedEvent: UnityEvent
  {
  }

  /// <summary>
  /// Indicates that the store user interface has opened.
  /// </summary>
  public class StoreViewOpenedEvent : UnityEvent
  {
  }

  /// <summary>
  /// Indicates that the store user interface has closed.
  /// </summary>
  public class StoreViewClosedEvent : UnityEvent
  {
  }

  /// <summary>
  /// Indicates that the store has opened.
  /// </summary>
  public class OpenStoreEvent: UnityEvent<IEnumerable<IAPItem>>
  {
  }

  /// <summary>
  /// Indicates that the store has closed.
  /// </summary>
  public class CloseStoreEvent: UnityEvent
  {
  }

  /// <summary>
  /// Indicates that the purchase service reported an error, with its error code.
  /// </summary>
  public class PurchaseServiceErrorEvent : UnityEvent<int>
  {
  }

  /// <summary>
  /// Indicates that a purchase was cancelled. 
  /// </summary>
  public class PurchaseCancelledEvent : UnityEvent
  {
  }

  /// <summary>
  /// Indicates that a purchase has completed.
  /// </summary>
  public class PurchaseSuccessfulEvent : UnityEvent<IAPItem>
  {
  }

  /// <summary>
  /// Indicates that a purchase has failed.
  /// </summary>
  public class PurchaseFailedEvent : UnityEvent<IAPItem>
  {
  }

  /// <summary>
  /// Indicates that the user has clicked on a in-app purchase item.
  /// </summary>
  public class IAPItemClicked: UnityEvent<IAPItem>
  {
  }

  /// <summary>
  /// Indicates that the store has loaded all available IAP items.
  /// </summary>
  public class IAPItemsRetrievedEvent: UnityEvent<IEnumerable<IAPItem>>
  {
  }

  /// <summary>
  /// Indicates that the user can not perform a purchase, because they don't have the required currency amount.
  /// </summary>
  public class InsufficientFundsEvent: UnityEvent<Currency, Action<InsufficientFundsResult>>
  {
  }

  /// <summary>
  /// Indicates that the user has Insufficient Doubloons.
  /// </summary>
  public class OpenInsufficientDoubloonsEvent: UnityEvent<int, int, int>
  {
  }

  /// <summary>
  /// Indicates that the user has Insufficient Stones.
  /// </summary>
  public class OpenInsufficientStonesEvent: UnityEvent<int>
  {
  }

  /// <summary>
  /// Indicates that the user has Insufficient Energy.
  /// </summary>
  public class OpenInsufficientEnergyEvent: UnityEvent<int, int, int>
  {
  }

  /// <summary>
  /// Indicates that the user has declined to buy more.
  /// </summary>
  public class CancelBuyMoreEvent: UnityEvent
  {
  }

  /// <summary>
  /// Indicates that the user has accepted to buy a doubloons pack.
  /// </summary>
  public class AcceptBuyDoubloonsPackEvent: UnityEvent
  {
  }

  /// <summary>
  /// Indicates that the user has accepted to buy stones.
  /// </summary>
  public class AcceptBuyMoreStonesEvent: UnityEvent
  {
  }

  /// <summary>
  /// Indicates that the user has accepted to buy an energy refill.
  /// </summary>
  public class AcceptBuyEnergyEvent: UnityEvent
  {
  }

  /// <summary>
  /// Indicates that the user has attemped to buy a loot pack.
  /// </summary>
  public class PurchaseLootPackEvent: UnityEvent<LootPack, LootPackOption, bool, Action<GameCurrencyPurchaseResult, RewardItem>>
  {
  }
}
