/*
 * Wraps the Google Play billing plugin behind IPurchaseService. Each asynchronous method attaches
 * success and failure handlers to static GoogleIABManager events, starts the call on GoogleIAB,
 * and lets the first handler to run detach both and report through onComplete. Initialize hands
 * the billing public key from BuildInfo to the plugin. Purchases returned by QueryInventory,
 * Purchase and ConsumeProduct all pass through CreatePurchaseObject, which copies the plugin's
 * purchase into a GooglePurchaseInfo with a JSON receipt.
 */
using System;
using Lorrorio.GST;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Lorrorio.Unity.BuildTools;
using Lorrorio.Core;

namespace Lorrorio.IAP
{
	public class GooglePurchaseService : IPurchaseService
	{
		public GooglePurchaseService()
		{
		}
		
		#region IPurchaseService implementation
		
		public void Initialize (Action<ResultStatus> onComplete)
		{
			Action successCallback = null;
			Action<string> failureCallback = null;
			
			successCallback = () =>
			{
				//unregister the event handlers
				GoogleIABManager.billingSupportedEvent -= successCallback;
				GoogleIABManager.billingNotSupportedEvent -= failureCallback;
				onComplete(ResultStatus.Success);
			};
			
			failureCallback = (string error) =>
			{
				//unregister the event handlers
				GoogleIABManager.billingSupportedEvent -= successCallback;
				GoogleIABManager.billingNotSupportedEvent -= failureCallback;
				onComplete(Lorrorio.GST.ResultStatus.Failure);
			};
			
			// Subscribing before init means a billingSupported or billingNotSupported event raised
			// during init is not missed.
			GoogleIABManager.billingSupportedEvent += successCallback;
			GoogleIABManager.billingNotSupportedEvent += failureCallback;
			string publicKey = BuildInfo.ServiceGSTStoreKitDataGoogleInAppBillingKey;
			GoogleIAB.init( publicKey );
		}
		
		public void QueryInventory (string[] skus, Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete)
		{
			List<SkuInfo> availableProducts = new List<SkuInfo>();
			List<PurchaseInfo> pastPurchases = new List<PurchaseInfo>();
			
			Action<List<GooglePurchase>, List<GoogleSkuInfo>> successCallback = null;
			Action<string> failureCallback = null;
			
			successCallback = (List<GooglePurchase> purchases, List<GoogleSkuInfo> products) =>
			{
				//unregister the event handlers
				GoogleIABManager.queryInventorySucceededEvent -= successCallback;
				GoogleIABManager.queryInventoryFailedEvent -= failureCallback;
				
				foreach (GoogleSkuInfo product in products)
				{
					// Price is rebuilt from micro-units as a float, e.g. priceAmountMicros 1990000
					// / 1000000 gives 1.99, then turned into text. FormattedPrice keeps the
					// store's own display string, and Type is set here but not by the Apple
					// service.
					SkuInfo info = new SkuInfo()
					{
						Sku = product.productId,
						Title = product.title,
						Price = (product.priceAmountMicros / 1000000.0f).ToString(),
						FormattedPrice = product.price,
						Description = product.description,
						Type = product.type,
						CurrencyCode = product.priceCurrencyCode
					};

					availableProducts.Add(info);
				}
				
				// Unlike the Apple service, owned purchases arrive with the inventory, so
				// pastPurchases is filled here.
				foreach (GooglePurchase purchase in purchases)
				{
					pastPurchases.Add(CreatePurchaseObject(purchase));
				}
				
				onComplete(ResultStatus.Success, availableProducts, pastPurchases);
			};
			
			failureCallback = (string error) =>
			{
				//unregister the event handlers
				GoogleIABManager.queryInventorySucceededEvent -= successCallback;
				GoogleIABManager.queryInventoryFailedEvent -= failureCallback;
				
				// Both lists are empty on failure because they are filled only in the success
				// handler.
				onComplete(ResultStatus.Failure, availableProducts, pastPurchases);
			};
			
			GoogleIABManager.queryInventorySucceededEvent += successCallback;
			GoogleIABManager.queryInventoryFailedEvent += failureCallback;
			GoogleIAB.queryInventory(skus);
		}
		
