/*
 * A gear list card that shows either an empty placeholder or a gear card with an owner portrait,
 * and raises ListItemSelected with itself when clicked. Init hides the in-use marker, records
 * emptiness, sets the gear and refreshes the owner icon. Listeners are dropped both on despawn and
 * on destroy.
 */
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;


public class UIWeaponTypeListItemComponent : UIBaseGearCardComponent
{
	public UITexture OwnerIcon;

	Character _ownerCharacter;

	[SerializeField]
	protected GameObject _inUseGO;
	[SerializeField]
	protected UILabel _unusableLabel;
	[SerializeField]
	protected GameObject _emptyCard;
	[SerializeField]
	protected GameObject _gearCard;

	bool _empty;
	WeaponItemClickedEvent _listItemSelected = new WeaponItemClickedEvent();

	public WeaponItemClickedEvent ListItemSelected
	{
		get { return _listItemSelected; }
	}

	public Character OwnerCharacter
	{
		get { return _ownerCharacter; }
	}

	public bool Empty
	{
		get { return _empty; }
	}

	protected void RefreshOwner()
	{
		// Without an owner, the icon's texture is cleared and the icon is hidden.
		if (_ownerCharacter != null)
		{
			OwnerIcon.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _ownerCharacter.Skin.CameoPortrait, typeof(Texture)) as Texture;
			OwnerIcon.gameObject.SetActive(true);
		}
		else
		{
			OwnerIcon.mainTexture = null;
			OwnerIcon.gameObject.SetActive(false);
		}
	}

	public virtual void Init(Gear gear, UIAtlas atlas)
	{
		if (_inUseGO != null)
			_inUseGO.SetActive(false);

		_empty = gear == null;
		SetGear(gear, atlas);
		RefreshOwner();
	}

	public override void SetGear(Gear gear, UIAtlas atlas = null)
	{
		// Null gear also clears the owner, so the RefreshOwner call that follows in Init hides the
		// icon.
		if (gear == null)
		{
			_gear = null;
			_ownerCharacter = null;
			_emptyCard.SetActive(true);
			_gearCard.SetActive(false);
		}
		else
		{
			_emptyCard.SetActive(false);
			_gearCard.SetActive(true);
			base.SetGear(gear, atlas);
		}
	}

	public override void OnCardDespawned()
	{
		// Pooled cards are reused, so the listeners are dropped here to keep a respawned card from
		// notifying old subscribers.
		_listItemSelected.RemoveAllListeners();
		OwnerIcon.mainTexture = null;
		base.OnCardDespawned();
	}

	protected void OnDestroy()
	{
		_listItemSelected.RemoveAllListeners();
	}

	public override void OnCardClicked()
	{
		_listItemSelected.Invoke(this);
	}
}
