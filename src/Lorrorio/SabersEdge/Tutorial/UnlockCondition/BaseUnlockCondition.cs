/*
 * Component whose Test reports whether a tutorial unlock condition holds.
 */
namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
    using UnityEngine;

    public abstract class BaseUnlockCondition : MonoBehaviour
    {
        public abstract bool Test();
    }
}
