using System.Collections;
using Lorrorio.Boot;
using UnityEngine;

/// <summary>
/// Frees what the previous scene left behind: the assets nothing uses any more, then the memory.
/// </summary>
public class CleanAssets : BaseBootStep
{
    public override IEnumerator Run()
    {
        AsyncOperation unload = Resources.UnloadUnusedAssets();
        while (!unload.isDone)
        {
            yield return null;
        }

        System.GC.Collect();
    }
}
