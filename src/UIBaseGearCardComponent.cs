/*
 * Displays one gear item as a card (rarity background, icon, quantity) and shows a gear tooltip
 * while the card is held. Subclasses override SetGear and OnCardClicked. OnPress arms a click flag
 * and a tooltip press clears it, so releasing after a tooltip does not count as a card click.
 */
using UnityEngine;

public class UIBaseGearCardComponent : MonoBehaviour, ITooltipable
{
	public UISprite	Background;
	public UISprite	GearIcon;

	[SerializeField]
	protected UILabel _quantityLabel;

	protected Gear _gear;

	protected bool _isClickEnabled;

	private UIGearCardTooltipComponent _gearTooltip;

	#region ITooltipable implementation
	bool ITooltipable.IsSticky { get { return false; } }

	/// <summary>
	/// Does nothing unless Start found the registered tooltip and the icon is visible. Opening the
	/// tooltip clears the click flag that OnPress set, so the OnClick that comes on release is
	/// ignored.
	/// </summary>
	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if(!GearIcon.isVisible || _gearTooltip == null)
			return;

		if(tooltipInfo.Pressed)
		{
			DisableCurrentClick();
			_gearTooltip.Open(_gear.WeaponType, _gear.RarityLevel, tooltipInfo.Position);
		}
		else
		{
			_gearTooltip.Close();
		}
	}

	void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if(_gearTooltip != null)
		{
			TooltipHelper.SetScale(_gearTooltip.transform, tooltipInfo);
		}
	}
	#endregion

	public Gear	Gear
	{ 
		get {return _gear;}
	}
	
	protected void Start()
	{
		// Assign the tooltipable layer index directly; a layer is an index, not a mask, so it
		// replaces the current layer.
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");
		_gearTooltip = RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip");
	}
	
	/// <summary>
	/// gear must not be null. atlas replaces the icon's atlas only when one is given; otherwise the
	/// current atlas is kept.
	/// </summary>
	public virtual void SetGear(Gear gear, UIAtlas atlas = null)
	{
		_gear = gear;
		if(atlas != null)
			GearIcon.atlas = atlas;
		GearIcon.spriteName = gear.IconNameModel2D;

		string bgName = SpriteInfos.GetWeaponCardBackgroundForRarity(gear.RarityLevel);
		Background.spriteName = bgName;
		
		_quantityLabel.text = gear.Quantity.ToString();
	}
	
	public void OnClick()
	{
		if(_isClickEnabled)
			OnCardClicked();
	}
	
	public virtual void OnCardDespawned()
	{
		GearIcon.atlas = null;
	}

	private void DisableCurrentClick()
	{
		_isClickEnabled = false;
	}

	public virtual void OnPress(bool pressed)
	{
		if(pressed)
		{
			_isClickEnabled = true;
		}
	}
	
	public virtual void OnCardClicked()
	{	
	}
	
	public void ShowQuantity(bool show)
	{
		_quantityLabel.gameObject.SetActive(show);
	}
}
