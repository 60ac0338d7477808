/*
 * Completes a step after _count end-of-frame waits. The waits run as a Core Task that is started
 * on enable and stopped and cleared on disable.
 */
using System.Collections;
using Lorrorio.Core;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionSkipFrames : SuccessConditionBase
    {
        [SerializeField]
        private int _count;

        private Task _task;

        private IEnumerator Wait()
        {
            int i = 0;
            // With _count 3 the loop yields three times, and Finish runs after the third end of
            // frame. With 0 or less the loop is skipped entirely.
            while (i < this._count)
            {
                yield return new WaitForEndOfFrame();
                i++;
            }
            
            Finish();
            yield break;
        }

        private void OnEnable()
        {
            _task = new Task(Wait());
        }

        private void OnDisable()
        {
            if(_task != null)
            {
                _task.Stop();
                _task = null;
            }
        }
    }
}
