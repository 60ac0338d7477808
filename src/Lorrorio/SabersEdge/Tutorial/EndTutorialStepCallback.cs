using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
    /// <summary>
    /// Sits on a tutorial step; End tells the step manager that runs the step that it is done. The
    /// manager binds itself to the callback when it starts the step, adding one if the step has none.
    /// </summary>
    public class EndTutorialStepCallback : MonoBehaviour
    {
        private TutorialStepManagerBase _manager;

        internal TutorialStepManagerBase Manager
        {
            set { _manager = value; }
        }

        /// <summary>
        /// Does nothing unless this step is the one its manager is running, so a late or repeated
        /// call cannot end a later step.
        /// </summary>
        public void End()
        {
            if (_manager == null)
            {
                Debug.LogWarning("[Tutorial] Step " + name + " ended but no step manager runs it");
                return;
            }

            _manager.EndStep(gameObject);
        }
    }
}
