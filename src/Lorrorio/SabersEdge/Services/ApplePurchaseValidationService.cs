/*
 * Validates an App Store purchase with the backend. It sends the receipt and item id as a Thrift
 * binary body to the transaction or subscription endpoint. The Succeeded flag and
 * StoreUtils.ParseProfileForPurchase then decide the result passed to onComplete.
 */
using System;
using Lorrorio.Core;
using Lorrorio.IAP;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;

namespace Lorrorio.SabersEdge.Services
{
	public class ApplePurchaseValidationService : BackendServiceBase, IPurchaseValidationService
	{
		void IPurchaseValidationService.Validate(PurchaseInfo info, IAPItem item, Action<PurchaseValidationResult, RewardItem> onComplete)
		{
			// Any PurchaseInfo that is not Apple's, including null, is rejected as Error without
			// contacting the backend.
			var appleInfo = info as ApplePurchaseInfo;
			
			if (appleInfo == null)
			{
				onComplete(PurchaseValidationResult.Error, null);
				return;
			}

			string url = string.Format("{0}/store/transaction/apple", EndpointUrl);

			if (item.Type == IAPType.Subscription)
			{
				url = string.Format("{0}/store/subscription/apple", EndpointUrl);
			}

			// The backend gets the raw receipt together with the catalogue item id it should
			// grant.
			var transactionRequest = new ServiceRequestStoreAppleIAP
			{
				Iap_receipt = appleInfo.Receipt,
				Item_id = item.Id
			};

			var body = ThriftSerializer.Encode<ServiceRequestStoreAppleIAP>(transactionRequest, ThriftFormat.Binary);

			SendSecureRequestWithTokenValidation(url, HttpMethod.POST, BackendServiceBase.AuthenticatedHeaders, body, response =>
			{
				if (!response.Succeeded) {
					onComplete(PurchaseValidationResult.Failure, null);
					return;
				}
				else
				{
	                RewardItem rewardItem;
					// For subscriptions the parse succeeds without decoding, so Success arrives
					// with a null RewardItem.
					bool parseResult = StoreUtils.ParseProfileForPurchase(item, response, out rewardItem);
					if (parseResult)
					{
						onComplete(PurchaseValidationResult.Success, rewardItem);
					}
					else
					{
						onComplete(PurchaseValidationResult.Failure, null);
					}
                }
            });

		}
	}
}
