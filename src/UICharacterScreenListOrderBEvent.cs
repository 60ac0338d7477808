using UnityEngine.Events;

/// <summary>
/// Raised by the character list when its second ordering button (name, power, rarity) is clicked.
/// </summary>
public class UICharacterScreenListOrderBEvent : UnityEvent
{
}
