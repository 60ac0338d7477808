/*
 * On click, plays the tap sound effect and then broadcasts a popup-dismissed message through the
 * default messenger.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class DismissPopUpOnClick : MonoBehaviour
{
    private void OnClick()
    {
        var soundEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Tap");
        soundEvent.SendSFXEvent();

        Messenger.Default.Send(new OnPopupDismissedEvent());
    }
}
