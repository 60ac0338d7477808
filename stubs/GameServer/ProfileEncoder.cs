// Stands in for the game's server: writes the player's profile as the game reads it, the JSON of a
// PlayerItem in ServerProfile.Properties (decoded by the game with Serializer.JsonDecode<PlayerItem>).
using Lorrorio.SabersEdge.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lorrorio.GameServer
{
    public static class ProfileEncoder
    {
        /// <summary>
        /// The PlayerItem's members under their C# names; the currency carries its custom currencies
        /// by id (CustomCurrenciesIds) only, since the game resolves the templates itself.
        /// </summary>
        public static string ToJson(PlayerState state)
        {
            Wallet wallet = state.Wallet;

            var customCurrencies = new JObject();
            foreach (var amount in wallet.Custom)
            {
                customCurrencies[amount.Key] = amount.Value;
            }

            var timestamps = new JObject();
            foreach (var claim in state.DailyBountyCompletionTimestamps)
            {
                timestamps[claim.Key] = claim.Value;
            }

            var profile = new JObject
            {
                ["DailyRewardIndex"] = state.DailyRewardIndex,
                ["DailyRewardLastClaimed"] = state.DailyRewardLastClaimed,
                ["InGameCurrency"] = new JObject
                {
                    ["Doubloons"] = wallet.Doubloons,
                    ["Stones"] = wallet.Stones,
                    ["Energy"] = wallet.Energy,
                    ["CustomCurrenciesIds"] = customCurrencies
                },
                ["DailyBountyCompletionTimestamps"] = timestamps,
                // A new player is at rank 1, as the server's rank rules (level caps) take it.
                ["Progression"] = new JObject
                {
                    ["Rank"] = state.Rank,
                    ["Reputation"] = state.Progression == null ? 0 : state.Progression.Reputation
                }
            };

            return profile.ToString(Formatting.None);
        }

        public static ServerProfile ToServerProfile(PlayerState state)
        {
            return new ServerProfile { Properties = ToJson(state) };
        }
    }
}
