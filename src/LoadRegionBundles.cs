using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;

/// <summary>
/// Brings the content of the player's current region up to date and loads it (the provider skips a
/// region already loaded, and the Caribbean in the first sessions). A failed update offers a retry,
/// and the boot waits until one succeeds.
/// </summary>
public class LoadRegionBundles : BaseBootStep
{
    private bool _done;

    public override IEnumerator Run()
    {
        UpdateRegionContent(DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);

        while (!_done)
        {
            yield return null;
        }
    }

    private void UpdateRegionContent(RegionType region)
    {
        ContentUpdateEvents contentUpdateEvents = new ContentUpdateEvents();
        contentUpdateEvents.OnComplete = succeeded =>
        {
            if (succeeded)
            {
                _done = true;
            }
            else
            {
                ConnectionPopupHandler.ShowConnectionFailedPopup(() => UpdateRegionContent(region));
            }
        };

        ContentProvider.Instance.UpdateRegionContent(region, contentUpdateEvents);
    }
}
