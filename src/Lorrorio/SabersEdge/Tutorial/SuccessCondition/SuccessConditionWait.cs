/*
 * Completes a step after _seconds of scaled time. A coroutine is started by name on enable and
 * stopped by name on disable, so the full wait restarts on the next enable.
 */
using UnityEngine;
using System.Collections;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionWait : SuccessConditionBase
    {
        [SerializeField]
        private float _seconds;

        IEnumerator Wait()
        {
            yield return new WaitForSeconds(_seconds);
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
