/*
 * Validates an Amazon purchase with the backend. It checks the purchase info type, picks a
 * transaction or subscription URL from EndpointUrl, and encodes the purchase token into a Thrift
 * binary body. It then posts that body with authenticated headers. The response callback maps the
 * outcome onto a PurchaseValidationResult and passes any reward parsed by
 * StoreUtils.ParseProfileForPurchase to onComplete.
 */
using System;
using Lorrorio.Core;
using Lorrorio.IAP;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;

namespace Lorrorio.SabersEdge.Services
{
    public class AmazonPurchaseValidationService : BackendServiceBase, IPurchaseValidationService
    {
        void IPurchaseValidationService.Validate(PurchaseInfo info, IAPItem item, Action<PurchaseValidationResult, RewardItem> onComplete)
        {
            // A null or non-Amazon PurchaseInfo becomes null here and is reported as Error before
            // any request is sent.
            var amazonInfo = info as AmazonPurchaseInfo;

            if (amazonInfo == null)
            {
                onComplete(PurchaseValidationResult.Error, null);
                return;
            }

            string url = string.Format("{0}/store/transaction/apple", EndpointUrl);

            // Subscription items use the subscription path; every other item type keeps the
            // transaction path.
            if (item.Type == IAPType.Subscription)
            {
                url = string.Format("{0}/store/subscription/apple", EndpointUrl);
            }

            var transactionRequest = new ServiceRequestKindle
            {
                Token = amazonInfo.Token
            };

            var body = ThriftSerializer.Encode<ServiceRequestKindle>(transactionRequest, ThriftFormat.Binary);

            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, BackendServiceBase.AuthenticatedHeaders, body, response =>
            {
                // A failed request maps to Failure, not Error, so callers can tell a backend
                // rejection from unusable input.
                if (!response.Succeeded) {
                    onComplete(PurchaseValidationResult.Failure, null);
                    return;
                }
                else
                {
                    RewardItem rewardItem;
                    // Only a successful parse yields Success; a response that cannot be decoded
                    // ends as Failure with no reward.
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
