using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Panel with a character's identity and stats: name, faction, class, level, power and health.
/// </summary>
public class UICharacterDetailPanelComponent : MonoBehaviour
{
	[SerializeField]
	private UILabel _nameLabel;

	[SerializeField]
	private UILabel _factionLabel;

	[SerializeField]
	private UISprite _factionIconSprite;

	[SerializeField]
	private UILabel _classLabel;

	[SerializeField]
	private UILabel _levelLabel;

	[SerializeField]
	private UILabel _powerLabel;

	[SerializeField]
	private UILabel _healthLabel;

	/// <summary>
	/// In a fight (inGame) the health shows as current over maximum; elsewhere, as on the character
	/// tooltip, no live value applies and only the maximum shows.
	/// </summary>
	public void ShowCharacterStats(Character character, bool inGame)
	{
		_nameLabel.text = Localization.GetString(character.Localization.Name);

		Faction faction = character.Profile.Faction;
		_factionLabel.text = Localization.GetString(faction.Localization.Name);
		_factionIconSprite.spriteName = faction.SmallIconName;
		_classLabel.text = Localization.GetString(character.Profile.Class.LocalizationKey);

		_levelLabel.text = Localization.GetString("UI_Level_Abbr_loc") + " " + character.Level;
		_powerLabel.text = Localization.GetString("UI_Power_Abbr_loc") + " " + character.TotalPOW;

		int maxHealth = character.GetCombatStats().Health;
		_healthLabel.text = inGame ? string.Format("{0}/{1}", character.Health, maxHealth) : maxHealth.ToString();
	}
}
