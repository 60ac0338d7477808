/*
 * Skips store validation and grants the item's reward straight through the IGameLogicService found
 * in ServiceLocator; the purchase info is not read.
 */
using System;
using Lorrorio.Core;
using Lorrorio.IAP;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Services
{
    public class MockPurchaseValidationService : IPurchaseValidationService
    {
        void IPurchaseValidationService.Validate(PurchaseInfo info, IAPItem item, Action<PurchaseValidationResult, RewardItem> onComplete)
        {
            ServiceLocator.Get<IGameLogicService>().ClaimReward(item.RewardId, (result, rewardItem) =>
            {
                // Any result other than Success from ClaimReward becomes Error, never Failure, and
                // drops the reward.
                if (result == GameLogicResult.Success)
                {
                    onComplete(PurchaseValidationResult.Success, rewardItem);
                }
                else
                {
                    onComplete(PurchaseValidationResult.Error, null);
                }
            });
        }
    }
}