		public void Purchase (string sku, Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "")
		{
			Action<GooglePurchase> successCallback = null;
			Action<string, int> failureCallback = null;
			
			successCallback = (GooglePurchase transaction) =>
			{
				//unregister the event handlers
				GoogleIABManager.purchaseSucceededEvent -= successCallback;
				GoogleIABManager.purchaseFailedEvent -= failureCallback;
				onComplete(ResultStatus.Success, CreatePurchaseObject(transaction));
			};
			
			// The numeric error code is dropped; callers only see Failure and a null purchase.
			failureCallback = (string error, int errorCode) =>
			{
				//unregister the event handlers
				GoogleIABManager.purchaseSucceededEvent -= successCallback;
				GoogleIABManager.purchaseFailedEvent -= failureCallback;
				
				onComplete(ResultStatus.Failure, null);
			};		
			
			GoogleIABManager.purchaseSucceededEvent += successCallback;
			GoogleIABManager.purchaseFailedEvent += failureCallback;

			// The payload overload is used only for a non-empty payload; null or an empty string
			// calls the plain overload.
			if (!String.IsNullOrEmpty(developerPayload))
			{
				GoogleIAB.purchaseProduct(sku, developerPayload);
			}
			else
			{
				GoogleIAB.purchaseProduct(sku);
			}
		}

		public void ConsumeProduct (string sku, Action<ResultStatus, PurchaseInfo> onComplete)
		{
			Action<GooglePurchase> successCallback = null;
			Action<string> failureCallback = null;
			
			// The consumed purchase is mapped and returned, so callers can still read its token or
			// receipt.
			successCallback = (GooglePurchase transaction) =>
			{
				//unregister the event handlers
				GoogleIABManager.consumePurchaseSucceededEvent -= successCallback;
				GoogleIABManager.consumePurchaseFailedEvent -= failureCallback;

				// Send back the purchase data.
				onComplete(ResultStatus.Success, CreatePurchaseObject(transaction) );
			};
			
			failureCallback = (string error) =>
			{
				//unregister the event handlers
				GoogleIABManager.consumePurchaseSucceededEvent -= successCallback;
				GoogleIABManager.consumePurchaseFailedEvent -= failureCallback;
				
				onComplete(ResultStatus.Failure, null);
			};		
			
			GoogleIABManager.consumePurchaseSucceededEvent += successCallback;
			GoogleIABManager.consumePurchaseFailedEvent += failureCallback;
			GoogleIAB.consumeProduct(sku);
		}

		/// <summary>
		/// Success is reported at once without contacting the store; past purchases come back
		/// through QueryInventory instead.
		/// </summary>
		public void RestorePurchases (Action<ResultStatus> onComplete)
		{
			onComplete(ResultStatus.Success);
		}

		/// <summary>
		/// Creates a purchase object from a GooglePurchase
		/// </summary>
		/// <param name="purchase">Google purchase.</param>
		private GooglePurchaseInfo CreatePurchaseObject( GooglePurchase purchase )
		{
			// Seven purchase fields are put in a Hashtable and JSON-encoded to form Receipt; the
			// keys are fixed and distinct, so Hashtable.Add does not meet a duplicate key.
			System.Collections.Hashtable receipt = new System.Collections.Hashtable();
			receipt.Add("orderId", purchase.orderId);
			receipt.Add("packageName", purchase.packageName);
			receipt.Add("productId", purchase.productId);
			receipt.Add("purchaseTime", purchase.purchaseTime);
			receipt.Add("purchaseState", purchase.purchaseState);
			receipt.Add("developerPayload", purchase.developerPayload);
			receipt.Add("purchaseToken", purchase.purchaseToken);
			
			string jsonReceipt = Serializer.JsonEncode(receipt);

			// OriginalJson and Signature are copied unchanged, apart from the rebuilt Receipt, and
			// the purchase state is cast to int.
			return new GooglePurchaseInfo()
			{
				Sku = purchase.productId,
				OrderId = purchase.orderId,
				OriginalJson = purchase.originalJson,
				PackageName = purchase.packageName,
				PurchaseState = (int) purchase.purchaseState,
				PurchaseTime = purchase.purchaseTime,
				Signature = purchase.signature,
				DeveloperPayload = purchase.developerPayload,
				Token = purchase.purchaseToken,
				ItemType = purchase.type,
				Receipt = jsonReceipt
			};
		}

		#endregion
	}
}
