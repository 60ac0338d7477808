/*
 * Loads Unity levels, first loading the asset bundle that holds a level when Unity can't load it
 * yet. Load, LoadAsync and LoadAdditive each run LoadFromBundles to completion, then call the
 * matching Application level load; LoadAsync also resets the back button handler first.
 * GetBundleForLevel maps a level name to a bundle: first by the fixed world scene list, then by
 * the region of the location whose Environment matches, or by a worldmap name fragment.
 * LoadBundleDependencies loads a bundle's dependencies before the bundle itself. CanLoad tells by
 * region, and by whether the second Caribbean bundle is loaded, whether a location's environment
 * can be loaded now.
 */
using System.Collections;
using System.Linq;
using Lorrorio.AssetBundles;
using Lorrorio.ContentManager;
using Lorrorio.Core;
using UnityEngine;

public class SceneLoader
{
    private static readonly string[] kWorldScenes = new string[]
    {
        Scene.AudioScene,
        Scene.MainGameScene,
        Scene.WorldGameScene,
        Scene.WorldLoaderScene,
        Scene.GatchaIntroScene,
        Scene.GatchaPremiumScene,
        Scene.GatchaRegularScene
    };

    private static readonly string[] kInitialCaribbeanScenes = new string[]
    {
        "scn_worldmap_caribbean",
        "scn_r02_s01_v01_day",
        "scn_r02_s01_v02_night",
        "scn_r02_s02_v01_day",
        "scn_r02_s02_v02_weather"
    };

    private static IEnumerator LoadFromBundles(string levelName)
    {
        bool shouldLoadBundle = false;

        // Bundle work happens only when Unity reports that the level can't be loaded yet.
        shouldLoadBundle = !Application.CanStreamedLevelBeLoaded(levelName);

        if (shouldLoadBundle)
        {
            var bundle = GetBundleForLevel(levelName);

            if (bundle != string.Empty)
            {
                // UI atlases are prepared, then the bundle and its dependencies are loaded, and
                // only then is the level asset requested from the bundle.
                var prepare = new Task(SingletonBehaviour<AtlasManager>.Instance.PrepareUI());
                while (prepare.Running)
                {
                    yield return null;
                }

                var load = new Task(LoadBundleDependencies(bundle));
                while (load.Running)
                {
                    yield return null;
                }

                ContentProvider.Instance.LoadBundledAsset(bundle, levelName, null);
            }
        }
    }

    public static IEnumerator Load(string levelName)
    {
        Task loadTask = new Task(LoadFromBundles(levelName));

        while (loadTask.Running)
        {
            yield return null;
        }

        // Application.LoadLevel replaces the open scenes rather than adding to them.
        Application.LoadLevel(levelName);
    }

    public static IEnumerator LoadAsync(string levelName)
    {
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.Reset();

        Task loadTask = new Task(LoadFromBundles(levelName));

        while (loadTask.Running)
        {
            yield return null;
        }

        var asyncLoad = Application.LoadLevelAsync(levelName);

        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Used for scenes that are added next to those already open, such as region and gacha scenes.
    /// </summary>
    public static IEnumerator LoadAdditive(string levelName)
    {
        Task loadTask = new Task(LoadFromBundles(levelName));

        while (loadTask.Running)
        {
            yield return null;
        }

        var asyncLoad = Application.LoadLevelAdditiveAsync(levelName);

        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// For example, "scn_r02_s01_v01_day" whose location is Caribbean lowercases into
    /// kInitialCaribbeanScenes and maps to CaribbeanScenes. Any other Caribbean environment, or a
    /// name containing "worldmap_caribbean" that isn't in that list, maps to CaribbeanScenes2.
    /// </summary>
    private static string GetBundleForLevel(string levelName)
    {
        if (kWorldScenes.Contains(levelName))
        {
            return BundleDependencies.WorldScenes;
        }

        var region = DataManager.Instance.LocationDatabase.Locations.FirstOrDefault(loc => levelName == loc.Environment);

        if ((region != null && region.Region == Lorrorio.SabersEdge.Data.RegionType.Caribbean) || levelName.ToLower().Contains("worldmap_caribbean"))
        {
            return kInitialCaribbeanScenes.Contains(levelName.ToLower()) ? BundleDependencies.CaribbeanScenes : BundleDependencies.CaribbeanScenes2;
        }

        region = DataManager.Instance.LocationDatabase.Locations.FirstOrDefault(loc => levelName == loc.Environment);

        if ((region != null && region.Region == Lorrorio.SabersEdge.Data.RegionType.Desert) || levelName.ToLower().Contains("worldmap_desert"))
        {
            return BundleDependencies.DesertScenes;
        }

        region = DataManager.Instance.LocationDatabase.Locations.FirstOrDefault(loc => levelName == loc.Environment);

        if ((region != null && region.Region == Lorrorio.SabersEdge.Data.RegionType.Empire) || levelName.ToLower().Contains("worldmap_europe"))
        {
            return BundleDependencies.EmpireScenes;
        }

        // A matched location whose region is none of the three is logged as an error. In every
        // fall-through case the level name itself is returned as the bundle id.
        if (region != null)
        {
            Debug.LogError(string.Format("{0} is not in the right bundle, should be in {1}'s bundle", levelName, region.Region.ToString()));
        }

        return levelName;
    }

    public static bool CanLoad(Lorrorio.SabersEdge.Data.Location location)
    {
        // Caribbean locations can load if their environment is among the initial scenes, or once
        // CaribbeanScenes2 is loaded. Desert and Empire locations can always load, and any other
        // region cannot.
        if (location.Region == Lorrorio.SabersEdge.Data.RegionType.Caribbean)
        {
            if (kInitialCaribbeanScenes.Contains(location.Environment.ToLower()))
            {
                return true;
            }

            if (AssetBundleManager.Instance.IsBundleLoaded(BundleDependencies.CaribbeanScenes2))
            {
                return true;
            }
        }
        else if (location.Region == Lorrorio.SabersEdge.Data.RegionType.Desert
            || location.Region == Lorrorio.SabersEdge.Data.RegionType.Empire)
        {
            return true;
        }

        return false;
    }

    private static IEnumerator LoadBundleDependencies(string bundle)
    {
        var requiredBundles = new System.Collections.Generic.List<string>();
        var dependencies = AssetBundleManager.Instance.FindDependentAssetBundleIdList(bundle);

        // An already loaded bundle adds nothing to the list, so its dependencies are not loaded
        // either. Otherwise the dependencies come first, in the order returned, followed by the
        // bundle.
        if (!AssetBundleManager.Instance.IsBundleLoaded(bundle))
        {
            if (dependencies != null && dependencies.Count() > 0)
            {
                requiredBundles.AddRange(dependencies);
            }

            requiredBundles.Add(bundle);
        }

        // Bundles load strictly one at a time, each awaited before the next starts.
        for (int i = 0; i < requiredBundles.Count; i++)
        {
            var load = new Task(AssetBundleManager.Instance.LoadAssetBundle(requiredBundles[i]));
            while (load.Running)
            {
                yield return null;
            }
        }
    }
}
