using Lorrorio.SabersEdge.Data;
using System;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Store selections, rewards and character upgrades decided by the server.
    /// </summary>
    public interface IGameLogicService
    {
        void RetrieveLootPacksInfo(IEnumerable<LootPack> packs, Action<GameLogicResult, IEnumerable<StoreLootpack>> onComplete);
        void RetrieveIAPInfo(IEnumerable<IAPItem> items, Action<GameLogicResult, IEnumerable<StoreIAP>> onComplete);
        /// <summary>
        /// Reports the daily reward index, the time it was last claimed and the new currency.
        /// </summary>
        void RetrieveDailyReward(Action<GameLogicResult, int, double, Currency> onComplete);
        void CharacterUpgrade(Character character, Action<GameLogicResult> onComplete);
        void ClaimReward(string rewardId, Action<GameLogicResult, RewardItem> onComplete);
        void ClaimDailyBountyReward(string bountyId, Action<GameLogicResult> onComplete);
        void EquipGearSetSlots(Character character, List<int> gearSetRequirementIndexes, Action<GameLogicResult> onComplete);
        void UpgradeGearSet(Character character, Action<GameLogicResult> onComplete);
    }
}
