using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The 3D tavern behind the character screens (registered as "Tavern3D"): it shows one character
/// at a time, in its crew slot, to the camera of the screen that is open (the character screen or
/// the character unlock).
/// </summary>
public class UITavern : MonoBehaviour
{
    [SerializeField]
    private UICrewSlot _characterSlot;

    [SerializeField]
    private Camera _characterScreenCamera;

    [SerializeField]
    private Camera _characterUnlockCamera;

    private Character _character;

    /// <summary>
    /// Replaces the character shown, if any.
    /// </summary>
    public void ShowCharacter(Character character)
    {
        _character = character;
        _characterSlot.AddCharacterInSlot(character);
    }

    public void HideCharacter()
    {
        _characterSlot.EmptySlot();
        _character = null;
    }

    /// <summary>
    /// Puts the weapons of the character's current gear set in its hands.
    /// </summary>
    public void UpdateEquippedWeapons()
    {
        _characterSlot.UpdateEquippedWeapons();
    }

    /// <summary>
    /// Plays the level-up animation of the character shown; cut starts it at once instead of
    /// blending from the current animation. Without a character it does nothing.
    /// </summary>
    public void CharacterLevelUp(bool cut)
    {
        if (_character == null)
        {
            return;
        }

        _characterSlot.CharacterLevelUp(cut);
    }

    public void SwitchCamForCharacterScreen()
    {
        SwitchCamera(_characterScreenCamera, _characterUnlockCamera);
    }

    public void SwitchCamForCharacterUnlock()
    {
        SwitchCamera(_characterUnlockCamera, _characterScreenCamera);
    }

    private static void SwitchCamera(Camera active, Camera inactive)
    {
        if (inactive != null)
        {
            inactive.enabled = false;
        }

        if (active != null)
        {
            active.enabled = true;
        }
    }
}
