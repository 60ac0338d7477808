/*
 * Completes a step only when other code calls the public Success method.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionWaitForMessage : SuccessConditionBase
    {
        public void Success()
        {
            Finish();
        }
    }
}
