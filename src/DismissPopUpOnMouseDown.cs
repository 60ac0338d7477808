/*
 * Sends one popup-dismissed message on the first left mouse press, then disables itself so Update
 * stops polling.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

public class DismissPopUpOnMouseDown : MonoBehaviour
{
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Messenger.Default.Send(new OnPopupDismissedEvent());

            enabled = false;
        }
    }
}
