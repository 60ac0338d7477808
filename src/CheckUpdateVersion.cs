using System;
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Services;
using Lorrorio.Social;

/// <summary>
/// Asks the server whether this build may still be played. The boot goes on only when it may. A build that must be updated stops at a popup whose button opens the
/// game's page in the store; a check that fails offers a retry.
/// </summary>
public class CheckUpdateVersion : BaseBootStep
{
    private bool _upToDate;

    public override IEnumerator Run()
    {
        CheckVersion();

        while (!_upToDate)
        {
            yield return null;
        }
    }

    private void CheckVersion()
    {
        ServiceLocator.Get<IVersionService>().CheckVersion(result =>
        {
            switch (result)
            {
                case VersionServiceResult.UpToDate:
                    _upToDate = true;
                    break;
                case VersionServiceResult.MandatoryUpdate:
                    ShowMandatoryUpdatePopup();
                    break;
                default:
                    ConnectionPopupHandler.ShowConnectionFailedPopup(CheckVersion);
                    break;
            }
        });
    }

    /// <summary>
    /// The popup has no close button. Its button opens the store page and asks again, so the popup
    /// comes back for as long as the server wants the update.
    /// </summary>
    private void ShowMandatoryUpdatePopup()
    {
        UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
        Action onUpdateClicked = () =>
        {
            RateMyApp.ShowUI();
            CheckVersion();
        };
        popup.CenterButtonClicked += onUpdateClicked;
        popup.Open(PopupMessage.MandatoryUpdateTitle, PopupMessage.MandatoryUpdateMessage, PopupMessage.MandatoryUpdateButton, false, false);
    }
}
