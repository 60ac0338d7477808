using System.Collections;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    /// <summary>
    /// Finishes once the world data reports that its events have arrived; it may finish on the
    /// first frame if they already have.
    /// </summary>
    public class SuccessConditionEventsReceived : SuccessConditionBase
    {
        private void OnEnable()
        {
            // Runs through Core.Task rather than StartCoroutine, and nothing keeps or stops the
            // task when this component is disabled.
            new Core.Task(CheckForEventsReceived());
        }

        /// <summary>
        /// Coroutine that waits for the world data events to be received before going to the next step
        /// Should be started on OnEnable
        /// </summary>
        private IEnumerator CheckForEventsReceived()
        {
            WorldDataComponent worldData = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
            // Checks once per frame with no time limit, so the step only advances once
            // HasReceivedEvents turns true.
            while (!worldData.HasReceivedEvents)
            {
                // wait some 
                yield return null;
            }

            Finish();

            yield break;
        }
    }
}
