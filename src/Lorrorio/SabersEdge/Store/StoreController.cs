/*
 * Connects store UI events to the kill-switch, store and currency-conversion services, and reports
 * outcomes back through the same event dispatcher. Assigning the dispatcher through
 * IStoreController subscribes every handler, and OnDestroy unsubscribes them, so the dispatcher
 * must be set before the object is destroyed. Real-money purchases pass a kill-switch check, then
 * the store service, and promotion rewards are shown in a loot chest. A doubloon or energy
 * shortfall is priced in stones and held in fields until the player accepts or cancels. Loot-pack
 * purchases retry after a successful top-up.
 */
using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Store
{
  public class StoreController : MonoBehaviour, IStoreController
  {
    /// <summary>
    /// Items handed to the store view when it opens. The list starts empty, so opening the store
    /// before any items arrive passes an empty list, not null.
    /// </summary>
    private List<IAPItem> _items = new List<IAPItem>();

    private IStoreEventDispatcher _storeEventDispatcher;
    private IStoreService _storeService;

    /// <summary>
    /// Pending doubloon pack size and its stone price. OnInsufficientFunds sets them,
    /// OnAcceptBuyDoubloonsPack reads them, and ClearInsufficientFundsData zeroes them.
    /// </summary>
    private int _doubloonsPack;
    private int _doubloonsPackStoneCost;
    /// <summary>
    /// Pending energy refill amount (from current energy up to the maximum) and its stone price,
    /// with the same lifecycle as the doubloon fields.
    /// </summary>
    private int _energyRefillQuantity;
    private int _energyRefillStoneCost;

    /// <summary>
    /// Callbacks of the open shortfall request. A non-null value marks which popup is pending, and
    /// OnCancelBuyMore uses this to decide which request to fail.
    /// </summary>
    private Action<InsufficientFundsResult> _insufficientDoubloonsCallback;
    private Action<InsufficientFundsResult> _insufficientEnergyCallback;

    #region IStoreController

    IStoreEventDispatcher IStoreController.StoreEventDispatcher
    {
      get { return _storeEventDispatcher; }
      // Subscribes eight handlers. OnDestroy removes the same eight, so the two lists must be kept
      // in step.
      set
      {
        _storeEventDispatcher = value;
        _storeEventDispatcher.OnOpenStoreClicked.AddListener(OnStoreOpenClicked);
        _storeEventDispatcher.OnIAPItemClicked.AddListener(OnStoreItemClicked);
        _storeEventDispatcher.OnInsufficientFunds.AddListener(OnInsufficientFunds);
        _storeEventDispatcher.OnAcceptBuyDoubloonsPack.AddListener(OnAcceptBuyDoubloonsPack);
        _storeEventDispatcher.OnAcceptBuyMoreStones.AddListener(OnAcceptBuyMoreStones);
        _storeEventDispatcher.OnAcceptBuyEnergy.AddListener(OnAcceptBuyEnergyRefill);
        _storeEventDispatcher.OnCancelBuyMore.AddListener(OnCancelBuyMore);
        _storeEventDispatcher.OnPurchaseLootPack.AddListener(OnPurchaseLootPack);
      }
    }

    IStoreService IStoreController.StoreService
    {
      get { return _storeService; }
      set { _storeService = value; }
    }

    #endregion

    #region Unity

    void Awake()
    {
      // Waits for boot to finish. OnLoadingCompleted unregisters itself, so the inventory receives
      // the dispatcher only once.
      Messenger.Default.Register<BootEvent>(this, OnLoadingCompleted);
    }

    void OnDestroy()
    {
      _storeEventDispatcher.OnOpenStoreClicked.RemoveListener(OnStoreOpenClicked);
      _storeEventDispatcher.OnIAPItemClicked.RemoveListener(OnStoreItemClicked);
      _storeEventDispatcher.OnInsufficientFunds.RemoveListener(OnInsufficientFunds);
      _storeEventDispatcher.OnAcceptBuyDoubloonsPack.RemoveListener(OnAcceptBuyDoubloonsPack);
      _storeEventDispatcher.OnAcceptBuyMoreStones.RemoveListener(OnAcceptBuyMoreStones);
      _storeEventDispatcher.OnAcceptBuyEnergy.RemoveListener(OnAcceptBuyEnergyRefill);
      _storeEventDispatcher.OnCancelBuyMore.RemoveListener(OnCancelBuyMore);
      _storeEventDispatcher.OnPurchaseLootPack.RemoveListener(OnPurchaseLootPack);
    }

    #endregion

    /// <summary>
    /// Keeps the caller's list reference as is, so later changes to that list show up when the
    /// store opens.
    /// </summary>
    public void OnIapItemsReceived(List<IAPItem> items)
    {
      _items = items;
    }

    void OnLoadingCompleted(BootEvent bootEvent)
    {
      // Other boot event types are ignored, and the registration stays in place until
      // LoadingCompleted arrives.
      if (bootEvent.Type == BootEventType.LoadingCompleted)
      {
        Messenger.Default.Unregister<BootEvent>(this, OnLoadingCompleted);

        DataManager.Instance.CurrentPlayer.Inventory.StoreEventDispatcher = _storeEventDispatcher;
      }
    }

    /// <summary>
    /// Logs the entry point and the popup, then asks the view to open with the cached items.
    /// </summary>
    void OnStoreOpenClicked(StoreLocation location)
    {
      DataTracker.Instance.OnStoreEntered(location);
      DataTracker.Instance.OnOpenMenuPopup("Store");
      _storeEventDispatcher.OnOpenStore.Invoke(_items);
    }

    void OnStoreItemClicked(IAPItem item)
    {
      if(item == null)
        return;

      // Holds the character unlock screen for a promotion before buying. OnChestSequenceFinished
      // sends the matching release.
      if (item.Type == IAPType.Promotion)
      {
        Messenger.Default.Send(new HoldCharacterUnlockScreenEvent(true));
      }

      var killSwitchService = ServiceLocator.Get<IKillSwitchService>();
      // Every purchase checks the kill switch first. When it is Down, a maintenance popup is shown
      // and the store service is not called.
      killSwitchService.RequestKillSwitch(killSwitchResult =>
      {
        if (killSwitchResult == KillSwitchResult.Down)
        {
          ShowMaintenancePopup();
          return;
        }
        
        _storeService.PurchaseItem(item,
          resultInfo =>
          {
            if (resultInfo.Result == StoreServiceResult.Succeeded)
            {
              // Item was successfully purchased
              _storeEventDispatcher.OnPurchaseSuccessful.Invoke(item);

              // Special handling just for promotions for dailies to display the loot chest.
              if (item.Type == IAPType.Promotion)
              {
                // With a reward, any open map menu is closed through its normal close routine,
                // then the chest plays the loot. Without a reward, the hold is released at once.
                if (resultInfo.RewardItem != null)
                {
                  // Close map using default close button routine (so map buttons are unhidden)
                  if (UIMainMenuComponent.ActiveMenu != MenuType.None)
                  {
                    var menu = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
                    menu.WorldMapEventDispatcher.OnMenuClose.Invoke(UIMainMenuComponent.ActiveMenu);
                  }

                  var chest = RegisterComponent.GetComponent<UIGatchaChestComponent>("Prefab_Panel_Gatcha_Chest");
                  chest.InitLoots(resultInfo.RewardItem.CharacterShardItems, resultInfo.RewardItem.GearItems, resultInfo.RewardItem.XpPacksItems,
                                  resultInfo.RewardItem.Reward.Currency);
                  chest.ShowLoot(LootCategory.Premium);
                  // Both chest handlers remove themselves when they fire, so each rewarded
                  // purchase adds exactly one subscription of each.
                  chest.FadeOutFinished += OnChestFadeOutFinished;
                  chest.ChestSequenceFinished += OnChestSequenceFinished;
                }
                else
                {
                  OnChestSequenceFinished();
                }
              }
            }
            else
            {
              // A user cancel raises Cancelled, and any other failure raises ServiceError with the
              // service's code. Both cases then raise Failed for the item.
              if (resultInfo.Result == StoreServiceResult.UserCancelled)
              {
                _storeEventDispatcher.OnPurchaseCancelled.Invoke();
              }
              else
              {
                _storeEventDispatcher.OnPurchaseServiceError.Invoke(resultInfo.ErrorCode);
              }

              _storeEventDispatcher.OnPurchaseFailed.Invoke(item);
            }
          });
      });
    }

    void OnChestFadeOutFinished()
    {
      // The handler receives no sender, so it looks the chest up again by its registered name
      // before unsubscribing.
      var chest = RegisterComponent.GetComponent<UIGatchaChestComponent>("Prefab_Panel_Gatcha_Chest");
      chest.FadeOutFinished -= OnChestFadeOutFinished;

      _storeEventDispatcher.OnCloseStore.Invoke();
    }

    void OnChestSequenceFinished()
    {
      // Also called directly when there is no reward. In that case the unsubscribe finds nothing
      // to remove and the release is still sent.
      var chest = RegisterComponent.GetComponent<UIGatchaChestComponent>("Prefab_Panel_Gatcha_Chest");
      chest.ChestSequenceFinished -= OnChestSequenceFinished;

      Messenger.Default.Send(new HoldCharacterUnlockScreenEvent(false));
    }

    /// <summary>
    /// Handles only the first positive currency, checked in the order doubloons, stones, energy. If
    /// every amount is zero or less, nothing happens and onComplete is never called.
    /// </summary>
    void OnInsufficientFunds(Currency cost, Action<InsufficientFundsResult> onComplete)
    {
      if (cost.Doubloons > 0)
      {
        _insufficientDoubloonsCallback = onComplete;

        int requiredFunds = cost.Doubloons - DataManager.Instance.CurrentPlayer.Inventory.Currency.Doubloons;

        StoreConfiguration storeConfig = DataManager.Instance.GameConfiguration.StoreConfiguration;
        // Rounds the shortfall up to a multiple of ConvertNeededRoundValue. For example, a
        // shortfall of 130 with a round value of 100 gives ceil(1.3) = 2, so a pack of 200.
        int packAmount = Mathf.CeilToInt((float) requiredFunds / storeConfig.ConvertNeededRoundValue) * storeConfig.ConvertNeededRoundValue;

        _doubloonsPack = packAmount;
        // The callback stays pending after a successful price lookup and is resolved later by
        // accept or cancel. A lookup error resolves it at once with Error.
        ServiceLocator.Get<IGameCurrencyPurchaseService>().GetDoubloonsCurrencyConversion(_doubloonsPack,
          (result, stoneCost) =>
          {
            if (result == CurrencyConversionResult.Success)
            {
              _doubloonsPackStoneCost = stoneCost;
              _storeEventDispatcher.OnOpenInsufficientDoubloons.Invoke(requiredFunds, _doubloonsPack, _doubloonsPackStoneCost);
            }
            else
            {
              onComplete.Invoke(InsufficientFundsResult.Error);
              ClearInsufficientDoubloonsData();
            }
          });
      }
      else if (cost.Stones > 0)
      {
        // A stone shortfall is failed immediately, before the popup opens. If the player accepts
        // the popup, OnAcceptBuyMoreStones just opens the store.
        onComplete.Invoke(InsufficientFundsResult.Failure);

        int requiredFunds = cost.Stones - DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones;
        _storeEventDispatcher.OnOpenInsufficientStones.Invoke(requiredFunds);
      }
      else if (cost.Energy > 0)
      {
        _insufficientEnergyCallback = onComplete;

        int requiredFunds = cost.Energy - DataManager.Instance.CurrentPlayer.Inventory.Currency.Energy;
        // The refill tops energy up to the maximum, not just the shortfall. For example, with a
        // maximum of 50, a current value of 3 and a cost of 10, requiredFunds is 7 and the refill
        // is 47.
        _energyRefillQuantity = DataManager.Instance.CurrentPlayer.Inventory.MaxEnergy - DataManager.Instance.CurrentPlayer.Inventory.Currency.Energy;

        ServiceLocator.Get<IGameCurrencyPurchaseService>().GetEnergyCurrencyConversion(_energyRefillQuantity,
          (result, stoneCost) =>
          {
            if (result == CurrencyConversionResult.Success)
            {
              _energyRefillStoneCost = stoneCost;
              _storeEventDispatcher.OnOpenInsufficientEnergy.Invoke(requiredFunds, _energyRefillQuantity, stoneCost);
            }
            else
            {
              onComplete.Invoke(InsufficientFundsResult.Error);
              ClearInsufficientEnergyData();
            }
          });
      }
    }

    /// <summary>
    /// Converts the pack size priced earlier. Each outcome resolves the pending doubloon callback
    /// exactly once and then clears the state.
    /// </summary>
    void OnAcceptBuyDoubloonsPack()
    {
      DataTracker.Instance.OnInsufficientDoubloonsPopup(PlayerAction.Accepted);

      ServiceLocator.Get<IGameCurrencyPurchaseService>().ConvertDoubloonsCurrency(_doubloonsPack,
        (result) =>
        {
          if (result == CurrencyConversionResult.Success)
          {
            // Currencies Converted
            _insufficientDoubloonsCallback(InsufficientFundsResult.Success);
            ClearInsufficientDoubloonsData();
          }
          else if (result == CurrencyConversionResult.NotEnoughStones)
          {
            // Not enough stones, buy some more
            OnInsufficientFunds(new Currency(0, _doubloonsPackStoneCost, 0), (fundsResult) =>
            {
              _insufficientDoubloonsCallback(InsufficientFundsResult.Failure);
              ClearInsufficientDoubloonsData();
            });
          }
          else
          {
            // Something bad happened, discard
            _insufficientDoubloonsCallback(InsufficientFundsResult.Failure);
            ClearInsufficientDoubloonsData();
          }
        });
    }

    /// <summary>
    /// Mirrors OnAcceptBuyDoubloonsPack for the stored refill amount, but logs no popup action.
    /// </summary>
    void OnAcceptBuyEnergyRefill()
    {
      ServiceLocator.Get<IGameCurrencyPurchaseService>().ConvertEnergyCurrency(_energyRefillQuantity,
        (result) =>
        {
          if (result == CurrencyConversionResult.Success)
          {
            // Currencies Converted
            _insufficientEnergyCallback(InsufficientFundsResult.Success);
            ClearInsufficientEnergyData();
          }
          else if (result == CurrencyConversionResult.NotEnoughStones)
          {
            // Not enough stones, buy some more
            OnInsufficientFunds(new Currency(0, _energyRefillStoneCost, 0), (fundsResult) =>
            {
              _insufficientEnergyCallback(InsufficientFundsResult.Failure);
              ClearInsufficientEnergyData();
            });
          }
          else
          {
            // Something bad happened, discard
            _insufficientEnergyCallback(InsufficientFundsResult.Failure);
            ClearInsufficientEnergyData();
          }
        });
    }

    void OnAcceptBuyMoreStones()
    {
      DataTracker.Instance.OnInsufficientStonesPopup(PlayerAction.Accepted);

      // Accepting the stone popup only logs the choice and opens the store at the currency
      // converter.
      OnStoreOpenClicked(StoreLocation.CurrencyConverter);
    }

    void OnCancelBuyMore()
    {
      // Doubloons are checked first. If neither callback is set, the declined popup must have been
      // the stone one, which has no callback left to resolve, so it is only logged.
      if (_insufficientDoubloonsCallback != null)
      {
        DataTracker.Instance.OnInsufficientDoubloonsPopup(PlayerAction.Declined);

        _insufficientDoubloonsCallback(InsufficientFundsResult.Failure);
      }
      else if (_insufficientEnergyCallback != null)
      {
        _insufficientEnergyCallback(InsufficientFundsResult.Failure);
      }
      else
      {
        DataTracker.Instance.OnInsufficientStonesPopup(PlayerAction.Declined);
      }

      // Both resets run so that no pending state survives a cancel.
      ClearInsufficientDoubloonsData();
      ClearInsufficientEnergyData();
    }

    void ClearInsufficientDoubloonsData()
    {
      _insufficientDoubloonsCallback = null;
      ClearInsufficientFundsData();
    }

    void ClearInsufficientEnergyData()
    {
      _insufficientEnergyCallback = null;
      ClearInsufficientFundsData();
    }

    /// <summary>
    /// Zeroes the doubloon and the energy values whichever request ended, so finishing either flow
    /// resets both.
    /// </summary>
    void ClearInsufficientFundsData()
    {
      _doubloonsPackStoneCost = 0;
      _doubloonsPack = 0;

      _energyRefillStoneCost = 0;
      _energyRefillQuantity = 0;
    }

    /// <summary>
    /// A purchase that fails for insufficient funds runs the shortfall flow with the option's cost.
    /// On Success, the whole method runs again with the same arguments, including a new kill-switch
    /// check. Any other answer reports the original failed result. Other errors pass straight
    /// through to onComplete.
    /// </summary>
    void OnPurchaseLootPack(LootPack pack, LootPackOption option, bool free, Action<GameCurrencyPurchaseResult, RewardItem> onComplete)
    {
      var killSwitchService = ServiceLocator.Get<IKillSwitchService>();
      killSwitchService.RequestKillSwitch(killSwitchResult =>
      {
        if (killSwitchResult == KillSwitchResult.Down)
        {
          ShowMaintenancePopup();
          return;
        }
        
        ServiceLocator.Get<IGameCurrencyPurchaseService>().PurchaseLootPack(pack, option, free,
        (result, rewardItem) =>
        {
          if (result.Succeeded)
          {
            onComplete(result, rewardItem);
          }
          else
          {
            if (result.ErrorCode == GameCurrencyPurchaseResult.PurchaseErrorCode.InsufficientFunds)
            {
              OnInsufficientFunds(option.Cost, fundsResult =>
              {
                if (fundsResult == InsufficientFundsResult.Success)
                {
                  OnPurchaseLootPack(pack, option, free, onComplete);
                }
                else
                {
                  onComplete(result, rewardItem);
                }
              });
            }
            else
            {
              onComplete(result, rewardItem);
            }
          }
        });
      });
    }
    
    private void ShowMaintenancePopup()
    {
      // The popup's action reloads the title screen.
      ConnectionPopupHandler.ShowMaintenancePopup(() => TransitionManager.Instance.ReloadTitle());
    }
  }
}
