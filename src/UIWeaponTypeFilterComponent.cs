/*
 * Acts as one pooled filter button for a weapon type. It swaps its icon and background sprites
 * between on and off states and raises WeaponTypeFiltered with its type when clicked. The owning
 * list uses MatchingType to decide which buttons light up together.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Lorrorio.SabersEdge.WorldMap;

public class UIWeaponTypeFilterComponent : MonoBehaviour
{
    [SerializeField]
    UISprite _icon;
    [SerializeField]
    UISprite _background;

    WeaponType _weaponType;
    WeaponTypeFilteredEvent _onWeaponTypeFiltered = new WeaponTypeFilteredEvent();

    #region Constants
    static readonly string kMeleeBG = "Tex_Fusion_Filter_Bg_Melee_On";
    static readonly string kRangeBG = "Tex_Fusion_Filter_Bg_Range_On";
    static readonly string kWearableBG = "Tex_Fusion_Filter_Bg_Talisman_On";
    static readonly string kBackgroundOff = "Tex_Fusion_Filter_Bg_Off";
    #endregion

    public WeaponTypeFilteredEvent WeaponTypeFiltered
    {
        get { return _onWeaponTypeFiltered; }
    }

    public void Init(WeaponType weaponType)
    {
		// A null type is ignored, so the button keeps whatever type it had before.
		if (weaponType == null) return;
        _weaponType = weaponType;
        ToggleSelection(false);
    }

    /// <summary>
    /// Clears the type, icon and every listener, so a reused pooled instance starts with no
    /// subscribers from its last owner.
    /// </summary>
    void OnDespawned()
    {
        _weaponType = null;
        _icon.spriteName = string.Empty;
        _onWeaponTypeFiltered.RemoveAllListeners();
    }

    public void ToggleSelection(bool selected)
    {
        // The off icon is derived from the type's icon name by replacing "_On" with "_Off". For
        // example, "X_On" becomes "X_Off". A gear type outside Melee, Range and Wearable keeps the
        // off background even when selected.
        _icon.spriteName = selected ? _weaponType.FilterIcon : _weaponType.FilterIcon.Replace("_On", "_Off");
        var bgName = kBackgroundOff;

        if (selected)
        {
            switch (_weaponType.GearType)
            {
                case Lorrorio.SabersEdge.Data.GearType.Melee: bgName = kMeleeBG; break;
                case Lorrorio.SabersEdge.Data.GearType.Range: bgName = kRangeBG; break;
                case Lorrorio.SabersEdge.Data.GearType.Wearable: bgName = kWearableBG; break;
            }
        }

        _background.spriteName = bgName;
    }

    public void OnClick()
    {
        _onWeaponTypeFiltered.Invoke(_weaponType);
    }

    /// <summary>
    /// The checks run in order. Two nulls match, and one null matches nothing. Any two Wearable
    /// types count as the same filter whatever their names. All other types match by Name.
    /// </summary>
    public bool MatchingType(WeaponType weaponType)
    {
        if (weaponType == null && _weaponType == null) return true;
        if (weaponType == null && _weaponType != null) return false;
        if (weaponType != null && _weaponType == null) return false;
        if (weaponType.GearType == GearType.Wearable && _weaponType.GearType == GearType.Wearable) return true;

        return weaponType.Name == _weaponType.Name;
    }
    
    public WeaponType WeaponType
    {
        get { return _weaponType; }
    }
}
