/*
 * Unlocks once any current daily bounty is claimed; an empty bounty list gives false.
 */
using Lorrorio.SabersEdge.Data;
using System.Linq;

namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
    public class AnyDailyBountyClaimed : BaseUnlockCondition
    {
        public override bool Test()
        {
            return SingletonBehaviour<DailyBountiesManager>.Instance.CurrentDailyBounties
                .Any(b => b.Claimed);
        }
    }
}
