using System;
using Lorrorio.GST;
using System.Collections.Generic;

namespace Lorrorio.IAP
{
	/// <summary>
	/// Wraps the Amazon IAP events using the same one-shot subscribe-and-unsubscribe pattern as the
	/// Apple and Google services. The Appstore sells the packs as consumables: they are delivered
	/// once, on purchase, so there is nothing to consume afterwards and nothing to restore.
	/// </summary>
	public class AmazonPurchaseService : IPurchaseService
	{
		public AmazonPurchaseService()
		{
		}

		#region IPurchaseService implementation

		/// <summary>
		/// The Appstore needs no setup here, so this reports success at once, synchronously.
		/// </summary>
		public void Initialize (Action<ResultStatus> onComplete)
		{
			onComplete(ResultStatus.Success);
		}

		public void QueryInventory (string[] skus, Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete)
		{
			List<SkuInfo> availableProducts = new List<SkuInfo>();
			List<PurchaseInfo> pastPurchases = new List<PurchaseInfo>();

			Action<List<string>, List<AmazonItem>> successCallback = null;
			Action failureCallback = null;

			successCallback = (List<string> unavailableSkus, List<AmazonItem> items) =>
			{
				//unregister the event handlers
				AmazonIAPManager.itemDataRequestFinishedEvent -= successCallback;
				AmazonIAPManager.itemDataRequestFailedEvent -= failureCallback;

				// The Appstore gives only a formatted price, so it fills both price fields and no
				// currency code is known.
				foreach (AmazonItem item in items)
				{
					SkuInfo info = new SkuInfo()
					{
						Sku = item.sku,
						Type = item.productType,
						Price = item.price,
						FormattedPrice = item.price,
						Title = item.title,
						Description = item.description
					};

					availableProducts.Add(info);
				}

				// pastPurchases is always empty on this store: consumables are not kept as owned.
				onComplete(ResultStatus.Success, availableProducts, pastPurchases);
			};

			failureCallback = () =>
			{
				//unregister the event handlers
				AmazonIAPManager.itemDataRequestFinishedEvent -= successCallback;
				AmazonIAPManager.itemDataRequestFailedEvent -= failureCallback;

				// On failure the lists are still passed as empty lists, never null.
				onComplete(ResultStatus.Failure, availableProducts, pastPurchases);
			};

			AmazonIAPManager.itemDataRequestFinishedEvent += successCallback;
			AmazonIAPManager.itemDataRequestFailedEvent += failureCallback;
			AmazonIAP.initiateItemDataRequest(skus);
		}

		/// <summary>
		/// The Appstore takes no developer payload, so it is dropped. A cancel arrives as a failure
		/// reason, so it is reported as Failure and never as UserCancelled.
		/// </summary>
		public void Purchase (string sku, Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "")
		{
			Action<AmazonReceipt> successCallback = null;
			Action<string> failureCallback = null;

			successCallback = (AmazonReceipt receipt) =>
			{
				//unregister the event handlers
				AmazonIAPManager.purchaseSuccessfulEvent -= successCallback;
				AmazonIAPManager.purchaseFailedEvent -= failureCallback;

				AmazonPurchaseInfo info = new AmazonPurchaseInfo()
				{
					Sku = receipt.sku,
					ItemType = receipt.type,
					Token = receipt.token,
					SubscriptionEndDate = receipt.subscriptionEndDate
				};

				onComplete(ResultStatus.Success, info);
			};

			failureCallback = (string reason) =>
			{
				//unregister the event handlers
				AmazonIAPManager.purchaseSuccessfulEvent -= successCallback;
				AmazonIAPManager.purchaseFailedEvent -= failureCallback;

				onComplete(ResultStatus.Failure, null);
			};

			AmazonIAPManager.purchaseSuccessfulEvent += successCallback;
			AmazonIAPManager.purchaseFailedEvent += failureCallback;
			AmazonIAP.initiatePurchaseRequest(sku);
		}

		/// <summary>
		/// There is no consume step on this store. The info passed back is null, as on Apple.
		/// </summary>
		public void ConsumeProduct (string sku, Action<ResultStatus, PurchaseInfo> onComplete)
		{
			onComplete(ResultStatus.Success, null);
		}

		/// <summary>
		/// Consumables are not restored, so this does nothing and reports success.
		/// </summary>
		public void RestorePurchases (Action<ResultStatus> onComplete)
		{
			onComplete(ResultStatus.Success);
		}

		#endregion
	}
}
