/*
 * Completes a step once a given tutorial is done. On enable it checks the player's completed set
 * for that tutorial's progress index and finishes at once if it is there; otherwise it waits for a
 * TutorialCompletedEvent with the same id.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionTutorialCompleted : SuccessConditionBase
    {
        [SerializeField]
        private string _tutorialId;

        void OnEnable()
        {
            // Completion is stored by ProgressIndex, so the string id is first mapped through the
            // scenario type database.
            ScenarioType scenarioType = DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById(_tutorialId);
            int index = scenarioType.ProgressIndex;
            if (DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Contains(index))
            {
                Finish();
            }
            else
            {
                Messenger.Default.Register<TutorialCompletedEvent>(this, OnTutorialCompleted);
            }
        }

        private void OnTutorialCompleted(TutorialCompletedEvent evt)
        {
            if(evt.TutorialId == _tutorialId)
            {
                Finish();
                Messenger.Default.Unregister<TutorialCompletedEvent>(this, OnTutorialCompleted);
            }
        }

        private void OnDestroy()
        {
            // Removes every registration this recipient holds.
            Messenger.Default.Unregister(this);
        }
    }
}
