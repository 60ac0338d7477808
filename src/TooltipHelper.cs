using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Shared placement and sizing of the tooltips opened by a long press, and tooltip texts.
/// </summary>
public static class TooltipHelper
{
	/// <summary>
	/// Scale of a tooltip under the lightest press; it grows to full size as the press gets harder.
	/// </summary>
	private const float kMinPressureScale = 0.8f;

	/// <summary>
	/// Key of the skin description: {0} the skin's name.
	/// </summary>
	private const string kSkinDescriptionLocKey = "UI_Tooltip_Skin_Desc";

	/// <summary>
	/// Key of the line saying which gear set level unlocks a skin: {0} the gear set level.
	/// </summary>
	private const string kSkinRequirementLocKey = "UI_Tooltip_Skin_Requirement";

	/// <summary>
	/// Scales the tooltip with the pressure of the press. Input without pressure (MaxForce not
	/// positive, as with the mouse) shows it at full size.
	/// </summary>
	public static void SetScale(Transform tooltip, TooltipInfo tooltipInfo)
	{
		if (tooltip == null)
		{
			return;
		}

		float scale = 1f;
		if (tooltipInfo.MaxForce > 0f)
		{
			scale = Mathf.Lerp(kMinPressureScale, 1f, Mathf.Clamp01(tooltipInfo.Force / tooltipInfo.MaxForce));
		}
		tooltip.localScale = new Vector3(scale, scale, 1f);
	}

	/// <summary>
	/// Local position, in a panel centred on its origin, that puts a tooltip just above the
	/// pressed point (given in viewport coordinates, 0 to 1) while keeping it whole inside the
	/// panel. A tooltip larger than the panel is centred on that axis.
	/// </summary>
	public static Vector3 UpdateLocalPosition(Vector2 viewportPosition, float panelWidth, float panelHeight, float tooltipWidth, float tooltipHeight)
	{
		float x = (viewportPosition.x - 0.5f) * panelWidth;
		float y = (viewportPosition.y - 0.5f) * panelHeight + tooltipHeight * 0.5f;

		return new Vector3(ClampInside(x, panelWidth, tooltipWidth), ClampInside(y, panelHeight, tooltipHeight), 0f);
	}

	/// <summary>
	/// What a character's skin is, and, when asked, the gear set level that unlocks it.
	/// </summary>
	public static string GetCharacterSkinDescription(Character character, CharacterSkin skin, bool showRequirement)
	{
		if (character == null || skin == null)
		{
			return string.Empty;
		}

		string skinName = Lorrorio.Localization.Localization.GetString(skin.TitleLocKey);
		string description = string.Format(Lorrorio.Localization.Localization.GetString(kSkinDescriptionLocKey), skinName);

		int gearSetLevel = GetUnlockingGearSetLevel(character, skin);
		if (showRequirement && gearSetLevel > 0)
		{
			description += "\n" + string.Format(Lorrorio.Localization.Localization.GetString(kSkinRequirementLocKey), gearSetLevel);
		}

		return description;
	}

	private static float ClampInside(float value, float panelSize, float tooltipSize)
	{
		float limit = (panelSize - tooltipSize) * 0.5f;
		if (limit <= 0f)
		{
			return 0f;
		}
		return Mathf.Clamp(value, -limit, limit);
	}

	/// <summary>
	/// Gear set levels count from 1; 0 when no gear set of the character shows the skin.
	/// </summary>
	private static int GetUnlockingGearSetLevel(Character character, CharacterSkin skin)
	{
		if (character.GearSets == null)
		{
			return 0;
		}

		for (int i = 0; i < character.GearSets.Count; i++)
		{
			if (character.GetSkinForGearSet(character.GearSets[i]) == skin)
			{
				return i + 1;
			}
		}
		return 0;
	}
}
