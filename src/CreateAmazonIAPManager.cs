using System.Collections;
using Lorrorio.Boot;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

/// <summary>
/// On an Amazon build, makes the object that the Amazon IAP plug-in's answers reach, kept across scene loads;
/// later boots find it. Other stores need none.
/// </summary>
public class CreateAmazonIAPManager : BaseBootStep
{
    public override IEnumerator Run()
    {
        if (BuildInfo.AppStoreId == StoreId.Amazon && Object.FindObjectOfType<AmazonIAPManager>() == null)
        {
            var manager = new GameObject("AmazonIAPManager");
            manager.AddComponent<AmazonIAPManager>();
            Object.DontDestroyOnLoad(manager);
        }

        yield break;
    }
}
