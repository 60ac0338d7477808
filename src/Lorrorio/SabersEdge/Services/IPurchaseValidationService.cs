using Lorrorio.IAP;
using Lorrorio.SabersEdge.Data;
using System;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Has a store purchase checked before its reward is granted; the reward comes back with
    /// Success.
    /// </summary>
    public interface IPurchaseValidationService
    {
        void Validate(PurchaseInfo info, IAPItem item, Action<PurchaseValidationResult, RewardItem> onComplete);
    }
}
