// Stands in for the game's server: validation of real-money purchases (Google Play, App Store, Amazon
// Appstore) and the subscription's daily tick. Goods are granted only for a purchase the store reported as
// paid (BillingLedger), each receipt once; anything else is refused.
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Newtonsoft.Json.Linq;

namespace Lorrorio.GameServer
{
    public class PurchaseEndpoints
    {
        private const string LocaleCode = "EN-US";

        private readonly ServerContext _context;

        public PurchaseEndpoints(ServerContext context)
        {
            _context = context;
        }

        public void Register(Router router)
        {
            router.Add("POST", "/store/transaction/google", true, request => ValidateGoogle(request, false));
            router.Add("POST", "/store/subscription/google", true, request => ValidateGoogle(request, true));
            // The Amazon validation posts its token (ServiceRequestKindle) to the App Store paths.
            router.Add("POST", "/store/transaction/apple", true, request => ValidateAppleOrAmazon(request, false));
            router.Add("POST", "/store/subscription/apple", true, request => ValidateAppleOrAmazon(request, true));
            router.Add("POST", "/store/subscription/tick", true, Tick);
        }

        /// <summary>
        /// The purchase data must be what Google Play reported paid under its token, for the sku of the
        /// item named.
        /// </summary>
        private ServerResponse ValidateGoogle(ServerRequest request, bool subscription)
        {
            ServiceRequestStoreGoogleIAP message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            IAPItem item = _context.Data.GetIapItem(message.Item_id);
            if (item == null || (item.Type == IAPType.Subscription) != subscription)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            string token;
            string productId;
            try
            {
                JObject purchaseData = JObject.Parse(message.Data ?? string.Empty);
                token = (string)purchaseData["purchaseToken"];
                productId = (string)purchaseData["productId"];
            }
            catch (Exception)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            string paidSku;
            string paidData;
            bool paid = _context.Billing.TryGetGooglePurchase(token, out paidSku, out paidData);
            if (!paid || paidData != message.Data || paidSku != productId || paidSku != item.SKU)
            {
                return ServerResponse.Status(ServerResponse.StatusPaymentRequired);
            }

            return Deliver(item, "google:" + token, subscription);
        }

        /// <summary>
        /// An App Store receipt (ServiceRequestStoreAppleIAP: item id and receipt) must be one the App
        /// Store reported paid for the item's sku; an Amazon token (ServiceRequestKindle, which reads as
        /// an item id without a receipt) must be one the Appstore reported paid, the item being the one
        /// sold under the paid sku.
        /// </summary>
        private ServerResponse ValidateAppleOrAmazon(ServerRequest request, bool subscription)
        {
            ServiceRequestStoreAppleIAP message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            string paidSku;
            if (!string.IsNullOrEmpty(message.Iap_receipt))
            {
                IAPItem item = _context.Data.GetIapItem(message.Item_id);
                if (item == null || (item.Type == IAPType.Subscription) != subscription)
                {
                    return ServerResponse.Status(ServerResponse.StatusBadRequest);
                }

                if (!_context.Billing.TryGetApplePurchase(message.Iap_receipt, out paidSku) || paidSku != item.SKU)
                {
                    return ServerResponse.Status(ServerResponse.StatusPaymentRequired);
                }

                return Deliver(item, "apple:" + message.Iap_receipt, subscription);
            }

            ServiceRequestKindle kindle;
            if (!request.TryDecode(out kindle) || string.IsNullOrEmpty(kindle.Token))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            if (!_context.Billing.TryGetAmazonPurchase(kindle.Token, out paidSku))
            {
                return ServerResponse.Status(ServerResponse.StatusPaymentRequired);
            }

            IAPItem paidItem = _context.Data.IapItems
                .FirstOrDefault(item => item.SKU == paidSku && (item.Type == IAPType.Subscription) == subscription);
            if (paidItem == null)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            return Deliver(paidItem, "amazon:" + kindle.Token, subscription);
        }

        /// <summary>
        /// Turns a paid receipt into the item's goods, once: a subscription starts (its days' rewards come
        /// through the inbox), anything else grants the item's reward. An item sold once that the player
        /// already has is refused (409).
        /// </summary>
        private ServerResponse Deliver(IAPItem item, string receipt, bool subscription)
        {
            PlayerState state = _context.State;
            if (state.RedeemedReceipts.Contains(receipt) || (item.CanOnlyBePurchasedOnce && state.PurchasedIapIds.Contains(item.Id)))
            {
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }

            state.RedeemedReceipts.Add(receipt);
            state.PurchasedIapIds.Add(item.Id);

            if (subscription)
            {
                state.Subscription = new SubscriptionState { IapItemId = item.Id, SubscriptionId = item.SubscriptionId };
                return ServerResponse.Ok(_context.Claim(RewardGranter.NewRewardItem(null)));
            }

            RewardItem granted = _context.Granter.Grant(_context.Data.GetReward(item.RewardId));
            return ServerResponse.Ok(_context.Claim(granted));
        }

        /// <summary>
        /// Once a server day (UTC) while the subscription has days left, puts that day's reward in the
        /// inbox as a subscription message and answers that a new day began; the subscription ends after
        /// its last day.
        /// </summary>
        private ServerResponse Tick(ServerRequest request)
        {
            PlayerState state = _context.State;
            SubscriptionState subscription = state.Subscription;
            Subscription template = subscription == null ? null : _context.Data.GetSubscription(subscription.SubscriptionId);
            List<string> rewardIds = template == null || template.RewardIds == null ? new List<string>() : template.RewardIds;
            DateTime now = _context.Clock.Now;

            bool newDay = subscription != null
                && subscription.DaysDelivered < rewardIds.Count
                && (!subscription.LastDeliveryDay.HasValue || subscription.LastDeliveryDay.Value < now.Date);

            if (newDay)
            {
                int dayIndex = subscription.DaysDelivered;
                state.Deliver(new Message
                {
                    Type = MessageType.Subscription,
                    SenderId = 0,
                    ReceiverId = state.Account == null ? 0 : state.Account.Account_id,
                    TitleLocalizationMap = new Dictionary<string, string> { { LocaleCode, "Subscription" } },
                    MessageLocalizationMap = new Dictionary<string, string> { { LocaleCode, "Your reward for day {0} of {1}." } },
                    GiftId = rewardIds[dayIndex],
                    Claimed = false,
                    SubscriptionStatus = new SubscriptionStatus { DayIndex = dayIndex, DayCount = rewardIds.Count - 1 }
                }, now);

                subscription.DaysDelivered++;
                subscription.LastDeliveryDay = now.Date;
                if (subscription.DaysDelivered >= rewardIds.Count)
                {
                    state.Subscription = null;
                }
            }

            return ServerResponse.Ok(new ServiceResponseStoreSubscriptionTick { Is_new_subscription_day = newDay });
        }
    }
}
