/*
 * Lists seven reward sources, numbered 0 to 6 from IAP.
 */
namespace Lorrorio.SabersEdge.Analytics
{
    public enum RewardLocation
    {
        IAP,
        LoopPack,
        EncounterReward,
        DailyReward,
        DailyBounty,
        MessageBox,
        ClaimReward
    }
}
