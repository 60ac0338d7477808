using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// One attribute of a character in its tooltip: an ability with its skill level, on the
/// ability's background, or a trait, greyed out with the character level that unlocks it while
/// locked.
/// </summary>
public class UICharacterAttributeComponent : MonoBehaviour
{
	[SerializeField]
	private UISprite _backgroundSprite;

	[SerializeField]
	private UISprite _iconSprite;

	[SerializeField]
	private UILabel _levelLabel;

	[SerializeField]
	private GameObject _lockedRoot;

	[SerializeField]
	private string _traitBackgroundSpriteName;

	public void InitAbility(AbilityType abilityType, int level)
	{
		_backgroundSprite.spriteName = SpriteInfos.GetSkillBuffBGSprite(abilityType);
		_iconSprite.gameObject.SetActive(false);
		_levelLabel.text = FormatLevel(level);
		_lockedRoot.SetActive(false);
	}

	/// <summary>
	/// The trait's icon is the sprite named after the trait. A locked trait shows the level that
	/// unlocks it instead of nothing.
	/// </summary>
	public void InitTrait(Skill trait, bool unlocked, int unlockLevel)
	{
		_backgroundSprite.spriteName = _traitBackgroundSpriteName;
		_iconSprite.gameObject.SetActive(true);
		_iconSprite.spriteName = trait.Id;
		_levelLabel.gameObject.SetActive(!unlocked);
		_levelLabel.text = unlocked ? string.Empty : FormatLevel(unlockLevel);
		_lockedRoot.SetActive(!unlocked);
	}

	private static string FormatLevel(int level)
	{
		return Localization.GetString("UI_Level_Abbr_loc") + " " + level.ToString();
	}
}
