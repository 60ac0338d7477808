/*
 * Instantiates the WorldData prefab from the world assets bundle unless an object named
 * "WorldData" already exists, so repeated runs create no duplicate.
 */
using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using UnityEngine;

public class SceneDataInitializationBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        if (GameObject.Find("WorldData") == null)
        {
            Object.Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Tech/Prefabs/WorldData", null));
        }

        yield return null;
    }
}
