/*
 * Unlocks at or above a configured rank: with _rank 5, a rank of 5 passes.
 */
namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
    using UnityEngine;

    public class PlayerRankReached : BaseUnlockCondition 
    {
        [SerializeField]
        private int _rank;

        public override bool Test ()
        {
            return DataManager.Instance.CurrentPlayer.Progression.Rank >= _rank;
        }
    }
}
