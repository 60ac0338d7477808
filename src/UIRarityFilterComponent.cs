/*
 * One rarity-gem button. Init stores its rarity and shows it selected, and a click raises
 * RarityFiltered with that rarity. ToggleSelection only changes the tint, while ToggleEnabled also
 * swaps to a greyscale gem when disabled.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using PathologicalGames;
using UnityEngine;
using Color = UnityEngine.Color;

public class UIRarityFilterComponent : MonoBehaviour
{
    [SerializeField]
    private UISprite _icon;

    [SerializeField]
    private Color _enabledColor;
    [SerializeField]
    private Color _disabledColor;

    private RarityLevel _rarityLevel;

    private RarityFilteredEvent _onRarityFiltered = new RarityFilteredEvent();
    public RarityFilteredEvent RarityFiltered
    {
        get { return _onRarityFiltered; }
    }

    public void Init(RarityLevel rarityLevel)
    {
        _rarityLevel = rarityLevel;

        ToggleSelection(true);
    }

    /// <summary>
    /// Clearing the sprite and listeners means a reused pooled button starts blank with no earlier
    /// subscribers.
    /// </summary>
    private void OnDespawned()
    {
        _icon.spriteName = string.Empty;

        _onRarityFiltered.RemoveAllListeners();
    }

    public void ToggleSelection(bool selected)
    {
        _icon.spriteName = SpriteInfos.GetRarityGemForRarity(_rarityLevel);
        _icon.color = selected ? _enabledColor : _disabledColor;
    }

    public void ToggleEnabled(bool enabled)
    {
        // When disabled, the gem shows the greyscale sprite whatever the rarity, and it is tinted
        // with the disabled color.
        _icon.spriteName = enabled ? SpriteInfos.GetRarityGemForRarity(_rarityLevel) : "Tex_RarityGem_Greyscale";
        _icon.color = enabled ? _enabledColor : _disabledColor;
    }

    public void OnClick()
    {
        _onRarityFiltered.Invoke(_rarityLevel);
    }

    public RarityLevel RarityLevel
    {
        get { return _rarityLevel; }
    }
}
