// Stand-in for NGUI's UIEventTrigger (NGUI plug-in): runs its onPress list when the object is pressed and its
// onRelease list when released (the OnPress message that UICamera sends).
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();

    private void OnPress(bool pressed)
    {
        EventDelegate.Execute(pressed ? onPress : onRelease);
    }
}
