using System.Collections;
using Lorrorio.Boot;
using Lorrorio.Unity.BuildTools;

/// <summary>
/// Reports the app's launch to AppsFlyer, the install attribution that also receives the
/// purchases (DataTracker), once per run of the game.
/// </summary>
public class MobileAppTracking : BaseBootStep
{
    private static bool _launchTracked;

    public override IEnumerator Run()
    {
        if (!_launchTracked)
        {
            _launchTracked = true;
            AppsFlyer.setAppID(BuildInfo.BundleBuildIdentifier);
            AppsFlyer.trackAppLaunch();
        }

        yield break;
    }
}
