/*
 * Sends authenticated store and reward requests to the backend and turns their Thrift responses
 * into callback results. Each method builds a URL from EndpointUrl, sends it through
 * SendSecureRequestWithTokenValidation with AuthenticatedHeaders, and reports Error or Failure
 * when the request or the decoding fails. Calls that change the player decode a Thrift envelope
 * whose Profile.Properties holds JSON for a PlayerItem. They pass its inventory and that profile
 * to ServerData.Parse and broadcast OnPlayerProfileReceivedEvent over the MVVM Light messenger
 * before the callback runs. EncounterEndResult is a separate plain data holder.
 */
#region

using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Store;
using Lorrorio.Unity.BuildTools;

#endregion

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Stateless wrapper over the store, reward and upgrade endpoints; every method reports through
    /// its callback, except where a character has no server item.
    /// </summary>
    public class GameLogicService : BackendServiceBase, IGameLogicService
    {
        public GameLogicService()
        {
        }

        #region Public Functions

        /// <summary>
        /// Requests loot pack details for the given packs in a single GET, with their ids joined
        /// into the query string.
        /// </summary>
        void IGameLogicService.RetrieveLootPacksInfo(IEnumerable<LootPack> packs, System.Action<GameLogicResult, IEnumerable<StoreLootpack>> onComplete)
        {
            var idList = string.Empty;
            // Build a list of server Ids, separated by , to retrieve
            foreach (var pack in packs)
            {
                // A comma goes before every id but the first; for example, ids 3, 7 and 9 build
                // "3,7,9".
                idList += idList == string.Empty ? string.Empty : ",";
                idList += pack.Id;
            }

            // With no packs the query becomes "ids=" with an empty value, and the request is still
            // sent.
            string url = string.Format("{0}/store/selection/lootpack?ids={1}", EndpointUrl, idList);
            SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders, new byte[] { }, response =>
            {
                if (!response.Succeeded)
                {
                    onComplete(GameLogicResult.Error, Enumerable.Empty<StoreLootpack>());
                    return;
                }

                StoreLootpackSelection selection = null;
                try
                {
                    selection = ThriftSerializer.Decode<StoreLootpackSelection>(response.ResponseData);
                }
                catch (DecodeFailedException)
                {
                    onComplete(GameLogicResult.Error, Enumerable.Empty<StoreLootpack>());
                    return;
                }

                // A decoded but empty or missing item list reports Failure, which is kept apart
                // from the Error used for transport and decode problems.
                if (selection.Items == null || selection.Items.Count == 0)
                {
                    onComplete(GameLogicResult.Failure, Enumerable.Empty<StoreLootpack>());
                    return;
                }

                // The event goes out only when items exist, before the caller's callback runs.
                Messenger.Default.Send(new OnLootPackInfoReceivedEvent(selection.Items));
                onComplete(GameLogicResult.Success, selection.Items);
            });
        }

        /// <summary>
        /// Fetches the IAP store selection in one GET with no query parameters.
        /// </summary>
        void IGameLogicService.RetrieveIAPInfo(IEnumerable<IAPItem> items, System.Action<GameLogicResult, IEnumerable<StoreIAP>> onComplete)
        {
            string url = string.Format("{0}/store/selection/iap", EndpointUrl);
            SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders, new byte[] { }, response =>
            {
                if (!response.Succeeded)
                {
                    onComplete(GameLogicResult.Error, Enumerable.Empty<StoreIAP>());
                    return;
                }

                StoreIAPSelection selection = null;
                try
                {
                    selection = ThriftSerializer.Decode<StoreIAPSelection>(response.ResponseData);
                }
                catch (DecodeFailedException)
                {
                    onComplete(GameLogicResult.Error, Enumerable.Empty<StoreIAP>());
                    return;
                }

                // An empty or missing list reports Failure with an empty sequence, as in the loot
                // pack lookup.
                if (selection.Items == null || selection.Items.Count == 0)
                {
                    onComplete(GameLogicResult.Failure, Enumerable.Empty<StoreIAP>());
                    return;
                }

                onComplete(GameLogicResult.Success, selection.Items);
            });
        }

        /// <summary>
        /// Claims the daily reward; on success it returns the profile's reward index, last-claimed
        /// value and currency, and every other outcome uses -1, -1 and null.
        /// </summary>
        void IGameLogicService.RetrieveDailyReward(System.Action<GameLogicResult, int, double, Currency> onComplete)
        {
            string url = string.Format("{0}/reward/daily", EndpointUrl);
            SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders, new byte[] { }, response =>
            {
                // Checked before Succeeded, so a 406 always maps to Failure and never to the
                // generic Error.
                if (response.StatusCode == 406)
                {
                    // Not Acceptable means too soon
                    onComplete(GameLogicResult.Failure, -1, -1, null);
                    return;
                }

                if (!response.Succeeded)
                {
                    onComplete(GameLogicResult.Error, -1, -1, null);
                    return;
                }

                ServiceResponseClaimReward claim = null;
                PlayerItem profile = null;
                // Catches any exception, not just DecodeFailedException, so a JSON decode error or
                // a missing Profile also ends in Error here.
                try
                {
                    claim = ThriftSerializer.Decode<ServiceResponseClaimReward>(response.ResponseData);
                    profile = Serializer.JsonDecode<PlayerItem>(claim.Profile.Properties);
                }
                catch (System.Exception)
                {
                    onComplete(GameLogicResult.Error, -1, -1, null);
                    return;
                }

                // Parse runs before the event and the callback, so their handlers run after the
                // new inventory and profile have been handed to ServerData.
                ServerData.Parse(claim.Inventory, profile);

                Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile, StoreLocation.DailyReward));
                // The claimed reward is reported to DataTracker under the DailyReward location
                // after the profile event has been sent.
                DataTracker.Instance.OnRewardEarned(claim.Reward, StoreLocation.DailyReward);

                onComplete(GameLogicResult.Success, profile.DailyRewardIndex, profile.DailyRewardLastClaimed, profile.InGameCurrency);
            });
        }

        /// <summary>
        /// Buys a rarity upgrade for the character's server item and applies the returned inventory
        /// and profile.
        /// </summary>
        void IGameLogicService.CharacterUpgrade(Character character, System.Action<GameLogicResult> onComplete)
        {
            var serverItem = character.ServerItem;
            // A character without a server item returns without a request or a callback, so the
            // caller gets no result.
            if (serverItem == null)
            {
                return;
            }
            ServiceRequestBuyCharacterRarityUpgrade request = new ServiceRequestBuyCharacterRarityUpgrade
            {
                Character_id = serverItem.Id
            };
            string url = string.Format("{0}/store/transaction/character/upgrade", EndpointUrl);
            var body = ThriftSerializer.Encode(request, ThriftFormat.Binary);
            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, body, response =>
            {
                // This method reports Failure for transport and decode problems alike, unlike the
                // gear set methods, which report Error for transport.
                if (!response.Succeeded)
                {
                    onComplete(GameLogicResult.Failure);
                    return;
                }
                ServiceResponseStoreTransaction storeResponse = null;
                PlayerItem profile = null;
                try
                {
                    storeResponse = ThriftSerializer.Decode<ServiceResponseStoreTransaction>(response.ResponseData);
                    profile = Serializer.JsonDecode<PlayerItem>(storeResponse.Profile.Properties);
                }
                catch (System.Exception)
                {
                    onComplete(GameLogicResult.Failure);
                    return;
                }

                ServerData.Parse(storeResponse.Inventory, profile);
                Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile, StoreLocation.CharacterSkill));

                // The shard change event is sent after the callback returns and carries
                // DataManager.Instance.CurrentPlayer as it is at that moment.
                onComplete(GameLogicResult.Success);
                Messenger.Default.Send(new OnPlayerShardChangedEvent(DataManager.Instance.CurrentPlayer));
            });
        }

        /// <summary>
        /// Claims a reward by id and hands the decoded RewardItem to the callback; every failure
        /// passes null.
        /// </summary>
        void IGameLogicService.ClaimReward(string rewardId, System.Action<GameLogicResult, RewardItem> onComplete)
        {
            ServiceRequestClaimReward request = new ServiceRequestClaimReward
            {
                Reward_id = rewardId
            };
            string url = string.Format("{0}/reward/request", EndpointUrl);
            var body = ThriftSerializer.Encode(request, ThriftFormat.Binary);
            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, body, response =>
            {
                if (!response.Succeeded)
                {
                    onComplete(GameLogicResult.Failure, null);
                    return;
                }
                ServiceResponseClaimReward claim = null;
                PlayerItem profile = null;
                try
                {
                    claim = ThriftSerializer.Decode<ServiceResponseClaimReward>(response.ResponseData);
                    profile = Serializer.JsonDecode<PlayerItem>(claim.Profile.Properties);
                }
                catch (System.Exception)
                {
                    onComplete(GameLogicResult.Failure, null);
                    return;
                }

                // Update the server data
                ServerData.Parse(claim.Inventory, profile);

                Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile, StoreLocation.ClaimReward));
                DataTracker.Instance.OnRewardEarned(claim.Reward, StoreLocation.ClaimReward);

                onComplete(GameLogicResult.Success, claim.Reward);
            });
        }

        /// <summary>
        /// Claims the reward for a daily bounty; only the result code is returned, with the reward
        /// reported to DataTracker.
        /// </summary>
        void IGameLogicService.ClaimDailyBountyReward(string bountyId, System.Action<GameLogicResult> onComplete)
        {
            ServiceRequestClaimDailyBountyReward request = new ServiceRequestClaimDailyBountyReward
            {
                Bounty_id = bountyId,
            };

            string url = string.Format("{0}/reward/bounty", EndpointUrl);
            var body = ThriftSerializer.Encode(request, ThriftFormat.Binary);
            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, body, response =>
            {
                if (!response.Succeeded)
                {
                    // A transport failure gives Error, while the decode catch below gives Failure.
                    onComplete(GameLogicResult.Error);
                    return;
                }

                ServiceResponseClaimReward claim = null;
                PlayerItem profile = null;
                try
                {
                    claim = ThriftSerializer.Decode<ServiceResponseClaimReward>(response.ResponseData);
                    profile = Serializer.JsonDecode<PlayerItem>(claim.Profile.Properties);
                }
                catch (System.Exception)
                {
                    onComplete(GameLogicResult.Failure);
                    return;
                }

                // Update the server data
                ServerData.Parse(claim.Inventory, profile);

                Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile, StoreLocation.DailyBounty));
                DataTracker.Instance.OnRewardEarned(claim.Reward, StoreLocation.DailyBounty);

                onComplete(GameLogicResult.Success);
            });
        }

        /// <summary>
        /// Upgrades the given gear slot indices for the character in a single transaction.
        /// </summary>
        void IGameLogicService.EquipGearSetSlots(Character character, List<int> gearSetRequirementIndexes, System.Action<GameLogicResult> onComplete)
        {
            var serverItem = character.ServerItem;
            if (serverItem == null)
            {
                // Returns silently, with no callback, when the character has no server item.
                return;
            }

            ServiceRequestStoreGearSlotsUpgrade request = new ServiceRequestStoreGearSlotsUpgrade
            {
                Character_id = serverItem.Id,
                Gear_slot_indices = gearSetRequirementIndexes
            };

            string url = string.Format("{0}/store/transaction/gearslots/upgrade", EndpointUrl);
            var body = ThriftSerializer.Encode(request, ThriftFormat.Binary);

            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, body, response =>
            {
                if (!response.Succeeded)
                {
                    onComplete(GameLogicResult.Error);
                    return;
                }

                ServiceResponseStoreTransaction storeResponse = null;
                PlayerItem profile = null;

                try
                {
                    storeResponse = ThriftSerializer.Decode<ServiceResponseStoreTransaction>(response.ResponseData);
                    profile = Serializer.JsonDecode<PlayerItem>(storeResponse.Profile.Properties);
                }
                catch (System.Exception)
                {
                    onComplete(GameLogicResult.Failure);
                    return;
                }

                //Update the server data
                ServerData.Parse(storeResponse.Inventory, profile);

				// Reports under the GearSet location, the same one UpgradeGearSet uses.
				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile, StoreLocation.GearSet));

                onComplete(GameLogicResult.Success);

            });
        }

        /// <summary>
        /// Upgrades the character's whole gear set; it follows EquipGearSetSlots except that no
        /// slot indices are sent.
        /// </summary>
        void IGameLogicService.UpgradeGearSet(Character character, System.Action<GameLogicResult> onComplete)
        {
            var serverItem = character.ServerItem;
            if (serverItem == null)
            {
                return;
            }

            // Built from a ServiceRequestStoreCharacterUpgrade carrying only the character id,
            // which differs from the rarity upgrade request type.
            ServiceRequestStoreCharacterUpgrade request = new ServiceRequestStoreCharacterUpgrade
            {
                Character_id = serverItem.Id,
            };

            string url = string.Format("{0}/store/transaction/gearset/upgrade", EndpointUrl);
            var body = ThriftSerializer.Encode(request, ThriftFormat.Binary);

            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, body, response =>
            {
                if (!response.Succeeded)
                {
                    onComplete(GameLogicResult.Error);
                    return;
                }

                ServiceResponseStoreTransaction storeResponse = null;
                PlayerItem profile = null;

                try
                {
                    storeResponse = ThriftSerializer.Decode<ServiceResponseStoreTransaction>(response.ResponseData);
                    profile = Serializer.JsonDecode<PlayerItem>(storeResponse.Profile.Properties);
                }
                catch (System.Exception)
                {
                    onComplete(GameLogicResult.Failure);
                    return;
                }

                //Update the server data
                ServerData.Parse(storeResponse.Inventory, profile);

                // Sent only after Parse has run, and before the callback.
                Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile, StoreLocation.GearSet));

                onComplete(GameLogicResult.Success);

            });
        }

        #endregion
    }

    /// <summary>
    /// Plain container for encounter totals; the counts start at 0 and the reward fields at null
    /// until set.
    /// </summary>
    public class EncounterEndResult
    {
        public int TotalXpEarned = 0;
        public RewardItem RewardItem = null;
        public int ReputationEarned = 0;
        public RewardItem NewRankReward = null;
    }
}
