/*
 * When enabled, marks the tutorial step manager on the parent transform as complete, and does
 * nothing if the parent has none.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class MarkTutorialAsComplete : MonoBehaviour
    {
        private void OnEnable()
        {
            var t = transform.parent.GetComponent<TutorialStepManager>();

            if (t != null)
            {
                t.MarkAsComplete();
            }
        }
    }
}
