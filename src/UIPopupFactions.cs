/*
 * Faction popup that starts closed. Opening and closing toggle its object, grid input blocking and
 * back button registration, and send FactionPopupOpenedEvent or FactionPopupClosedEvent through
 * the default messenger.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class UIPopupFactions : MonoBehaviour, IBackButtonListener
{
    /// <summary>
    /// Explicit interface implementation, reachable only through IBackButtonListener.
    /// </summary>
    void IBackButtonListener.OnBackButton()
    {
        Close();
    }

    void Start()
    {
        // Closing at Start also sends one closed event.
        Close();
    }

    public void Open()
    {
        gameObject.SetActive(true);
        BlockGridInputs(true);
		Messenger.Default.Send(new FactionPopupOpenedEvent());
        BackButtonHandlerComponent.Instance.AddListener(this);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        BlockGridInputs(false);
        Messenger.Default.Send(new FactionPopupClosedEvent());
        BackButtonHandlerComponent.Instance.RemoveListener(this);
    }

    private void BlockGridInputs(bool enable)
    {
        InGameInputs comp = RegisterComponent.GetComponent<InGameInputs>("Grid");
        if(comp != null)
        {
            comp.BlockInputs(enable);
        }
    }
}
