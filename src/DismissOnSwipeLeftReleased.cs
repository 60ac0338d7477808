/*
 * Adds up horizontal drag distance while the pointer is held and, on release, sends a
 * popup-dismissed message if the total drag went more than 25 units left.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class DismissOnSwipeLeftReleased : MonoBehaviour
{
    private const float kDistanceX = 25f;

    private float _x;

    private void OnPress(bool pressed)
    {
        if (pressed)
        {
            _x = 0;
        }
        else if (_x < -kDistanceX)
        {
            Messenger.Default.Send(new OnPopupDismissedEvent());
        }
    }

    private void OnDrag(Vector2 delta)
    {
        _x += delta.x;
    }
}
