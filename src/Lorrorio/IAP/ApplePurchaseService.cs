/*
 * Adapts StoreKit's event-based API to the IPurchaseService callback style. Each asynchronous
 * method attaches one-off handlers to static StoreKitManager events and then starts the request
 * through StoreKitBinding. The first handler to run removes every handler of that request and
 * reports through onComplete. Initialize and ConsumeProduct finish at once with Success. Purchase
 * results carry the app receipt that GetReceipt reads from disk, or the transaction's own receipt
 * when there is no receipt location.
 */
using System;
using Lorrorio.GST;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.IO;
using Lorrorio.Core;

namespace Lorrorio.IAP
{
	public class ApplePurchaseService : IPurchaseService
	{
		public ApplePurchaseService()
		{
		}

		#region IPurchaseService implementation

		/// <summary>
		/// No setup is done here; Success is reported synchronously, before this method returns.
		/// </summary>
		public void Initialize (Action<ResultStatus> onComplete)
		{
			onComplete(ResultStatus.Success);
		}

		public void QueryInventory (string[] skus, Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete)
		{
			List<SkuInfo> availableProducts = new List<SkuInfo>();
			List<PurchaseInfo> pastPurchases = new List<PurchaseInfo>();
			
			// The handlers start as null so each lambda can name itself and its partner when it
			// unsubscribes; both variables must exist before either lambda is assigned.
			Action<List<StoreKitProduct>> successCallback = null;
			Action<string> failureCallback = null;
			
			successCallback = (List<StoreKitProduct> products) =>
			{
				// Removing both handlers means later product-list events no longer reach this
				// request's onComplete.
				StoreKitManager.productListReceivedEvent -= successCallback;
				StoreKitManager.productListRequestFailedEvent -= failureCallback;
				
				foreach (StoreKitProduct product in products)
				{
					SkuInfo info = new SkuInfo()
					{
						Description = product.description,
						Price = product.price,
						FormattedPrice = product.formattedPrice,
						Title = product.title,
						Sku = product.productIdentifier,
						CurrencyCode = product.currencyCode
					};

					availableProducts.Add(info);
				}
				
				// pastPurchases is never filled by this service, so callers always get an empty
				// purchase list from iOS.
				onComplete(ResultStatus.Success, availableProducts, pastPurchases);
			};
			
			failureCallback = (string error) =>
			{
				StoreKitManager.productListReceivedEvent -= successCallback;
				StoreKitManager.productListRequestFailedEvent -= failureCallback;
				
				// On failure both lists are still passed, and both are empty, so callers need no
				// null check.
				onComplete(ResultStatus.Failure, availableProducts, pastPurchases);
			};
			
			// Handlers are attached before the request starts, so a result raised straight away is
			// not missed.
			StoreKitManager.productListReceivedEvent += successCallback;
			StoreKitManager.productListRequestFailedEvent += failureCallback;
			StoreKitBinding.requestProductData(skus);
		}

		public void RefreshReceipt (Action<ResultStatus> onComplete)
		{
			Action refreshReceiptSuccessCallback = null;
			Action<string> refreshReceiptFailureCallback = null;
			
			refreshReceiptSuccessCallback = () =>
			{
				//unregister the event handlers
				StoreKitManager.refreshReceiptSucceededEvent -= refreshReceiptSuccessCallback;
				StoreKitManager.refreshReceiptFailedEvent -= refreshReceiptFailureCallback;
				
				onComplete(ResultStatus.Success);
			};
			
			refreshReceiptFailureCallback = (string error) =>
			{
				//unregister the event handlers
				StoreKitManager.refreshReceiptSucceededEvent -= refreshReceiptSuccessCallback;
				StoreKitManager.refreshReceiptFailedEvent -= refreshReceiptFailureCallback;
				
				onComplete(ResultStatus.Failure);
			};
			
			StoreKitManager.refreshReceiptSucceededEvent += refreshReceiptSuccessCallback;
			StoreKitManager.refreshReceiptFailedEvent += refreshReceiptFailureCallback;
			StoreKitBinding.refreshReceipt();
		}

