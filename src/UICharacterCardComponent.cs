/*
 * Displays one character as a card. Init stores the character and sets up the optional tooltip
 * target. It also fills in the level and power labels, the portrait loaded from the texture
 * bundle, the rarity frame and background, and the faction flag. Clicks are forwarded through
 * ClickedEvent only while no tooltip is open on the card, so a click that ends with the tooltip
 * showing is not reported.
 */
using Lorrorio.AssetBundles;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using System;
using UnityEngine;

public class UICharacterCardComponent : MonoBehaviour
{
	[SerializeField]
	private UILabel _levelLabel;

	[SerializeField]
	private UILabel _powerLabel;

	[SerializeField]
	private UITexture _portraitTexture;

	[SerializeField]
	private UISprite _frameSprite;

	[SerializeField]
	private UISprite _backgroundSprite;

	[SerializeField]
	protected UISprite _factionFlagSprite;

	[SerializeField]
	protected CharacterTooltipable _characterTooltipable;

	private Character _character;

	private UICharacterCardClickedEvent _clickedEvent = new UICharacterCardClickedEvent();

	public Character Character
	{
		get
		{
			return _character;
		}
	}

	public UICharacterCardClickedEvent ClickedEvent
	{
		get
		{
			return _clickedEvent;
		}
	}

	public void Init(Character character, bool showLockTraitsInTooltip = false)
	{
		_character = character;
		if (_characterTooltipable != null)
		{
			_characterTooltipable.Init(_character, showLockTraitsInTooltip);
		}
		// Each label is a localized abbreviation, a space and the number, for example the level
		// abbreviation followed by 12.
		_levelLabel.text = (Localization.GetString("UI_Level_Abbr_loc") + " " + _character.Level.ToString());
		_powerLabel.text = (Localization.GetString("UI_Power_Abbr_loc") + " " + _character.TotalPOW.ToString());
		_portraitTexture.mainTexture = (ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _character.Skin.CameoPortrait, typeof(Texture)) as Texture);
		_frameSprite.spriteName = SpriteInfos.GetCardFrameForRarity(_character.Rarity);
		_backgroundSprite.spriteName = SpriteInfos.GetCardBackgroundForRarity(_character.Rarity);
		_factionFlagSprite.spriteName = _character.Profile.Faction.MediumIconName;
		ShowStats(show: true);
	}

	public void SetTooltipable(bool isTooltipable)
	{
		if (_characterTooltipable != null)
		{
			_characterTooltipable.enabled = isTooltipable;
		}
	}

	public void SetColliderDepth(float depth)
	{
		BoxCollider component = _characterTooltipable.GetComponent<BoxCollider>();
		if (component != null)
		{
			// Only the collider's z centre changes, which moves it along the card's local depth
			// while keeping its x and y.
			component.center = new Vector3(component.center.x, component.center.y, depth);
		}
	}

	private void OnClick()
	{
		if (_characterTooltipable == null || !_characterTooltipable.IsTooltipOpen())
		{
			_clickedEvent.Invoke(this);
		}
	}

	public void ShowStats(bool show)
	{
		// Both stat labels are shown or hidden together, and Init always leaves them shown.
		_levelLabel.gameObject.SetActive(show);
		_powerLabel.gameObject.SetActive(show);
	}
}
