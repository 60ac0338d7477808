/*
 * UnityEvent type that passes the clicked card to its listeners.
 */
using UnityEngine.Events;

public class UICharacterCardClickedEvent : UnityEvent<UICharacterCardComponent>
{
}
