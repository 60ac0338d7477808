/*
 * Talks to the platform purchase service. RetrieveItems initializes it, queries the SKUs of the
 * locally known IAP items, copies store prices onto the matching items, and walks through any
 * pending purchases one at a time. PurchaseItem buys an item, records an unvalidated tracking
 * entry, cloud-saves it, then consumes and validates the purchase. Validate serves both paths: it
 * consumes first, then asks IPurchaseValidationService, and on success marks the tracking entry
 * validated. Every outcome is returned through callbacks as a StoreServiceResult plus a
 * PurchaseValidationError code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.GST;
using Lorrorio.IAP;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge.Store
{
	public class StoreService : IStoreService
	{
        public StoreService ()
        {

        }

		/// <summary>
		/// On an initialization or query failure, onComplete receives ServiceError with a null
		/// list.
		/// </summary>
		void IStoreService.RetrieveItems(Action<StoreServiceResult, IEnumerable<IAPItem>> onComplete)
		{
			PurchaseService.Instance.Initialize ((initResult) =>
			{
				if (initResult != ResultStatus.Success)
				{
					onComplete.Invoke(StoreServiceResult.ServiceError, null);
				}
				else
				{
					List<IAPItem> localItems = ServiceLocator.Get<IDataService>().IAPItems.ToList ();
					// Distinct queries a SKU shared by several items only once. The matching loop
					// below still prices every item that has that SKU.
					string[] ids = localItems.Select (i => i.SKU).Distinct().ToArray ();

					PurchaseService.Instance.QueryInventory(ids, (queryResult, products, purchases) =>
					{
						if (queryResult != ResultStatus.Success)
						{
							onComplete.Invoke(StoreServiceResult.ServiceError, null);
						}
						else
						{
							List<IAPItem> result = new List<IAPItem> ();

							foreach (SkuInfo product in products)
							{
                                // Two local items with the same SKU both receive the product's
                                // price and are both added. Items whose SKU the store did not
                                // return are left out of the result.
                                for (int i = 0; i < localItems.Count; i++)
                                {
                                    if (localItems[i].SKU == product.Sku)
									{
										localItems [i].Cost = product.Price;
										localItems [i].CurrencyCode = product.CurrencyCode;
										localItems [i].FormattedPrice = product.FormattedPrice;
                                        result.Add(localItems[i]);
									}
								}
							}

							#region Purchase Validation

							// Purchases are processed sequentially. Each callback advances the
							// index and starts the next one, so with three purchases the order is
							// 0, 1, 2, and the chain stops when the index reaches 3. The result is
							// ignored, so a failed entry does not stop the chain. Passing a null
							// item means each purchase is consumed and then reported as
							// UnknownItemId.
							int currentIndexToCheck = 0;
							Action<StoreServiceResultInfo> validationResult = null;
							validationResult = (resultinfo)=>
							{
								currentIndexToCheck++;

								if(purchases.Count() > currentIndexToCheck)
								{
									Validate (purchases.ElementAt(currentIndexToCheck), null, validationResult);
								}
							};

							if(purchases.Count() > 0)
							{
								Validate (purchases.ElementAt (currentIndexToCheck), null, validationResult);
							}

							#endregion

							// This fires as soon as the first pending purchase has been started,
							// without waiting for the chain to finish.
							onComplete.Invoke(StoreServiceResult.Succeeded, result);
						}
					});
				}
			});
		}

		void IStoreService.PurchaseItem (IAPItem item, Action<StoreServiceResultInfo> onComplete)
		{
			if (item == null)
			{
				// A null item is reported at once, before the purchase service is contacted.
				onComplete.Invoke (new StoreServiceResultInfo () { Result = StoreServiceResult.ServiceError, ErrorCode = (int)PurchaseValidationError.InvalidParameter});
				return;
			}

			PurchaseService.Instance.Purchase (item.SKU, (result, purchase) =>
			{
                // The attempt is tracked for every result, including failures and cancellations.
                DataTracker.Instance.OnIAPAttempt(item, purchase, result);
				if (result == ResultStatus.Success)
				{
					// Save before Validation
					// This is very important to avoid losing the validation later down the flow
					DataManager.Instance.CurrentPlayer.Tracking.PurchasedIAPs.Add(new IAPTracking() { IapId = item.Id, Validated = false });

					// Cloud Save
					ServiceLocator.Get<ISaveGameService>().SavePlayerTracking((saveGameResult) =>
					{
						// If the cloud save fails, no consumption or validation happens, and the
						// new tracking entry stays Validated = false.
						if (saveGameResult != SaveGameResult.Success)
						{
							onComplete.Invoke (new StoreServiceResultInfo () { Result = StoreServiceResult.ValidationError, ErrorCode = (int)PurchaseValidationError.CloudSaveFailed});
						}
						else
						{
							Validate(purchase, item, (resultInfo) =>
							{
								// Tracking
								if(resultInfo.Result == StoreServiceResult.Succeeded)
								{
                                    DataTracker.Instance.OnIAPValidated(item, purchase);
								}

								onComplete.Invoke(resultInfo);
							});
						}

					});
				}
				else if (result == ResultStatus.Failure)
				{
					onComplete.Invoke (new StoreServiceResultInfo () { Result = StoreServiceResult.ServiceError, ErrorCode = (int)PurchaseValidationError.PurchaseFailed});
				}
				else if (result == ResultStatus.UserCancelled)
				{
					onComplete.Invoke (new StoreServiceResultInfo () { Result = StoreServiceResult.UserCancelled });
				}
				else
				{
					onComplete.Invoke (new StoreServiceResultInfo () { Result = StoreServiceResult.ServiceError, ErrorCode = (int)PurchaseValidationError.UnknownResult });
				}
			}, string.Empty);
		}

		private void Validate(PurchaseInfo purchase, IAPItem item, Action<StoreServiceResultInfo> onComplete)
		{
			// Consumption by SKU comes first; validation is requested only after it succeeds.
			PurchaseService.Instance.ConsumeProduct(purchase.Sku, (result, p) =>
			{
				if (result == ResultStatus.Success)
				{
					// A null item is reached on the retrieval path; the purchase is already
					// consumed at this point.
					if(item == null)
					{
						onComplete.Invoke(new StoreServiceResultInfo () { Result = StoreServiceResult.ServiceError, ErrorCode = (int)PurchaseValidationError.UnknownItemId});
						return;
					}

					ServiceLocator.Get<IPurchaseValidationService>().Validate(purchase, item, (validationResult, rewardItem) =>
					{
						if (validationResult == PurchaseValidationResult.Success)
						{
							#region Set Tracking To Saved

							// LastOrDefault picks the newest entry for this item id. If the item
							// was bought before, the entry just added in PurchaseItem is the one
							// marked, not an older one.
							IAPTracking track = DataManager.Instance.CurrentPlayer.Tracking.PurchasedIAPs.LastOrDefault (iaptracking => iaptracking.IapId == item.Id);

							if(track != null)
							{
								track.Validated = true;
								// The save's result is not observed here.
								ServiceLocator.Get<ISaveGameService>().SavePlayerTracking (null);
							}

							#endregion

							onComplete.Invoke(new StoreServiceResultInfo () { RewardItem = rewardItem});
						}
						else if (validationResult == PurchaseValidationResult.Error)
						{
							// Error and any other validation result map to different codes:
							// ValidationError for Error, ValidationFailed otherwise.
							onComplete.Invoke (new StoreServiceResultInfo () { Result = StoreServiceResult.ValidationError, ErrorCode = (int)PurchaseValidationError.ValidationError});
						}
						else
						{
							onComplete.Invoke (new StoreServiceResultInfo () { Result = StoreServiceResult.ValidationFailed, ErrorCode = (int)PurchaseValidationError.ValidationFailed });
						}
					});
				}
				else
				{
					// A failed consumption is reported without asking the validation service.
					onComplete.Invoke (new StoreServiceResultInfo () { Result = StoreServiceResult.ServiceError, ErrorCode = (int)PurchaseValidationError.ConsumptionFailed });
				}
			});
		}
	}
}
