/*
 * A step manager whose steps are the children of one of several roots chosen at run time.
 * StartPath selects the root by index and calls SetStep(0). StepDone deactivates the current step
 * and moves to the next child, ending through EndTutorialStepCallback once the children run out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class TutorialForking : TutorialStepManagerBase
    {
        [SerializeField]
        private List<GameObject> _paths;

        public void StartPath(int pathIndex)
        {
            _stepsRoot = _paths[pathIndex];

            SetStep(0);
        }

        public override void StepDone()
        {
            _currentStepGO.SetActive(false);
            ++_currentStepIndex;
            if (_stepsRoot.transform.childCount > _currentStepIndex)
            {
                SetStep(_currentStepIndex);
            }
            else
            {
                // find callback
                gameObject.GetComponent<EndTutorialStepCallback>().End();
            }
        }
    }
}
