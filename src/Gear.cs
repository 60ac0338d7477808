using System;
using Lorrorio.SabersEdge.Data;

/// <summary>
/// A quantity of one weapon type at one rarity, as the inventory, the rewards and the forge
/// show it. Not stored: the player's gear is kept as GearItem; a Gear made from an owned stack
/// carries that stack's server record, which the purchases send.
/// </summary>
public class Gear : IServerSyncable
{
    private readonly WeaponType _weaponType;
    private readonly RarityLevel _rarityLevel;
    private int _quantity;

    public Gear(WeaponType weaponType, RarityLevel rarityLevel, int quantity)
    {
        _weaponType = weaponType;
        _rarityLevel = rarityLevel;
        _quantity = quantity;
    }

    ServerItem IServerSyncable.ServerItem { get; set; }

    public WeaponType WeaponType
    {
        get { return _weaponType; }
    }

    public RarityLevel RarityLevel
    {
        get { return _rarityLevel; }
    }

    public int Quantity
    {
        get { return _quantity; }
        set { _quantity = value; }
    }

    public GearType GearType
    {
        get { return _weaponType.GearType; }
    }

    /// <summary>
    /// Localization key of the name of the weapon type's look at this rarity; null when it has
    /// none.
    /// </summary>
    public string GearNameLoc
    {
        get
        {
            GearVisual visual = _weaponType.GetGearVisual(_rarityLevel);
            return visual == null || visual.Localization == null ? null : visual.Localization.Name;
        }
    }

    /// <summary>
    /// Sprite of the weapon type's look at this rarity, in the weapon type's IconAtlas; null
    /// when it has none.
    /// </summary>
    public string IconNameModel2D
    {
        get
        {
            GearVisual visual = _weaponType.GetGearVisual(_rarityLevel);
            return visual == null ? null : visual.Icon;
        }
    }

    /// <summary>
    /// Same weapon type and same rarity, whatever the quantities.
    /// </summary>
    public bool IsSameGearType(Gear other)
    {
        return other != null && other._weaponType == _weaponType && other._rarityLevel == _rarityLevel;
    }

    public string GetLocalizedRarity()
    {
        return GetLocalizedRarity(_rarityLevel);
    }

    /// <summary>
    /// The rarity's name in the current language (key "UI_Rarity_" + rarity + "_loc").
    /// </summary>
    public static string GetLocalizedRarity(RarityLevel rarityLevel)
    {
        return Lorrorio.Localization.Localization.GetString(string.Concat("UI_Rarity_", rarityLevel.ToString(), "_loc"));
    }
}
