using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    /// <summary>
    /// A condition that ends the tutorial step it sits on (or under) when it calls Finish. The
    /// derived conditions do their own listening while enabled, that is while their step runs.
    /// </summary>
    public abstract class SuccessConditionBase : MonoBehaviour
    {
        /// <summary>
        /// Ends the step through its EndTutorialStepCallback. Safe to call more than once: calls
        /// after the step has ended, or from a step that is not running, do nothing.
        /// </summary>
        protected void Finish()
        {
            EndTutorialStepCallback callback = GetComponentInParent<EndTutorialStepCallback>();
            if (callback == null)
            {
                Debug.LogWarning("[Tutorial] " + GetType().Name + " on " + name + " finished outside any tutorial step");
                return;
            }

            callback.End();
        }
    }
}
