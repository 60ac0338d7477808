// Stands in for the game's server: writes the player's profile as the game reads it, the JSON of a
// PlayerItem in ServerProfile.Properties (decoded by the game with Serializer.JsonDecode<PlayerItem>).
using System.Collections.Generic;
using System.Text;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;

namespace Lorrorio.GameServer
{
    public static class ProfileEncoder
    {
        /// <summary>
        /// The PlayerItem's Thrift fields under their Thrift names, written by the game's own Thrift classes:
        /// the wallet, the daily reward and bounty state, the progression and tracking the game saved, the
        /// encounters won, when the energy last changed and the subscription running. The currency carries
        /// its custom currencies by id (CustomCurrenciesIds) only, since the game resolves the templates itself.
        /// </summary>
        public static string ToJson(PlayerState state)
        {
            // A new player is at rank 1, as the server's rank rules (level caps) take it.
            var profile = new PlayerItem
            {
                DailyRewardIndex = state.DailyRewardIndex,
                DailyRewardLastClaimed = state.DailyRewardLastClaimed,
                InGameCurrency = state.Wallet.ToCurrency(),
                DailyBountyCompletionTimestamps = state.DailyBountyCompletionTimestamps,
                Progression = state.Progression ?? new PlayerProgressionItem { Rank = state.Rank },
                Tracking = state.Tracking,
                EncounterCompletions = state.EncounterCompletions,
                EnergyLastUpdated = state.EnergyLastUpdated,
                Subscriptions = new Dictionary<string, ActiveSubscriptionInfo>()
            };

            if (state.Subscription != null)
            {
                profile.Subscriptions[state.Subscription.SubscriptionId] = new ActiveSubscriptionInfo { SubscriptionId = state.Subscription.SubscriptionId };
            }

            return Encoding.UTF8.GetString(ThriftSerializer.Encode(profile, ThriftFormat.SimpleJson));
        }

        public static ServerProfile ToServerProfile(PlayerState state)
        {
            return new ServerProfile { Properties = ToJson(state) };
        }
    }
}
