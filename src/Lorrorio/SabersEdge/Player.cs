/*
 * Holds one player's state and turns a finished encounter into credited rewards.
 * ReceiveRewardsForEncounter fills its result in the order the object initializer lists the
 * members. Reputation comes first, so rank-up currency is added to the inventory before loot. Next
 * the crew gets XP, then loot and bonus currency are credited. AddReputation calls itself to carry
 * leftover reputation across several ranks, adding each new rank's configured Reward along the
 * way. Progression, Crew and Inventory are used without null checks, so they must be assigned
 * before any reward method runs.
 */
namespace Lorrorio.SabersEdge
{
	using System.Collections.Generic;
	using Lorrorio.AssetBundles;
	using Lorrorio.SabersEdge.Data;
	using UnityEngine;
	using System;
	using System.Linq;
	using Lorrorio.SabersEdge.Store;
	using Lorrorio.Core;

	public class Player
	{
		public int LastDailyRewardIndex;
		public double DailyRewardLastClaimed;
		public double EnergyLastUpdated;
		public string TimeZone;

		public Player(string playerName)
		{
			this._id = playerName;
		}

		private string _id;
		protected PlayerInventory _inventory;
		protected PlayerCrew _crew;
		protected PlayerTracking _tracking;

		private PlayerProgression _progression;
		private List<FreeLootProgress> _freeLootProgress;
		private Dictionary<string, ActiveSubscriptionInfo> _subscriptions;
		private Dictionary<string, EncounterCompletion> _encounterCompletions;
		private Dictionary<string, double> _dailyBountyCompletionTimestamps;

		public string Id
		{
			get { return _id; }
		}

		public PlayerCrew Crew
		{
			get
			{
				return _crew;
			}
			set { _crew = value; }
		}

		public PlayerInventory Inventory
		{
			get
			{
				return _inventory;
			}
			set { _inventory = value; }
		}

		public PlayerTracking Tracking
		{
			get
			{
				return _tracking;
			}
			set { _tracking = value; }
		}

		public PlayerProgression Progression { get { return _progression; } set { _progression = value; } }
		public List<FreeLootProgress> FreeLootProgress { get { return _freeLootProgress; } set { _freeLootProgress = value; } }
		public Dictionary<string, ActiveSubscriptionInfo> Subscriptions { get { return _subscriptions; } set { _subscriptions = value; } }
		public Dictionary<string, EncounterCompletion> EncounterCompletions { get { return _encounterCompletions; } set { _encounterCompletions = value; } }
		public Dictionary<string, double> DailyBountyCompletionTimestamps { get { return _dailyBountyCompletionTimestamps; } set { _dailyBountyCompletionTimestamps = value; } }

		private bool _active;
		public bool Active
		{
			get { return _active; }
			set { _active = value; }
		}

		private bool _isDirty;
		public bool IsDirty
		{
			get { return _isDirty; }
		}

		public void SetDirty(bool dirty = true)
		{
			this._isDirty = dirty;
		}

		public Reward AddReputation(int rep)
		{
			Reward reward = new Reward(new Currency());

			if (rep == 0)
			{
				return reward;
			}

			// At max rank the gain is dropped and an empty reward is returned.
			if (_progression.Rank < DataManager.Instance.GameConfiguration.RewardsConfiguration.MaxRank)
			{
				int newRep = _progression.Reputation + rep;

				// Thresholds are cumulative totals. For example, at Rank 1 with Reputation 80, a
				// rank-2 total of 100 and rep 50, newRep is 130. Reputation is then set to 100 and
				// Rank becomes 2. The leftover 30 recurses and gives Reputation 130 if the rank-3
				// total is above that.
				int levelUpReputationThreshold = DataManager.Instance.DesignConfiguration.GetTotalReputationForRank(_progression.Rank + 1);

				if (newRep < levelUpReputationThreshold)
				{
					_progression.Reputation = newRep;
				}
				else
				{
					int remainingRep = newRep - levelUpReputationThreshold;
					_progression.Reputation = levelUpReputationThreshold;
					_progression.Rank++;

					RankConfiguration newRank = DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.FirstOrDefault(r => r.Rank == _progression.Rank);
					if (newRank != null && newRank.Reward != null)
					{
						reward += newRank.Reward;
					}

					// If the leftover is zero, the recursion returns at once with an empty reward.
					reward += AddReputation(remainingRep);

					return reward;
				}
			}
			return reward;

		}

