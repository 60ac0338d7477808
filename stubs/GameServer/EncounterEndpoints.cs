// Stands in for the game's server: the encounter's start (its energy is taken, the encounter and crew kept),
// the crew's deaths and its end (a victory's rewards: the encounter's reward, the looted bonus, XP for the
// crew and reputation with the rank rewards it reaches, and the encounter's completion).
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.GameServer
{
    public class EncounterEndpoints
    {
        private readonly ServerContext _context;

        public EncounterEndpoints(ServerContext context)
        {
            _context = context;
        }

        public void Register(Router router)
        {
            router.Add("POST", "/encounter/start", true, StartEncounter);
            router.Add("POST", "/encounter/death", true, CharacterDeath);
            router.Add("POST", "/encounter/end", true, EndEncounter);
        }

        /// <summary>
        /// Takes the encounter's energy cost and keeps the encounter and the crew's characters the player
        /// owns; a start while another runs replaces it. 406 when the energy is short (nothing is taken), 400
        /// for an encounter neither the game data nor a registered opponent holds.
        /// </summary>
        private ServerResponse StartEncounter(ServerRequest request)
        {
            ServiceRequestEncounterStart message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            Encounter encounter = FindEncounter(message.Encounter_id);
            if (encounter == null)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            PlayerState state = _context.State;
            if (state.Wallet.Energy < encounter.EnergyCost)
            {
                return ServerResponse.Status(ServerResponse.StatusNotAcceptable);
            }

            state.Wallet.Energy -= encounter.EnergyCost;
            state.CurrentEncounterId = encounter.Id;
            state.EncounterCrewIds.Clear();
            state.EncounterDeadCharacterIds.Clear();
            if (message.Character_ids != null)
            {
                state.EncounterCrewIds.AddRange(message.Character_ids.Where(id => state.FindCharacter(id) != null).Distinct());
            }

            return ServerResponse.Ok(_context.Transaction());
        }

        /// <summary>
        /// Notes the fall of one of the running encounter's crew; 409 when no encounter runs, 400 for a
        /// character not in its crew.
        /// </summary>
        private ServerResponse CharacterDeath(ServerRequest request)
        {
            ServiceRequestEncounterCharacterDeath message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            PlayerState state = _context.State;
            if (state.CurrentEncounterId == null)
            {
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }
            if (!state.EncounterCrewIds.Contains(message.Character_id))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            if (!state.EncounterDeadCharacterIds.Contains(message.Character_id))
            {
                state.EncounterDeadCharacterIds.Add(message.Character_id);
            }

            return ServerResponse.Ok();
        }

        /// <summary>
        /// Ends the running encounter. A rating above 0 is a victory, granting as the game's
        /// Player.ReceiveRewardsForEncounter does: the encounter's reward (or, without one, the design
        /// configuration's doubloons for its level rating) and the looted bonus; the design configuration's
        /// XP for the level rating times the fight's crew size, shared evenly by the crew; and the encounter
        /// configuration's reputation for the level rating, with the reward of each rank it reaches; the
        /// completion is recorded. A defeat grants nothing. 409 when no encounter runs.
        /// </summary>
        private ServerResponse EndEncounter(ServerRequest request)
        {
            ServiceRequestEncounterEnd message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            PlayerState state = _context.State;
            Encounter encounter = FindEncounter(state.CurrentEncounterId);
            if (encounter == null)
            {
                return ServerResponse.Status(ServerResponse.StatusConflict);
            }

            List<string> crewIds = state.EncounterCrewIds.ToList();
            state.CurrentEncounterId = null;
            state.EncounterCrewIds.Clear();
            state.EncounterDeadCharacterIds.Clear();

            var answer = new ServiceResponseEncounterEnd
            {
                Reward = RewardGranter.NewRewardItem(null),
                New_rank_reward = RewardGranter.NewRewardItem(null),
                Total_xp_earned = 0,
                Reputation_earned = 0
            };

            if (message.Rating > 0)
            {
                answer.Reward = _context.Granter.Grant(EncounterReward(encounter));
                state.Wallet.Add(message.Bonus_looted_currency);
                answer.Total_xp_earned = GrantXp(encounter, crewIds);
                answer.Reputation_earned = ReputationFor(encounter);
                answer.New_rank_reward = AddReputation(answer.Reputation_earned);
                RecordCompletion(encounter.Id, message.Rating, answer.Reward.CharacterShardItems.Count > 0);
            }

            answer.Profile = _context.Profile();
            answer.Inventory = _context.Inventory();
            return ServerResponse.Ok(answer);
        }

        /// <summary>
        /// Keeps the encounter's completion with its best rating, and the server date of its reward's last
        /// character loot.
        /// </summary>
        private void RecordCompletion(string encounterId, int rating, bool characterLooted)
        {
            EncounterCompletion completion;
            if (!_context.State.EncounterCompletions.TryGetValue(encounterId, out completion))
            {
                completion = new EncounterCompletion();
                _context.State.EncounterCompletions[encounterId] = completion;
            }

            completion.Rating = System.Math.Max(completion.Rating, rating);
            if (characterLooted)
            {
                completion.LastRewardCharacterLootTimestamp = ServerClock.ToMilliseconds(_context.Clock.Now);
            }
        }

        /// <summary>
        /// An encounter of the game data, or a multiplayer fight against an opponent registered for an event: its
        /// id is the opponent's player id, it is rated by the opponent's reputation level and costs no energy.
        /// </summary>
        private Encounter FindEncounter(string id)
        {
            Encounter encounter = _context.Data.GetEncounter(id);
            if (encounter != null)
            {
                return encounter;
            }

            Match opponent = _context.State.RegisteredMatches.Values.SelectMany(matches => matches).FirstOrDefault(match => match.PlayerId == id);
            return opponent == null ? null : new Encounter { Id = id, LevelRating = opponent.ReputationLevel };
        }

        private Reward EncounterReward(Encounter encounter)
        {
            Reward reward = _context.Data.GetReward(encounter.RewardId);
            if (reward != null)
            {
                return reward;
            }

            ConfigurationItem item = DesignItem(encounter.LevelRating);
            return new Reward { Currency = new Currency(item == null ? 0 : item.EncounterDoubloonReward, 0) };
        }

        /// <summary>
        /// Each crew character gets the same share (integer division), up to the player's rank's level cap;
        /// answers the whole pool, as the game shows it.
        /// </summary>
        private int GrantXp(Encounter encounter, List<string> crewIds)
        {
            EncounterConfiguration configuration = _context.Data.EncounterConfiguration;
            ConfigurationItem item = DesignItem(encounter.LevelRating);
            if (configuration == null || item == null)
            {
                return 0;
            }

            int totalXp = configuration.DefaultMaxCharactersInFight * item.EncounterExperienceReward;
            List<CharacterItem> crew = crewIds.Select(id => _context.State.FindCharacter(id)).Where(character => character != null).ToList();
            if (crew.Count == 0)
            {
                return totalXp;
            }

            int share = totalXp / crew.Count;
            int levelCap = _context.Data.GetCharacterLevelCap(_context.State.Rank);
            foreach (CharacterItem character in crew)
            {
                CharacterFactory.AddXp(character, share, levelCap, _context.Data);
            }

            return totalXp;
        }

        private int ReputationFor(Encounter encounter)
        {
            EncounterConfiguration configuration = _context.Data.EncounterConfiguration;
            int index = encounter.LevelRating - 1;
            if (configuration == null || configuration.ReputationRewardForEncounterLevel == null
                || index < 0 || index >= configuration.ReputationRewardForEncounterLevel.Count)
            {
                return 0;
            }

            return configuration.ReputationRewardForEncounterLevel[index];
        }

        /// <summary>
        /// Adds the reputation to the player's progression (a running total, as the game's
        /// Player.AddReputation keeps it), moving up each rank whose total it reaches while a next rank is
        /// configured, and grants those ranks' rewards; answers what they gave.
        /// </summary>
        private RewardItem AddReputation(int reputation)
        {
            PlayerState state = _context.State;
            if (state.Progression == null)
            {
                state.Progression = new PlayerProgressionItem { Rank = state.Rank, Reputation = 0 };
            }

            PlayerProgressionItem progression = state.Progression;
            progression.Rank = state.Rank;
            progression.Reputation += reputation;

            RewardItem granted = RewardGranter.NewRewardItem(null);
            var currency = new Currency();
            DesignConfiguration design = _context.Data.DesignConfiguration;
            while (reputation > 0 && design != null && design.ConfigurationItems != null)
            {
                RankConfiguration next = _context.Data.GetRank(progression.Rank + 1);
                if (next == null || progression.Reputation < design.GetTotalReputationForRank(progression.Rank + 1))
                {
                    break;
                }

                progression.Rank++;
                RewardItem rankReward = _context.Granter.Grant(_context.Data.GetReward(next.RewardId));
                Currency rankCurrency = rankReward.Reward.Currency;
                if ((object)rankCurrency != null)
                {
                    currency.Doubloons += rankCurrency.Doubloons;
                    currency.Stones += rankCurrency.Stones;
                    currency.Energy += rankCurrency.Energy;
                }
                granted.CharacterShardItems.AddRange(rankReward.CharacterShardItems);
                granted.GearItems.AddRange(rankReward.GearItems);
                granted.XpPacksItems.AddRange(rankReward.XpPacksItems);
            }

            granted.Reward = new Reward { Currency = currency };
            return granted;
        }

        private ConfigurationItem DesignItem(int levelRating)
        {
            DesignConfiguration design = _context.Data.DesignConfiguration;
            ConfigurationItem item;
            if (design == null || design.ConfigurationItems == null || !design.ConfigurationItems.TryGetValue(levelRating, out item))
            {
                return null;
            }

            return item;
        }
    }
}
