using UnityEngine.Events;

/// <summary>
/// Raised by the character list when its first ordering button (faction, class, recruited) is
/// clicked.
/// </summary>
public class UICharacterScreenListOrderAEvent : UnityEvent
{
}
