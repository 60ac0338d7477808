/*
 * Completes a step after _frames frames, counting one frame per yield in a coroutine that is
 * restarted by name on each enable.
 */
using UnityEngine;
using System.Collections;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionWaitFrames : SuccessConditionBase
    {
        [SerializeField]
        private int _frames;

        IEnumerator Wait()
        {
            int i = 0;
            // With _frames 0 the loop is skipped, and Finish runs inside the StartCoroutine call
            // itself.
            while(i < this._frames)
            {
                yield return null;
                i++;
            }
            Finish();
        }

        void OnEnable()
        {
            StartCoroutine("Wait");
        }

        void OnDisable()
        {
            StopCoroutine("Wait");
        }
    }
}
