using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.Core;

/// <summary>
/// Points the content provider at the content services. Once the required content is in place
/// (LoadAssetBundles) the provider stays initialised, and later boots leave it as it is.
/// </summary>
public class InitializeContentProvider : BaseBootStep
{
    public override IEnumerator Run()
    {
        if (ContentProvider.Instance.CurrentState == ContentProvider.State.Initialized)
        {
            yield break;
        }

        Task init = new Task(ContentProvider.Instance.Init());
        while (init.Running)
        {
            yield return null;
        }
    }
}
