/*
 * Attaches weapon-type and rarity data to an object so that a press gesture opens the shared gear
 * tooltip at the press position and a release closes it. Tooltip updates rescale it. The tooltip
 * is looked up in Start, so gestures before then, or with no "GearTooltip" registered, do nothing.
 */
using UnityEngine;

using Lorrorio.SabersEdge.Data;

public class WeaponTooltipable : MonoBehaviour, ITooltipable
{
    WeaponType _weaponType;
    RarityLevel _rarityLevel;

    UIGearCardTooltipComponent _tooltip;

    bool _isTooltipOpen = false;

    bool ITooltipable.IsSticky { get { return false; } }

    void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
    {
        if (tooltipInfo.Pressed)
        {
            if (_tooltip != null)
            {
                _tooltip.Open(_weaponType, _rarityLevel, tooltipInfo.Position);
                _isTooltipOpen = true;
            }
        }
        else
        {
            if (_tooltip != null)
            {
                _tooltip.Close();
                _isTooltipOpen = false;
            }
        }
    }

    void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
    {
        if(_tooltip != null) TooltipHelper.SetScale(_tooltip.transform, tooltipInfo);
    }

    void Start()
    {
        _tooltip = RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip");
    }

    public void Init(WeaponType weaponType, RarityLevel rarityLevel)
    {
        _weaponType = weaponType;
        _rarityLevel = rarityLevel;

        // The object is moved to the "Tooltipable" layer in Init.
        gameObject.layer = LayerMask.NameToLayer("Tooltipable");
    }

    public bool IsTooltipOpen()
    {
        return _isTooltipOpen;
    }
}