		/// <summary>
		/// Returns the app receipt file as a Base64 string, or null when StoreKit gives no receipt
		/// location.
		/// </summary>
		private string GetReceipt()
		{
			string appReceiptPath = StoreKitBinding.getAppStoreReceiptLocation();
			
			if (appReceiptPath == null)
			{
				return null;
			}
			
			if (appReceiptPath.Contains("file://"))
			{
				appReceiptPath = appReceiptPath.Replace("file://", string.Empty);
			}
			
			byte[] receiptBytes = File.ReadAllBytes(appReceiptPath);
			
			return Convert.ToBase64String(receiptBytes);
		}
		
		public void Purchase (string sku, Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "")
		{
			Action<StoreKitTransaction> successCallback = null;
			Action<string> failureCallback = null;
			Action<string> cancelledCallback = null;
			
			successCallback = (StoreKitTransaction transaction) =>
			{
				//unregister the event handlers
				StoreKitManager.purchaseSuccessfulEvent -= successCallback;
				StoreKitManager.purchaseFailedEvent -= failureCallback;
				StoreKitManager.purchaseCancelledEvent -= cancelledCallback;

				string receipt = GetReceipt();

				// Receipt prefers the whole app receipt and uses the transaction's Base64 receipt
				// only when GetReceipt returns null. Restored is true when the transaction state
				// is Restored rather than a new purchase.
				ApplePurchaseInfo info = new ApplePurchaseInfo()
				{
					Sku = transaction.productIdentifier,
					Restored = transaction.transactionState == StoreKitTransactionState.Restored,
					Receipt = receipt == null ? transaction.base64EncodedTransactionReceipt : receipt
				};

				onComplete(ResultStatus.Success, info);
			};
			
			failureCallback = (string error) =>
			{
				//unregister the event handlers
				StoreKitManager.purchaseSuccessfulEvent -= successCallback;
				StoreKitManager.purchaseFailedEvent -= failureCallback;
				StoreKitManager.purchaseCancelledEvent -= cancelledCallback;
				
				onComplete(ResultStatus.Failure, null);
			};
			
			cancelledCallback = (string error) =>
			{
				//unregister the event handlers
				StoreKitManager.purchaseSuccessfulEvent -= successCallback;
				StoreKitManager.purchaseFailedEvent -= failureCallback;
				StoreKitManager.purchaseCancelledEvent -= cancelledCallback;
				
				// Cancellation is kept apart from failure as UserCancelled, with no purchase info.
				onComplete(ResultStatus.UserCancelled, null);
			};
			
			StoreKitManager.purchaseSuccessfulEvent += successCallback;
			StoreKitManager.purchaseFailedEvent += failureCallback;
			StoreKitManager.purchaseCancelledEvent += cancelledCallback;
			// The quantity is always one.
			StoreKitBinding.purchaseProduct(sku, 1);
		}

		/// <summary>
		/// Callers get Success with a null PurchaseInfo, unlike the Google service, which returns
		/// the consumed purchase.
		/// </summary>
		public void ConsumeProduct (string sku, Action<ResultStatus, PurchaseInfo> onComplete)
		{
			// Nothing special to do here.
			onComplete(ResultStatus.Success, null);
		}

		public void RestorePurchases (Action<ResultStatus> onComplete)
		{
			Action successCallback = null;
			Action<string> failureCallback = null;
			
			successCallback = () =>
			{
				//unregister the event handlers
				StoreKitManager.restoreTransactionsFinishedEvent -= successCallback;
				StoreKitManager.restoreTransactionsFailedEvent -= failureCallback;
				
				// Success only signals that restoring finished; no restored transactions are
				// passed to onComplete.
				onComplete(ResultStatus.Success);
			};
			
			failureCallback = (string error) =>
			{
				//unregister the event handlers
				StoreKitManager.restoreTransactionsFinishedEvent -= successCallback;
				StoreKitManager.restoreTransactionsFailedEvent -= failureCallback;
				
				onComplete(ResultStatus.Failure);
			};
			
			StoreKitManager.restoreTransactionsFinishedEvent += successCallback;
			StoreKitManager.restoreTransactionsFailedEvent += failureCallback;
			StoreKitBinding.restoreCompletedTransactions();
		}

		#endregion
	}
}
