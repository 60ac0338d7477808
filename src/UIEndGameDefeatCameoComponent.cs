/*
 * Fills a defeat-screen portrait of one character and animates its revival. Init loads the
 * portrait and sets rarity, faction, level and power, and dims a dead character to half grey under
 * an overlay. Revive restores the character's health, starts the animator's revive state at the
 * given offset and brightens the icon back to white. Skip cancels that tween and jumps the
 * animation.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using Lorrorio.SabersEdge.Data;
using Lorrorio.AssetBundles;
using Lorrorio.Localization;

public class UIEndGameDefeatCameoComponent : MonoBehaviour
{
	[SerializeField]
	private UILabel				_timeLeftLabel;
	[SerializeField]
	private UITexture			_icon;
	[SerializeField]
	private UISprite			_rarityFrame;
	[SerializeField]
	private UISprite			_rarityBackground;
	[SerializeField]
	private UISprite			_factionIcon;
	[SerializeField]
	private UILabel				_levelLabel;
	[SerializeField]
	private UILabel				_powerLabel;
	[SerializeField]
	private Animator			_animator;
	[SerializeField]
	private GameObject 			_deadOverlayGO;

	public UILabel LevelLabel;
	
	private Character _character;

	public void	Init(Character character)
	{
		_character = character;

		_icon.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _character.Skin.CameoPortrait, typeof(Texture)) as Texture;

		_rarityFrame.spriteName = SpriteInfos.GetCardFrameForRarity(_character.Rarity);
		_rarityBackground.spriteName = SpriteInfos.GetCardBackgroundForRarity(_character.Rarity);
		_factionIcon.spriteName = character.Profile.Faction.MediumIconName;
		_levelLabel.text = Localization.GetString("UI_Level_Abbr_loc") + " " + _character.Level.ToString();
		_powerLabel.text = Localization.GetString("UI_Power_Abbr_loc") + " " + _character.TotalPOW.ToString();

		if(LevelLabel != null)
		{
			LevelLabel.text = _character.Level.ToString();
		}
		
		if(_character.IsDead)
		{
			UpdateIconColor(0.5f);
		}

		_deadOverlayGO.SetActive(_character.IsDead);
	}
	
	public void Skip()
	{
		LeanTween.cancel(this.gameObject);

		_animator.SetTrigger("Skip");
	}

	public void Revive(float offset)
	{
		ReviveCharacter();
		_animator.SetFloat("CameoOffset", offset);
		_animator.SetTrigger("Revive");
		_deadOverlayGO.SetActive(false);

		// Tweens the grey level from the current red channel to 1 over 0.5 seconds, so a dead icon
		// goes from 0.5 to 1.
		LeanTween.value(this.gameObject, UpdateIconColor, _icon.color.r, 1f, 0.5f);
	}

	private void ReviveCharacter()
	{ 
		// Writes to the shared Character, not only to this view.
		_character.Health = _character.MaxHealth;
	}

	public void UpdateIconColor(float v)
	{
		_icon.color = new Color(v, v, v);
	}
}
