// Stand-in for NGUI's UICamera (NGUI plug-in): the component on the interface camera; NGUI's events reach the
// scripts as messages (OnClick, OnPress ...) that Notify sends to the touched object. No input is read.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>Sends an NGUI event message to the object, as a touch on its collider would: Notify(button, "OnClick", null).</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
