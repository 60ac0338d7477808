/*
 * Chooses which card back to show for a loot entry and tints a glow particle system to match its
 * rarity. UpdateCardBackground hides the back shown before, picks a weapon back for gear or a
 * character back for character shards and currency, sets the glow colour, then activates the
 * chosen back. _currentBack holds the single active back between calls, and GetCurrentRenderer
 * reads it.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Color = UnityEngine.Color;

public class CharacterWeaponCardBackgroundComponent : MonoBehaviour
{
	[SerializeField] GameObject _characterCardCommon;
	[SerializeField] GameObject _characterCardUncommon;
	[SerializeField] GameObject _characterCardRare;
	[SerializeField] GameObject _characterCardEpic;
	[SerializeField] GameObject _characterCardLegendary;
	[SerializeField] GameObject _characterCardUnique;

	[SerializeField] GameObject _weaponCardCommon;
	[SerializeField] GameObject _weaponCardUncommon;
	[SerializeField] GameObject _weaponCardRare;
	[SerializeField] GameObject _weaponCardEpic;
	[SerializeField] GameObject _weaponCardLegendary;
	[SerializeField] GameObject _weaponCardUnique;

	[SerializeField] Color _glowColorCommon;
	[SerializeField] Color _glowColorUncommon;
	[SerializeField] Color _glowColorRare;
	[SerializeField] Color _glowColorEpic;
	[SerializeField] Color _glowColorLegendary;
	[SerializeField] Color _glowColorUnique;
	[SerializeField] ParticleSystem _glowParticleSystem;

	/// <summary>
	/// The one back made active by the last UpdateCardBackground call, or null when none is shown.
	/// </summary>
	GameObject _currentBack;

	public void UpdateCardBackground(LootInfo loot)
	{
		// Hiding the old back first leaves only one back active afterwards. If the new loot maps
		// to the same object, that object is hidden and then shown again.
		if (_currentBack != null)
		{
			_currentBack.gameObject.SetActive(false);
		}

		if(loot.LootInfoType == LootInfoType.Gear)
		{
			// The cast depends on LootInfoType matching the runtime type. On a mismatch, as
			// returns null and reading .Gear throws.
			Gear gear = (loot as GearLootInfo).Gear;
			
			switch(gear.RarityLevel)
			{
				case RarityLevel.Common: _currentBack = _weaponCardCommon; break;
				case RarityLevel.Uncommon: _currentBack = _weaponCardUncommon; break;
				case RarityLevel.Rare: _currentBack = _weaponCardRare; break;
				case RarityLevel.Epic: _currentBack = _weaponCardEpic; break;
				case RarityLevel.Legendary: _currentBack = _weaponCardLegendary; break;
				case RarityLevel.Unique: _currentBack = _weaponCardUnique; break;
			}

			SetGlowColor(gear.RarityLevel);
		}
		else if(loot.LootInfoType == LootInfoType.CharacterShards)
		{
			Lorrorio.SabersEdge.Data.Character character = (loot as CharacterShards).Character;
			
			SetCharacterRarityBack(character.Rarity);
			SetGlowColor(character.Rarity);
		}
		else if(loot.LootInfoType == LootInfoType.Currency)
		{
			// Currency uses the character backs, not the weapon backs, keyed by its visual's
			// rarity.
			RarityLevel currencyRarity = (loot as CurrencyLootInfo).CurrencyVisual.Rarity;
			
			SetCharacterRarityBack(currencyRarity);
			SetGlowColor(currencyRarity);
		}
		else
		{
			// Clearing the field keeps the old back from being reactivated below and makes
			// GetCurrentRenderer return null.
			_currentBack = null;
		}

		// Loot types without a back here, such as XpPack, leave no back shown.
		if (_currentBack != null)
		{
			_currentBack.gameObject.SetActive(true);
		}
	}

	void SetCharacterRarityBack(RarityLevel rarity)
	{
		switch(rarity)
		{
			case RarityLevel.Common: _currentBack = _characterCardCommon; break;
			case RarityLevel.Uncommon: _currentBack = _characterCardUncommon; break;
			case RarityLevel.Rare: _currentBack = _characterCardRare; break;
			case RarityLevel.Epic: _currentBack = _characterCardEpic; break;
			case RarityLevel.Legendary: _currentBack = _characterCardLegendary; break;
			case RarityLevel.Unique: _currentBack = _characterCardUnique; break;
		}
	}

	void SetGlowColor(RarityLevel rarity)
	{
		// Without an assigned particle system only the glow is skipped; the back still changes.
		if(_glowParticleSystem == null)
		{
			return;
		}

		switch(rarity)
		{
			case RarityLevel.Common: _glowParticleSystem.startColor = _glowColorCommon; break;
			case RarityLevel.Uncommon: _glowParticleSystem.startColor = _glowColorUncommon; break;
			case RarityLevel.Rare: _glowParticleSystem.startColor = _glowColorRare; break;
			case RarityLevel.Epic: _glowParticleSystem.startColor = _glowColorEpic; break;
			case RarityLevel.Legendary: _glowParticleSystem.startColor = _glowColorLegendary; break;
			case RarityLevel.Unique: _glowParticleSystem.startColor = _glowColorUnique; break;
		}
	}

	/// <summary>
	/// Returns null before the first update, and after loot that has no back, such as an XpPack.
	/// </summary>
	public Renderer GetCurrentRenderer()
	{
		if (_currentBack != null)
		{
			return _currentBack.renderer;
		}

		return null;
	}
}
