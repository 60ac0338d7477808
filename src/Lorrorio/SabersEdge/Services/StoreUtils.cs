/*
 * Applies a successful purchase response to the player. It decodes the claim-reward profile,
 * merges its inventory into the decoded player item, broadcasts the profile, records the reward
 * for tracking and returns the reward through the out parameter.
 */
using System;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Store;

namespace Lorrorio.SabersEdge.Services
{
    public static class StoreUtils
    {
        public static bool ParseProfileForPurchase(IAPItem item, IHttpRequest response, out RewardItem rewardItem)
        {
            rewardItem = null;
            // Subscriptions skip decoding entirely and count as success with a null reward.
            if (item.Type == IAPType.Subscription)
            {
                return true;
            }

            ServiceResponseClaimReward profile = null;
            PlayerItem playerItem = null;
            try {
                profile = ThriftSerializer.Decode<ServiceResponseClaimReward>(response.ResponseData);
                playerItem = Serializer.JsonDecode<PlayerItem>(profile.Profile.Properties);
            }
            catch (Exception) {
                return false;
            }

            ServerData.Parse(profile.Inventory, playerItem);

            rewardItem = profile.Reward;

            // The profile event and the reward tracking are both tagged with the currency bar
            // store location.
            Messenger.Default.Send<OnPlayerProfileReceivedEvent>(new OnPlayerProfileReceivedEvent (playerItem, StoreLocation.CurrencyBarStore));
            DataTracker.Instance.OnRewardEarned(profile.Reward, StoreLocation.CurrencyBarStore);

            return true;
        }
    }
}
