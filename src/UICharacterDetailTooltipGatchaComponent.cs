using UnityEngine;

/// <summary>
/// The character detail tooltip of the loot chest screen; the chest screen holds its prefab.
/// </summary>
public class UICharacterDetailTooltipGatchaComponent : MonoBehaviour
{
}
