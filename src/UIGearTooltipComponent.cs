/*
 * Open records a weapon type and rarity, shows the group, fills the rarity label, gem icon and
 * localized name through the virtual RefreshGearTooltip, then sets IsOpen. Close hides the group
 * and clears IsOpen.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;
using UnityEngine;

public class UIGearTooltipComponent : MonoBehaviour
{
	#region Members
	public GameObject GearTooltipGroup;
	public UISprite TooltipBackground;
	public UISprite RarityIconSprite;
	public UILabel RarityLabel;
	public UILabel NameLabelLoc;
	public bool IsOpen;

	protected WeaponType _weaponType;
	protected RarityLevel _rarityLevel;
	#endregion

	#region Public Methods
	public void Open(WeaponType weaponType, RarityLevel rarityLevel)
	{
		_weaponType = weaponType;
		_rarityLevel = rarityLevel;

		GearTooltipGroup.SetActive(true);
		RefreshGearTooltip();
		IsOpen = true;
	}

	public void Close()
	{
		GearTooltipGroup.SetActive(false);
		IsOpen = false;
	}

	protected virtual void RefreshGearTooltip()
	{
		RarityLevelConfiguration config = RarityLevelConfiguration.GetGearRarityConfiguration(_rarityLevel);

		// The rarity label and icon are optional and skipped when unassigned; the name label is
		// always written.
		if (RarityLabel != null)
		{
			RarityLabel.text = Gear.GetLocalizedRarity(_rarityLevel);
			RarityLabel.gradientTop = config.TextGradientColorTop;
			RarityLabel.gradientBottom = config.TextGradientColorBottom;
		}

		if (RarityIconSprite != null)
		{
			RarityIconSprite.spriteName = SpriteInfos.GetRarityGemForRarity(_rarityLevel);
		}

		NameLabelLoc.text = Localization.GetString(_weaponType.GetGearVisual(_rarityLevel).Localization.Name);
	}
	#endregion

}
