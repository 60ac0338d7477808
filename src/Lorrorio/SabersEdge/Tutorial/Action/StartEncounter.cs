/*
 * When enabled, looks up the encounter by id and asks the encounter service to start it with the
 * player's active crew. Only on a success result does it play the current world music and load the
 * encounter.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class StartEncounter : MonoBehaviour
    {
        [SerializeField]
        private string _encounterId;

        private void OnEnable()
        {
            var encounter = ServiceLocator.Get<IDataService>().Encounters.FirstOrDefault(e => e.Id == _encounterId);

            ServiceLocator.Get<IEncounterService>().StartEncounter(encounter, DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters, result =>
            {
                if (result == EncounterServiceResult.Success)
                {
                    SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
                    TransitionManager.Instance.LoadEncounter(encounter, true);
                }
            });
        }
    }
}
