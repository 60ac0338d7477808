/*
 * Turns rarity levels, ability types and an XP-cap flag into sprite name strings, plus one tint
 * color for progress bars. Some names come from a template filled with the rarity's enum name.
 * Others come from a switch that groups the six rarities in pairs into bronze, silver and gold
 * tiers, and any unlisted value falls back to bronze. All members are static, so no instance of
 * the struct holds state.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Color = UnityEngine.Color;

public struct SpriteInfos
{
	/// <summary>
	/// Each {0} is filled with the rarity's enum name, so Rare gives
	/// "Tex_Gui_CharacterCard_Bg_Rare".
	/// </summary>
	private static readonly string CardFrameBackground = "Tex_Gui_CharacterCard_Bg_{0}";
	private static readonly string WeaponCardBackground = "Tex_Gui_WeaponCard_Bg_{0}";
	
	private static readonly string RarityGem = "Tex_RarityGem_{0}";
	
	private static readonly string LevelIconBackgroundBronze = "Tex_LevelBadge_Bronze";
	private static readonly string LevelIconBackgroundSilver = "Tex_LevelBadge_Silver";
	private static readonly string LevelIconBackgroundGold = "Tex_LevelBadge_Gold";
	
	/// <summary>
	/// Channels are given on a 0-255 scale and divided by 255 to fit Unity's 0-1 color range, with
	/// alpha fully opaque.
	/// </summary>
	private static readonly Color ProgressBarSpriteColorBronze = new Color(212.0f/255.0f, 153.0f/255.0f, 64.0f/255.0f, 1.0f);
	private static readonly Color ProgressBarBackgroundSilver = new Color(192.0f/255.0f, 200.0f/255.0f, 225.0f/255.0f, 1.0f);
	private static readonly Color ProgressBarBackgroundGold = new Color(206.0f/255.0f, 161.0f/255.0f, 41.0f/255.0f, 1.0f);

	/// <summary>
	/// These fixed names carry a tier word, not a rarity name, so they can differ from what the
	/// template above produces for the same rarity.
	/// </summary>
	private static readonly string CardBackgroundBronze = "Tex_Gui_CharacterCard_Bg_Bronze";
	private static readonly string CardBackgroundSilver = "Tex_Gui_CharacterCard_Bg_Silver";
	private static readonly string CardBackgroundGold = "Tex_Gui_CharacterCard_Bg_Gold";

	private static readonly string XpBronze = "Tex_XPpack_IconBronze";
	private static readonly string XpSilver = "Tex_XPpack_IconSilver";
	private static readonly string XpGold = "Tex_XPpack_IconGold";

	private static readonly string XpProgressBarSprite = "Tex_CharacterInspection_CharacterLevelFull";
	private static readonly string XpProgressBarSpriteCapped = "Tex_CharacterInspection_CharacterLevelMax";

	private static readonly string SkillBuffMeleeBG = "Tex_SkillBg_Melee";
	private static readonly string SkillBuffRangedBG = "Tex_SkillBg_Ranged";
	private static readonly string SkillBuffSpecialBG = "Tex_SkillBg_Special";
	private static readonly string SkillBuffFactionBG = "Tex_SkillBg_Defence";

	/// <summary>
	/// Builds the frame name directly from the enum name, so every rarity, including one not listed
	/// in the switches below, gets its own name.
	/// </summary>
	public static string GetCardFrameForRarity(RarityLevel rarity)
	{
		return string.Format(CardFrameBackground, rarity.ToString());
	}

	public static string GetRarityGemForRarity(RarityLevel rarity)
	{
		return string.Format(RarityGem, rarity.ToString());
	}

	/// <summary>
	/// Common and Uncommon map to bronze, Rare and Epic to silver, Legendary and Unique to gold,
	/// and any other value to bronze.
	/// </summary>
	public static string GetLevelIconBackgroundForRarity(RarityLevel rarity)
	{
		switch(rarity)
		{
		case RarityLevel.Common:
			return LevelIconBackgroundBronze;
		case RarityLevel.Uncommon:
			return LevelIconBackgroundBronze;
		case RarityLevel.Rare:
			return LevelIconBackgroundSilver;
		case RarityLevel.Epic:
			return LevelIconBackgroundSilver;
		case RarityLevel.Legendary:
			return LevelIconBackgroundGold;
		case RarityLevel.Unique:
			return LevelIconBackgroundGold;
		default:
			return LevelIconBackgroundBronze;
		}
	}

	/// <summary>
	/// Uses the same pairing into tiers as the level badge, but returns a color instead of a sprite
	/// name.
	/// </summary>
	public static Color GetProgressBarSpriteColorForRarity(RarityLevel rarity)
	{
		switch(rarity)
		{
		case RarityLevel.Common:
			return SpriteInfos.ProgressBarSpriteColorBronze;
		case RarityLevel.Uncommon:
			return SpriteInfos.ProgressBarSpriteColorBronze;
		case RarityLevel.Rare:
			return SpriteInfos.ProgressBarBackgroundSilver;
		case RarityLevel.Epic:
			return SpriteInfos.ProgressBarBackgroundSilver;
		case RarityLevel.Legendary:
			return SpriteInfos.ProgressBarBackgroundGold;
		case RarityLevel.Unique:
			return SpriteInfos.ProgressBarBackgroundGold;
		default:
			return SpriteInfos.ProgressBarSpriteColorBronze;
		}
	}

	/// <summary>
	/// Picks by tier, unlike GetCardFrameForRarity, which builds the name from the rarity itself.
	/// </summary>
	public static string GetCardBackgroundForRarity(RarityLevel rarity)
	{
		switch(rarity)
		{
		case RarityLevel.Common:
			return CardBackgroundBronze;
		case RarityLevel.Uncommon:
			return CardBackgroundBronze;
		case RarityLevel.Rare:
			return CardBackgroundSilver;
		case RarityLevel.Epic:
			return CardBackgroundSilver;
		case RarityLevel.Legendary:
			return CardBackgroundGold;
		case RarityLevel.Unique:
			return CardBackgroundGold;
		default:
			return CardBackgroundBronze;
		}
	}

	public static string GetWeaponCardBackgroundForRarity(RarityLevel rarity)
	{
		return string.Format(WeaponCardBackground, rarity.ToString());
	}

	/// <summary>
	/// XP packs reuse the weapon card background, so both return the same name for a given rarity.
	/// </summary>
	public static string GetXpPackBackgroundForRarity(RarityLevel rarity)
	{
		return GetWeaponCardBackgroundForRarity (rarity);
	}

	/// <summary>
	/// Follows the same bronze, silver and gold pairing, falling back to the bronze icon.
	/// </summary>
	public static string GetXpPackIconForRarity(RarityLevel rarity)
	{
		switch(rarity)
		{
		case RarityLevel.Common:
			return SpriteInfos.XpBronze;
		case RarityLevel.Uncommon:
			return SpriteInfos.XpBronze;
		case RarityLevel.Rare:
			return SpriteInfos.XpSilver;
		case RarityLevel.Epic:
			return SpriteInfos.XpSilver;
		case RarityLevel.Legendary:
			return SpriteInfos.XpGold;
		case RarityLevel.Unique:
			return SpriteInfos.XpGold;
		default:
			return SpriteInfos.XpBronze;
		}
	}

	/// <summary>
	/// Chooses the "Max" bar sprite once the level is capped, and the "Full" sprite otherwise.
	/// </summary>
	public static string GetXpProgressBarSprite(bool capped)
	{
		if(capped)
		{
			return SpriteInfos.XpProgressBarSpriteCapped;
		}
		else
		{
			return SpriteInfos.XpProgressBarSprite;
		}
	}

	/// <summary>
	/// Each of the four listed ability types has its own background, and any other type falls back
	/// to the melee one.
	/// </summary>
	public static string GetSkillBuffBGSprite(AbilityType abilityType)
	{
		switch(abilityType)
		{
		case AbilityType.AttackMelee:
			return SpriteInfos.SkillBuffMeleeBG;
		case AbilityType.AttackRanged:
			return SpriteInfos.SkillBuffRangedBG;
		case AbilityType.Special:
			return SpriteInfos.SkillBuffSpecialBG;
		case AbilityType.Faction:
			return SpriteInfos.SkillBuffFactionBG;
		default:
			return SpriteInfos.SkillBuffMeleeBG;
		}
	}
}
