/*
 * Ensures TransitionManager has an encounter to work with.
 */
using System.Collections;
using System.Linq;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

public class SceneDataLoadingBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        // An encounter that is already set is kept. Otherwise the one named
        // "Asset_Encounter_Default" is loaded from the data service.
        if (TransitionManager.Instance.Encounter == null)
        {
            var defaultEncounter = ServiceLocator.Get<IDataService>().Encounters.FirstOrDefault(e => e.Name == "Asset_Encounter_Default");
            TransitionManager.Instance.LoadEncounter(defaultEncounter);
        }

        yield return null;
    }
}
