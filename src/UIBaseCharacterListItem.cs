using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Base of a character card in a list: shows the character's portrait on the frame and background
/// of its rarity, and tells a click from a long press that opens the subclass's tooltip.
/// </summary>
public abstract class UIBaseCharacterListItem : MonoBehaviour, ITooltipable
{
	[SerializeField]
	private UITexture _portraitTexture;

	[SerializeField]
	private UISprite _frameSprite;

	[SerializeField]
	private UISprite _backgroundSprite;

	protected Character _character;

	protected bool _isClickEnabled;

	#region ITooltipable implementation
	bool ITooltipable.IsSticky { get { return false; } }

	public abstract void OnTooltipGesture(TooltipInfo tooltipInfo);

	public abstract void OnTooltipUpdate(TooltipInfo tooltipInfo);
	#endregion

	protected void Start()
	{
		// Puts the item on the Tooltipable layer, as on the gear cards.
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");
	}

	public virtual void Init(Character c)
	{
		_character = c;
		_portraitTexture.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, c.Skin.CameoPortrait, typeof(Texture)) as Texture;
		_frameSprite.spriteName = SpriteInfos.GetCardFrameForRarity(c.Rarity);
		_backgroundSprite.spriteName = SpriteInfos.GetCardBackgroundForRarity(c.Rarity);
	}

	public void OnClick()
	{
		if (_isClickEnabled)
		{
			OnCardClicked();
		}
	}

	/// <summary>
	/// A new press re-arms the click; only a tooltip gesture during that press disarms it again.
	/// </summary>
	public virtual void OnPress(bool pressed)
	{
		if (pressed)
		{
			_isClickEnabled = true;
		}
	}

	public virtual void OnCardClicked()
	{
	}

	/// <summary>
	/// Cancels the click of the press under way, so that releasing it does not also click.
	/// </summary>
	protected void DisableCurrentClick()
	{
		_isClickEnabled = false;
	}
}
