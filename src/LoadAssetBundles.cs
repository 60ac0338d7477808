using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;

/// <summary>
/// Brings the content the game needs before it can start up to date and loads the world scenes'
/// bundles. Done once: the content provider then stays initialised. A failed update offers a retry,
/// and the boot waits until one succeeds.
/// </summary>
public class LoadAssetBundles : BaseBootStep
{
    private bool _done;

    public override IEnumerator Run()
    {
        if (ContentProvider.Instance.CurrentState == ContentProvider.State.Initialized)
        {
            yield break;
        }

        UpdateRequiredContent();

        while (!_done)
        {
            yield return null;
        }
    }

    private void UpdateRequiredContent()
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
                ConnectionPopupHandler.ShowConnectionFailedPopup(UpdateRequiredContent);
            }
        };

        ContentProvider.Instance.UpdateRequiredContent(contentUpdateEvents);
    }
}
