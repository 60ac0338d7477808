/*
 * Moves the HUD down to y -722 while the tactical top-down view is on, and puts it back at its
 * starting y when the view is off.
 */
using UnityEngine;

public class InGameHudComponent : MonoBehaviour
{
    float _origY;

    void Start()
    {
        _origY = transform.localPosition.y;
        ECameraEvents.TacticalViewEvent += OnTacticalView;

        RegisterComponent.GetGameObject("HudBackground").transform.parent = transform;
    }

    void OnDestroy()
    {
        // Removes the handler so the static event stops calling this destroyed HUD.
        ECameraEvents.TacticalViewEvent -= OnTacticalView;
    }

    void OnTacticalView(bool topDown)
    {
        transform.localPosition = new Vector3(transform.localPosition.x, topDown ? -722 : _origY, transform.localPosition.z);
    }
}
