/*
 * Stands in for the real store service. RetrieveItems answers with the data service's item list as
 * a success, but only when running in the macOS or Windows editor; on any other platform
 * onComplete is never called. PurchaseItem logs an attempt and validates the item with a null
 * first argument, then maps the validation result to a store result.
 */
using System;
using System.Collections.Generic;
using Lorrorio.GST;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Store
{
  public class MockStoreService : IStoreService
  {
    #region IStoreService

    void IStoreService.RetrieveItems(Action<StoreServiceResult, IEnumerable<IAPItem>> onComplete)
    {
      if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
      {
        var iapItems = ServiceLocator.Get<IDataService>().IAPItems;
        onComplete(StoreServiceResult.Succeeded, iapItems);
      }
    }

    void IStoreService.PurchaseItem(IAPItem item, Action<StoreServiceResultInfo> onComplete)
    {
      DataTracker.Instance.OnIAPAttempt(item, null, ResultStatus.Success);
      ServiceLocator.Get<IPurchaseValidationService>().Validate(null, item,
        (validationResult, rewardItem) =>
        {
          if (validationResult == PurchaseValidationResult.Success)
          {
            DataTracker.Instance.OnIAPValidated(item, null);

            // Result is left at its field default here; only the reward item is filled in.
            onComplete(new StoreServiceResultInfo {RewardItem = rewardItem});
          }
          else if (validationResult == PurchaseValidationResult.Failure)
          {
            // A validation Failure reports ValidationFailed, and every other non-success result
            // reports ValidationError, each with its own code.
            onComplete(new StoreServiceResultInfo {Result = StoreServiceResult.ValidationFailed, ErrorCode = 422});
          }
          else
          {
            onComplete(new StoreServiceResultInfo {Result = StoreServiceResult.ValidationError, ErrorCode = 409});
          }
        });
    }
    
    #endregion
  }
}
