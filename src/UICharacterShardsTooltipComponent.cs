/*
 * Shows a tooltip with a character's localized name, rarity gem, rarity label and shard progress,
 * placed next to the character card from a normalized click point. Start hides it. Each Open call
 * refills every label from the given character, positions the tooltip group inside its panel, then
 * activates the object. Close only deactivates it.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;
using UnityEngine;

public class UICharacterShardsTooltipComponent : MonoBehaviour
{
	#region Members

	[SerializeField] private UILocalize _characterNameLabel;
	[SerializeField] private UISprite _rarityIconSprite;
	[SerializeField] private UILabel _rarityLabel;
	[SerializeField] private UILabel _shardsLabel;
	[SerializeField] private UILabel _shardsQtyLabel;
	private Character _displayCharacter;
	[SerializeField] private GameObject _tooltipGroup;
	[SerializeField] private UISprite _tooltipBackground;
	/// <summary>
	/// Height of the character card in pixels
	/// </summary>
	[SerializeField] private float _cardHeight = 185;

	public Transform Root
	{
		get { return _tooltipGroup.transform; }
	}

	#endregion

	#region Unity Methods

	private void Start()
	{
		Close();
	}

	#endregion

	#region Public Methods
	public void Open(Character displayCharacter, Vector2 clickPosition)
	{
		_displayCharacter = displayCharacter;
		_characterNameLabel.key = _displayCharacter.Localization.Name;
		_characterNameLabel.Localize();
		RarityLevelConfiguration characterRarityConfig = RarityLevelConfiguration.GetCharacterRarityConfiguration(_displayCharacter.Rarity);

		_rarityLabel.text = displayCharacter.GetLocalizedRarity();
		if (characterRarityConfig != null)
		{
			_rarityLabel.gradientTop = characterRarityConfig.TextGradientColorTop;
			_rarityLabel.gradientBottom = characterRarityConfig.TextGradientColorBottom;
		}

		_rarityIconSprite.spriteName = SpriteInfos.GetRarityGemForRarity(_displayCharacter.Rarity);

		if (displayCharacter.InCrew)
		{
			_shardsLabel.text = Localization.GetString("UI_ShardsUpgrade");
			// Unique is treated as the top rarity: no next requirement is looked up, and a maxed
			// text replaces the shards fraction.
			if (_displayCharacter.Rarity != RarityLevel.Unique)
			{
				_shardsQtyLabel.text = _displayCharacter.Shards + "/" + _displayCharacter.CharacterUpgradeRequirements.RequirementsForNextRarity(_displayCharacter.Rarity);
			}
			else
			{
				_shardsQtyLabel.text = Localization.GetString("UI_Rarity_Maxed");
			}
		}
		else
		{
			// Characters not yet in the crew show progress toward the unlock count, as
			// "shards/unlock".
			_shardsLabel.text = Localization.GetString("UI_ShardsUnlock");
			_shardsQtyLabel.text = _displayCharacter.Shards + "/" +_displayCharacter.CharacterUpgradeRequirements.Unlock;
		}
		
		UIPanel panel = _tooltipGroup.GetComponent<UIPanel>();

		// Tooltip need to stay in the panel bounds
		float halfWidth = panel.width * 0.5f;
		float halfHeight = panel.height * 0.5f;

		float halfBackgroundWidth = _tooltipBackground.width * 0.5f;
		float halfCardHeight = _cardHeight * 0.5f;
		float halfBackgroundHeight = _tooltipBackground.height * 0.5f;

		// This position can go outside the panel
		Vector3 desiredPosition = new Vector3(panel.width * clickPosition.x - halfWidth, panel.height * clickPosition.y - halfHeight, 0.0f);
		// clickPosition is in 0..1 and is mapped to panel-local coordinates with the origin at the
		// centre. X is then clamped so the whole background stays inside the panel. Example: an
		// 800x600 panel and click (0.5, 0.9) give (0, 240); with a 200-wide background, X is kept
		// within -300..300.
		desiredPosition.x = Mathf.Clamp(desiredPosition.x, -halfWidth + halfBackgroundWidth, halfWidth - halfBackgroundWidth);

		// Check card overlap and swap direction of stats list
		float bottomBorder = desiredPosition.y + halfCardHeight + _tooltipBackground.height;
		// The tooltip sits above the card unless its top edge would pass the panel's top
		// half-height; then it flips below. Continuing the example with card height 185 and
		// background height 100: 240 + 92.5 + 100 = 432.5 > 300, so Y becomes 240 - 142.5 = 97.5.
		bool goesOutOfBoundries = bottomBorder > (panel.height * 0.5f);

		if (goesOutOfBoundries)
		{
			desiredPosition.y -= halfCardHeight + halfBackgroundHeight;
		}
		else
		{
			desiredPosition.y += halfCardHeight + halfBackgroundHeight;
		}
		_tooltipGroup.transform.localPosition = desiredPosition;

		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	#endregion

}
