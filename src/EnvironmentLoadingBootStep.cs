/*
 * Loads the current region's scene bundle when it isn't loaded yet, then loads the encounter
 * environment, waiting on each coroutine frame by frame.
 */
using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.ContentManager;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

public class EnvironmentLoadingBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        var region = DataManager.Instance.CurrentPlayer.Progression.CurrentRegion;

        // When the region's scene bundle is already loaded, region loading is skipped and the step
        // goes straight to the environment.
        if (!AssetBundleManager.Instance.IsBundleLoaded(BundleDependencies.SceneBundleForRegion(region)))
        {
            var loading = new Task(ContentProvider.Instance.LoadRegion(region));

            while (loading.Running)
            {
                yield return null;
            }
        }

        var loadEnvironmenet = new Task(TransitionManager.Instance.LoadEncounterEnvironment());

        while (loadEnvironmenet.Running)
        {
            yield return null;
        }
    }
}
