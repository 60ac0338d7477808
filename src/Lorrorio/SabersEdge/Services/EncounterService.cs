using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Store;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Tells the server when a fight starts (it takes the encounter's energy and keeps the crew),
    /// when one of the crew falls, and how it ended (it grants the rewards of a victory). Each
    /// answer carrying the profile and inventory refreshes ServerData and broadcasts the profile.
    /// </summary>
    public class EncounterService : BackendServiceBase, IEncounterService
    {
        /// <summary>
        /// Status the server answers when the player lacks the encounter's energy.
        /// </summary>
        private const int kNotEnoughEnergyStatus = 406;

        void IEncounterService.StartEncounter(Encounter encounter, IEnumerable<Character> activeCrew, Action<EncounterServiceResult> onComplete)
        {
            var startRequest = new ServiceRequestEncounterStart
            {
                Encounter_id = encounter == null ? null : encounter.Id,
                Character_ids = activeCrew
                    .Select(character => ((IServerSyncable)character).ServerItem)
                    .Where(serverItem => serverItem != null)
                    .Select(serverItem => serverItem.Id)
                    .ToList()
            };

            var url = string.Format("{0}/encounter/start", EndpointUrl);
            var encodedData = ThriftSerializer.Encode(startRequest, ThriftFormat.Binary);

            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, encodedData, delegate(IHttpRequest response)
            {
                if (response.StatusCode == kNotEnoughEnergyStatus)
                {
                    onComplete(EncounterServiceResult.NotEnoughEnergy);
                    return;
                }

                if (!response.Succeeded)
                {
                    onComplete(EncounterServiceResult.Error);
                    return;
                }

                ServiceResponseStoreTransaction data = null;
                PlayerItem player = null;

                try
                {
                    data = ThriftSerializer.Decode<ServiceResponseStoreTransaction>(response.ResponseData);
                    player = Serializer.JsonDecode<PlayerItem>(data.Profile.Properties);
                }
                catch (Exception)
                {
                    onComplete(EncounterServiceResult.Failure);
                    return;
                }

                // The profile holds the energy left after the encounter's cost was taken.
                ServerData.Parse(data.Inventory, player);
                Messenger.Default.Send(new OnPlayerProfileReceivedEvent(player, StoreLocation.EncounterReward));

                onComplete(EncounterServiceResult.Success);
            });
        }

        void IEncounterService.CharacterDeath(Character character, Action<EncounterServiceResult> onComplete)
        {
            ServerItem serverItem = character == null ? null : ((IServerSyncable)character).ServerItem;
            var deathRequest = new ServiceRequestEncounterCharacterDeath
            {
                Character_id = serverItem == null ? null : serverItem.Id
            };

            var url = string.Format("{0}/encounter/death", EndpointUrl);
            var encodedData = ThriftSerializer.Encode(deathRequest, ThriftFormat.Binary);

            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, encodedData, delegate(IHttpRequest response)
            {
                if (onComplete != null)
                {
                    onComplete(response.Succeeded ? EncounterServiceResult.Success : EncounterServiceResult.Error);
                }
            });
        }

        /// <summary>
        /// A rating of 0 is a defeat, for which the server grants nothing; the end result then holds
        /// zeros and empty rewards.
        /// </summary>
        void IEncounterService.EndEncounter(Currency bonusLootedCurrency, int rating, Action<EncounterServiceResult, EncounterEndResult> onComplete)
        {
            var endRequest = new ServiceRequestEncounterEnd
            {
                Bonus_looted_currency = bonusLootedCurrency ?? new Currency(),
                Rating = rating
            };

            var url = string.Format("{0}/encounter/end", EndpointUrl);
            var encodedData = ThriftSerializer.Encode(endRequest, ThriftFormat.Binary);

            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, encodedData, delegate(IHttpRequest response)
            {
                if (!response.Succeeded)
                {
                    onComplete(EncounterServiceResult.Error, null);
                    return;
                }

                ServiceResponseEncounterEnd data = null;
                PlayerItem player = null;

                try
                {
                    data = ThriftSerializer.Decode<ServiceResponseEncounterEnd>(response.ResponseData);
                    player = Serializer.JsonDecode<PlayerItem>(data.Profile.Properties);
                }
                catch (Exception)
                {
                    onComplete(EncounterServiceResult.Failure, null);
                    return;
                }

                // The XP went to the crew's characters in the inventory; the reward's currency,
                // the bonus and any rank reward are in the profile's currency.
                ServerData.Parse(data.Inventory, player);

                // The reputation and rank the server now holds, and the encounters it records
                // won, are applied here, since the profile event carries only the currency and
                // daily state.
                Player currentPlayer = DataManager.Instance.CurrentPlayer;
                if (player.Progression != null && currentPlayer != null && currentPlayer.Progression != null)
                {
                    currentPlayer.Progression.Rank = player.Progression.Rank;
                    currentPlayer.Progression.Reputation = player.Progression.Reputation;
                }
                if (player.EncounterCompletions != null && currentPlayer != null)
                {
                    currentPlayer.EncounterCompletions = player.EncounterCompletions;
                }

                Messenger.Default.Send(new OnPlayerProfileReceivedEvent(player, StoreLocation.EncounterReward));
                if (data.Reward != null)
                {
                    DataTracker.Instance.OnRewardEarned(data.Reward, StoreLocation.EncounterReward);
                }

                var endResult = new EncounterEndResult
                {
                    TotalXpEarned = data.Total_xp_earned,
                    RewardItem = data.Reward,
                    ReputationEarned = data.Reputation_earned,
                    NewRankReward = data.New_rank_reward
                };

                onComplete(EncounterServiceResult.Success, endResult);
            });
        }
    }
}
