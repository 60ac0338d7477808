/*
 * Fills in and shows a character tooltip. Show writes the character's localized name, level and
 * rarity, and its health and defence against their maximums. It then lists every active buff with
 * its name and the descriptions of its effects at the buff's level, and finally stretches the
 * layout and activates the object. Start hides the tooltip, and Hide only deactivates it.
 */
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UIBuffTooltipComponent : MonoBehaviour
{
	[SerializeField]
	private UILabel _nameLabel;

	[SerializeField]
	private UILabel _levelLabel;

	[SerializeField]
	private UILabel _rarityLabel;

	[SerializeField]
	private UISprite _raritySprite;

	[SerializeField]
	private UILabel _hpLabel;

	[SerializeField]
	private UILabel _shieldLabel;

	[SerializeField]
	private UILabel _buffsLabel;

	[SerializeField]
	private UIStretch _uiStretch;

	private void Start()
	{
		Hide();
	}

	public void Show(CharacterComponent character)
	{
		_nameLabel.text = Localization.GetString(character.Character.Localization.Name);
		_levelLabel.text = character.Character.Level.ToString();
		RarityLevel rarity = character.Character.Rarity;
		RarityLevelConfiguration characterRarityConfiguration = RarityLevelConfiguration.GetCharacterRarityConfiguration(rarity);
		_rarityLabel.text = character.Character.GetLocalizedRarity();
		// Without a rarity configuration, the label keeps whatever gradient colors it already had.
		if (characterRarityConfiguration != null)
		{
			_rarityLabel.gradientTop = characterRarityConfiguration.TextGradientColorTop;
			_rarityLabel.gradientBottom = characterRarityConfiguration.TextGradientColorBottom;
		}
		_raritySprite.spriteName = SpriteInfos.GetRarityGemForRarity(rarity);
		_hpLabel.text = character.Character.Health.ToString() + "/" + character.Character.MaxHealth.ToString();
		_shieldLabel.text = character.Character.Defence.ToString() + "/" + character.Character.MaxDefence.ToString();
		string text = string.Empty;
		foreach (Buff activeBuff in character.BuffHandler.ActiveBuffs)
		{
			// Buffs are separated by a blank line, so two buffs A and B read as A's block, an
			// empty line, then B's block, with no trailing separator.
			if (!string.IsNullOrEmpty(text))
			{
				text += "\n\n";
			}
			text += GetBuffFormatted(activeBuff.BuffData, activeBuff.Level);
		}
		_buffsLabel.text = text;
		_uiStretch.Stretch();
		base.gameObject.SetActive(value: true);
	}

	public void Hide()
	{
		base.gameObject.SetActive(value: false);
	}

	private string GetBuffFormatted(BuffData buffData, int level)
	{
		string text = buffData.BuffInfo.GetName();
		foreach (BuffEffectBase buffEffectData in buffData.BuffEffectDatas)
		{
			string description = buffEffectData.GetDescription(level);
			// Empty descriptions are skipped so they add no blank lines under the buff name.
			if (!string.IsNullOrEmpty(description))
			{
				text += "\n";
				text += description;
			}
		}
		return text;
	}
}
