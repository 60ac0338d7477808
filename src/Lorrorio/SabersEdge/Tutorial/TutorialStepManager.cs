using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Tutorial.UnlockCondition;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
    /// <summary>
    /// One tutorial, the scenario type _tutorialId: its steps are the children of _stepsRoot (this
    /// object unless set), its unlock conditions the BaseUnlockCondition components on this object.
    /// An OnShowTutorialEvent makes it check them at once and keep checking them each frame after;
    /// when all pass, the tutorial is not completed yet and no other tutorial runs, it runs its
    /// steps in order, once. After the last step, or earlier through MarkAsComplete, the tutorial
    /// is recorded as completed.
    /// </summary>
    public class TutorialStepManager : TutorialStepManagerBase
    {
        private static TutorialStepManager _running;

        [SerializeField]
        private string _tutorialId;

        private bool _checking;

        private bool _started;

        private void Awake()
        {
            if (_stepsRoot == null)
            {
                _stepsRoot = gameObject;
            }
        }

        private void OnEnable()
        {
            Messenger.Default.Register<OnShowTutorialEvent>(this, OnShowTutorial);
        }

        private void OnDisable()
        {
            Messenger.Default.Unregister<OnShowTutorialEvent>(this, OnShowTutorial);
        }

        private void OnDestroy()
        {
            if (_running == this)
            {
                _running = null;
            }
        }

        private void OnShowTutorial(OnShowTutorialEvent evt)
        {
            _checking = true;
            TryStart();
        }

        private void Update()
        {
            if (_checking)
            {
                TryStart();
            }
        }

        private void TryStart()
        {
            // Without a player and the game data there is nothing to test yet.
            if (_started || _running != null || DataManager.Instance.CurrentPlayer == null || DataManager.Instance.ScenarioTypeDatabase == null || IsCompleted())
            {
                return;
            }

            foreach (BaseUnlockCondition condition in GetComponents<BaseUnlockCondition>())
            {
                if (!condition.Test())
                {
                    return;
                }
            }

            _started = true;
            _checking = false;
            _running = this;

            if (_stepsRoot.transform.childCount > 0)
            {
                SetStep(0);
            }
            else
            {
                EndTutorial();
            }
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
                EndTutorial();
            }
        }

        /// <summary>
        /// Records the tutorial as completed in the player's progression, saves the progression and
        /// sends TutorialCompletedEvent; a tutorial already recorded is left as it is. The steps
        /// that follow, if any, still run.
        /// </summary>
        public void MarkAsComplete()
        {
            ScenarioType scenarioType = DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById(_tutorialId);
            if (scenarioType == null)
            {
                Debug.LogError("[Tutorial] Unknown tutorial id: " + _tutorialId);
                return;
            }

            List<int> completed = DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted;
            if (completed.Contains(scenarioType.ProgressIndex))
            {
                return;
            }

            completed.Add(scenarioType.ProgressIndex);
            ServiceLocator.Get<ISaveGameService>().SavePlayerProgression(null);
            Messenger.Default.Send(new TutorialCompletedEvent(_tutorialId));
        }

        private bool IsCompleted()
        {
            ScenarioType scenarioType = DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById(_tutorialId);
            return scenarioType != null && DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Contains(scenarioType.ProgressIndex);
        }

        private void EndTutorial()
        {
            if (_running == this)
            {
                _running = null;
            }

            MarkAsComplete();
        }
    }
}
