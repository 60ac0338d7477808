// Stands in for the game's server: what every handler works with (game data, the player, the clock, the
// settings, the stores' ledger, the random draws) and the parts its answers share.
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.GameServer
{
    public class ServerContext
    {
        public ServerContext(GameDataCatalog data, PlayerState state, ServerClock clock, ServerSettings settings, BillingLedger billing, Random random)
        {
            Data = data;
            State = state;
            Clock = clock;
            Settings = settings;
            Billing = billing;
            Random = random;
            Granter = new RewardGranter(data, state, random);
        }

        public GameDataCatalog Data { get; private set; }
        public PlayerState State { get; private set; }
        public ServerClock Clock { get; private set; }
        public ServerSettings Settings { get; private set; }
        public BillingLedger Billing { get; private set; }
        public Random Random { get; private set; }
        public RewardGranter Granter { get; private set; }

        /// <summary>
        /// Makes the player a new one: the game configuration's default currency, nothing owned but
        /// the settings' starting characters, nothing done, and the game data's events running without
        /// an end (but the Facebook one, which the game adds itself).
        /// </summary>
        public void StartNewPlayer()
        {
            State.ResetPlayer(Data.DefaultCurrency);
            State.EnergyLastUpdated = ServerClock.ToMilliseconds(Clock.Now);
            foreach (string characterId in Settings.StartingCharacterIds)
            {
                Character template = Data.GetCharacter(characterId);
                if (template == null || State.FindCharacterByStaticId(characterId) != null)
                {
                    continue;
                }

                CharacterItem character = CharacterFactory.NewLocked(template, Data);
                character.CrewState = CharacterCrewState.InFight;
                ((IServerSyncable)character).ServerItem = State.NewServerItem();
                State.Characters.Add(character);
            }

            State.Events.SingleplayerEventList = Data.ServerEventIds
                .Select(id => new SingleplayerEvent { EventId = id, EventDefinitionId = id })
                .ToList();
        }

        public ServerProfile Profile()
        {
            UpdateEnergy();
            return ProfileEncoder.ToServerProfile(State);
        }

        /// <summary>
        /// Keeps the energy as the server's timer does: an energy changed since the last look changed now;
        /// else one point comes back each GameplayConfiguration.EnergyRegenerationRateInSeconds since
        /// EnergyLastUpdated, up to the rank's MaxEnergyValue.
        /// </summary>
        public void UpdateEnergy()
        {
            double now = ServerClock.ToMilliseconds(Clock.Now);
            GameplayConfiguration gameplay = Data.GameplayConfiguration;
            RankConfiguration rank = Data.GetRank(State.Rank);
            if (State.Wallet.Energy != State.EnergyAtLastUpdate)
            {
                State.EnergyLastUpdated = now;
            }
            else if (gameplay != null && rank != null && gameplay.EnergyRegenerationRateInSeconds > 0)
            {
                double period = gameplay.EnergyRegenerationRateInSeconds * 1000.0;
                int points = Math.Min((int)((now - State.EnergyLastUpdated) / period), rank.MaxEnergyValue - State.Wallet.Energy);
                if (points > 0)
                {
                    State.Wallet.Energy += points;
                    State.EnergyLastUpdated += points * period;
                }
            }
            State.EnergyAtLastUpdate = State.Wallet.Energy;
        }

        /// <summary>
        /// The whole inventory as the game's ServerItems.
        /// </summary>
        public List<ServerItem> Inventory()
        {
            return InventoryCodec.Encode(State);
        }

        public ServiceResponseStoreTransaction Transaction()
        {
            return new ServiceResponseStoreTransaction { Profile = Profile(), Inventory = Inventory() };
        }

        public ServiceResponseClaimReward Claim(RewardItem reward)
        {
            return new ServiceResponseClaimReward { Reward = reward, Profile = Profile(), Inventory = Inventory() };
        }
    }
}
