using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
    /// <summary>
    /// Runs a sequence of tutorial steps: each child of _stepsRoot is one step, an inactive
    /// GameObject whose components are the step's actions and its success condition. SetStep
    /// activates a step, which runs its actions from their OnEnable; the step's
    /// EndTutorialStepCallback then calls StepDone, where the derived manager decides what follows.
    /// </summary>
    public abstract class TutorialStepManagerBase : MonoBehaviour
    {
        [SerializeField]
        protected GameObject _stepsRoot;

        protected GameObject _currentStepGO;

        protected int _currentStepIndex;

        private bool _activatingStep;

        private bool _endRequested;

        public abstract void StepDone();

        /// <summary>
        /// Makes child index of _stepsRoot the current step and activates it. A step that ends while
        /// it is being activated (a condition already met in its OnEnable) moves on once the
        /// activation is over.
        /// </summary>
        protected void SetStep(int index)
        {
            _currentStepIndex = index;
            _currentStepGO = _stepsRoot.transform.GetChild(index).gameObject;

            EndTutorialStepCallback callback = _currentStepGO.GetComponent<EndTutorialStepCallback>();
            if (callback == null)
            {
                callback = _currentStepGO.AddComponent<EndTutorialStepCallback>();
            }
            callback.Manager = this;

            _endRequested = false;
            _activatingStep = true;
            _currentStepGO.SetActive(true);
            _activatingStep = false;

            if (_endRequested)
            {
                _endRequested = false;
                StepDone();
            }
        }

        internal void EndStep(GameObject step)
        {
            if (step != _currentStepGO || !step.activeSelf)
            {
                return;
            }

            if (_activatingStep)
            {
                _endRequested = true;
                return;
            }

            StepDone();
        }
    }
}
