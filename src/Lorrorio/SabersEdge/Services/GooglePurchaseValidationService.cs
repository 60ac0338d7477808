/*
 * Validates a Google Play purchase with the backend. It sends the original purchase JSON, its
 * signature and the item id as a Thrift binary body to the transaction or subscription endpoint.
 * The request outcome and the profile parse decide the result reported to onComplete.
 */
using System;
using Lorrorio.Core;
using Lorrorio.IAP;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;

namespace Lorrorio.SabersEdge.Services
{
	public class GooglePurchaseValidationService : BackendServiceBase, IPurchaseValidationService
	{
		void IPurchaseValidationService.Validate(PurchaseInfo info, IAPItem item, Action<PurchaseValidationResult, RewardItem> onComplete)
		{
			// A null or non-Google PurchaseInfo is reported as Error before any request is made.
			var googleInfo = info as GooglePurchaseInfo;
			
			if (googleInfo == null)
			{
				onComplete(PurchaseValidationResult.Error, null);
				return;
			}

			string url = string.Format("{0}/store/transaction/google", EndpointUrl);

			if (item.Type == IAPType.Subscription)
			{
				url = string.Format("{0}/store/subscription/google", EndpointUrl);
			}
			
			// The original JSON and its signature are forwarded unchanged, as the store returned
			// them, for the backend to check.
			var transactionRequest = new ServiceRequestStoreGoogleIAP
			{
				Data = googleInfo.OriginalJson,
				Signature = googleInfo.Signature,
				Item_id = item.Id
			};
			
			var body = ThriftSerializer.Encode<ServiceRequestStoreGoogleIAP>(transactionRequest, ThriftFormat.Binary);

			SendSecureRequestWithTokenValidation(url, HttpMethod.POST, BackendServiceBase.AuthenticatedHeaders, body, response =>
			{
				// A failed request gives Failure with a null reward; only a parsed profile can
				// give Success.
				if (!response.Succeeded) {
					onComplete(PurchaseValidationResult.Failure, null);
					return;
				}
				else
				{
					RewardItem rewardItem;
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
