/*
 * Unlocks when a tutorial is done: its id resolves to a scenario type, whose ProgressIndex must be
 * among the completed tutorials.
 */
namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
    using UnityEngine;

    public class TutorialDone : BaseUnlockCondition
    {
        [SerializeField]
        private string _tutorialId;

        public override bool Test ()
        {
            var scenarioType = DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById(_tutorialId);

            // An unknown tutorial id counts as not done.
            if(scenarioType == null)
            {
                return false;
            }

            var index = scenarioType.ProgressIndex;

            if (DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Contains(index))
            {
                return true;
            }

            return false;
        }
    }
}
