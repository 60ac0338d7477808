/*
 * A weapon card that shows a weapon's icon and rarity background, with an optional tooltip. Init
 * loads the icon atlas from the UI bundle, picks the sprites for the rarity and resets alpha to 1.
 * Clicks are passed on through ClickedEvent unless the tooltip is open.
 */
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using UnityEngine.Events;

public class UIWeaponCardClickedEvent : UnityEvent<UIWeaponCardComponent> { }

public class UIWeaponCardComponent : MonoBehaviour {

    //####################################### Private Attributes ###################################
    [SerializeField]
    private UISprite _icon;
    [SerializeField]
    private UISprite _background;
	[SerializeField]
	protected WeaponTooltipable _weaponTooltipable;

    private UIWeaponCardClickedEvent _clickedEvent = new UIWeaponCardClickedEvent();

    //####################################### Encapsulation Methods ################################
    public UIWeaponCardClickedEvent ClickedEvent {
        get { return _clickedEvent;}
    }

    public void Init(WeaponType weaponType, RarityLevel rarityLevel) {
        GearVisual gearVisual = weaponType.GetGearVisual(rarityLevel);

		_weaponTooltipable.Init(weaponType, rarityLevel);

        _icon.atlas = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.UI, weaponType.IconAtlas, typeof(UIAtlas)) as UIAtlas;

        _icon.spriteName = gearVisual.Icon;

        _background.spriteName = SpriteInfos.GetWeaponCardBackgroundForRarity(rarityLevel);
        
        SetAlpha(1f);
    }

	private void OnClick() {
		// A click is dropped while the tooltip is open. With no tooltipable assigned, every click
		// is passed on.
		if(_weaponTooltipable == null || !_weaponTooltipable.IsTooltipOpen() ) {
			_clickedEvent.Invoke(this);
		}
	}
	
	public void SetTooltipable(bool isTooltipable) {
		if(_weaponTooltipable != null) {
			_weaponTooltipable.enabled = isTooltipable;
		}
	}

    public void SetAlpha(float alpha) {
        _icon.alpha = alpha;
        _background.alpha = alpha;
    }
}
