/*
 * Carries what ReceiveRewardsForEncounter reports. ReputationRewards records the rank and
 * reputation before the gain, the gain itself and any rank-up reward.
 */
namespace Lorrorio.SabersEdge
{
	using Lorrorio.Core;
	using Lorrorio.SabersEdge.Data;

	public class PlayerEncounterRewardsInfo
	{
		public class ReputationRewards
		{
			public int PreviousReputation;
			public int PreviousRank;
			public int Reputation;
			public RewardItem NewRankRewardItem;
		}

		public int TotalXpEarned;
		public RewardItem FightRewardItem;
		public ReputationRewards ReputationReward;
		public Currency BonusCurrency;
		public int MultiplayerReward;

	}
}
