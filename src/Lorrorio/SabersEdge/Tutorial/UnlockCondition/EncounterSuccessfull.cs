/*
 * Unlocks once the player has completed the configured encounter of the configured quest.
 */
namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
    using Lorrorio.SabersEdge.Data;
    using UnityEngine;
    using System.Linq;

    public class EncounterSuccessfull : BaseUnlockCondition
    {
        [SerializeField]
        private string _questId;

        [SerializeField]
        private string _encounterId;
        
        private Encounter _encounter;

        public override bool Test ()
        {
            // The lookup repeats on every call until the encounter is found, and then it is
            // cached; with duplicate ids, the first match wins.
            if(_encounter == null)
            {
                var quest = DataManager.Instance.QuestDatabase.Quests.Where (c => c.Id == _questId).FirstOrDefault();

                if(quest != null)
                {
                    _encounter = quest.Encounters.Where (c => c.Id == _encounterId).FirstOrDefault();
                }
            }

            // A missing quest or encounter counts as not unlocked.
            if(_encounter == null)
            {
                return false;
            }

            return DataManager.Instance.CurrentPlayer.Progression.IsEncounterCompleted(_encounter);
        }
    }
}
