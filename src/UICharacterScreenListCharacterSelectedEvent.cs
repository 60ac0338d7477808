using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

/// <summary>
/// Raised by the character list with the character whose item was clicked.
/// </summary>
public class UICharacterScreenListCharacterSelectedEvent : UnityEvent<Character>
{
}