		public PlayerEncounterRewardsInfo ReceiveRewardsForEncounter(EncounterCompletedResult result)
		{
			return new PlayerEncounterRewardsInfo()
			{
				ReputationReward = ReceiveReputationReward(result.Encounter),
				TotalXpEarned = ReceiveXpReward(result.Encounter),
				FightRewardItem = new RewardItem() { Reward = ReceiveLootedReward(result) },
				MultiplayerReward = ReceiveMultiplayerEventReward(result.Encounter)
			};
		}

		private int ReceiveXpReward(Encounter encounter)
		{
			// The total is MaxCharactersInFight times the per-character XP for the level, split by
			// integer division among the active characters. For example, 3 × 100 = 300 with 2
			// active gives 150 each. The full 300 is returned no matter how many are active, and
			// at least one active character is needed as a divisor.
			int totalXP = DataManager.Instance.GameConfiguration.EncounterConfiguration.MaxCharactersInFight * DataManager.Instance.DesignConfiguration.GetXpReward(encounter.LevelRating);
			int count = Crew.ActiveCharacters.Count();
			int XPGain = totalXP / count;
			Crew.AddXPGainToCrew(XPGain);

			return totalXP;
		}

		private Reward ReceiveLootedReward(EncounterCompletedResult result)
		{
			Reward reward = new Reward(new Currency());
			Encounter encounter = result.Encounter;

			// An encounter with no explicit Reward pays doubloons based on its level. Otherwise
			// its Reward is added to the empty base.
			if (encounter.Reward == null)
				reward.Currency.Doubloons = DataManager.Instance.DesignConfiguration.GetDoubloonsReward(encounter.LevelRating);
			else
				reward += encounter.Reward;

			Inventory.AddCurrency(reward.Currency, StoreLocation.EncounterReward);

			// Bonus gold and stone are credited separately under SpecialTiles. They are then
			// merged into the returned reward so the caller sees the combined total.
			Currency c = new Currency(result.BonusGoldAmount, result.BonusStoneAmount, 0);
			Inventory.AddCurrency(c, StoreLocation.SpecialTiles);
			reward.Currency += c;

			return reward;
		}

		private PlayerEncounterRewardsInfo.ReputationRewards ReceiveReputationReward(Encounter encounter)
		{
			// LevelRating is treated as 1-based, so level 1 reads index 0.
			int reputationGain = DataManager.Instance.GameConfiguration.EncounterConfiguration.ReputationRewardForEncounterLevel[encounter.LevelRating - 1];

			// PreviousReputation and PreviousRank are captured before NewRankRewardItem calls
			// AddReputation, because initializers run in the order written.
			PlayerEncounterRewardsInfo.ReputationRewards reward = new PlayerEncounterRewardsInfo.ReputationRewards()
			{
				PreviousReputation = _progression.Reputation,
				PreviousRank = _progression.Rank,
				Reputation = reputationGain,
				NewRankRewardItem = new RewardItem() { Reward = AddReputation(reputationGain) }
			};

			// Only the currency from any rank-up is credited here, since AddReputation itself
			// changes just the progression.
			Inventory.AddCurrency(reward.NewRankRewardItem.Currency, StoreLocation.ReputationLevel);

			return reward;
		}

		private int ReceiveMultiplayerEventReward(Encounter encounter)
		{
			// Reads the same per-level table as the reputation reward, but only returns the number
			// and credits nothing.
			int reputationGain = DataManager.Instance.GameConfiguration.EncounterConfiguration.ReputationRewardForEncounterLevel[encounter.LevelRating - 1];

			return reputationGain;
		}

		public void EnsureEquippedInInventory()
		{
			IEnumerable<Character> equippedInCrew = Crew.InCrewCharacters;

			// Calls SetAsMainPlayer on each character currently in the crew.
			foreach (Character ec in equippedInCrew)
			{
				ec.SetAsMainPlayer();
			}
		}
	}
}
