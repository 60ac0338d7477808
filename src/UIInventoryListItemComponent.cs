/*
 * Tracks a local count for one inventory gear card and raises InventoryItemSelected when the card
 * is clicked and may be picked. Init caches the card's child sprites and labels once, resets the
 * card and copies the gear's Quantity. DecrementQuantity counts picks down, and at zero it ghosts
 * the card and blocks selection until ResetQuantity reloads the count from the gear. Legendary
 * gear is treated as maxed, which shows a banner and makes clicks do nothing.
 */
using System;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using PathologicalGames;
using UnityEngine;

public class UIInventoryListItemComponent : UIWeaponTypeListItemComponent
{
	public int Index;

	private bool _selected;
	/// <summary>
	/// Working count that picks reduce; gear.Quantity is only read here, and ResetQuantity copies
	/// it back.
	/// </summary>
	private int _quantity = 0;
	/// <summary>
	/// True for Legendary gear; it blocks clicks and stops SetFull from replacing the maxed banner
	/// text.
	/// </summary>
	private bool _maxed = false;

	private string _ForgeMaxed = Localization.GetString("UI_Forge_Maxed");
	private string _ForgeFull = Localization.GetString("UI_Forge_Full");

	private InventoryItemSelectedEvent _inventoryItemSelected = new InventoryItemSelectedEvent();

	public float GhostedAlpha = 0.5f;

	private List<UISprite> _sprites = new List<UISprite>();
	private List<UILabel> _labels = new List<UILabel>();

	private bool _canSelect = true;

	public InventoryItemSelectedEvent InventoryItemSelected
	{
		get { return _inventoryItemSelected; }
	}

	public int Quantity
	{
		get { return _quantity; }
	}

	/// <summary>
	/// This does nothing while maxed, so the maxed banner keeps its text whichever flag is passed.
	/// </summary>
	public void SetFull(bool full)
	{
		if (!_maxed)
		{
			SetBanner(full, _ForgeFull);
		}
	}

	private void SetMaxed(bool maxed)
	{
		SetBanner(maxed, _ForgeMaxed);
	}

	/// <summary>
	/// Needs both the banner object and a gear. With null gear the banner is left in whatever state
	/// it had.
	/// </summary>
	private void SetBanner(bool active, string text)
	{
		if (_inUseGO != null && _gear != null)
		{
			if (_unusableLabel != null)
			{
				_unusableLabel.text = text;
			}

			_inUseGO.SetActive(active);
		}
	}

	public bool CanSelect
	{
		get { return _canSelect; }
		set { _canSelect = value; }
	}

	public override void Init(Gear gear, UIAtlas atlas)
	{
		_gear = gear;
		_canSelect = true;

		// With null gear only the base init runs, so _maxed and _quantity keep the values from the
		// previous gear.
		if (_gear == null)
		{
			base.Init(gear, atlas);
			return;
		}

		_maxed = _gear.RarityLevel == RarityLevel.Legendary;

		// The lists fill only on the first Init that finds them empty, and later Inits reuse them.
		if (_gearCard != null && _sprites.Count == 0)
		{
			_sprites.AddRange(_gearCard.GetComponentsInChildren<UISprite>(true));
		}

		if (_gearCard != null && _labels.Count == 0)
		{
			_labels.AddRange(_gearCard.GetComponentsInChildren<UILabel>(true));
		}

		// Puts back full alpha in case DecrementQuantity ghosted this card for an earlier gear.
		foreach (UISprite sprite in _sprites)
		{
			sprite.alpha = 1.0f;
		}

		_quantity = gear.Quantity;

		base.Init(gear, atlas);

		// For non-legendary gear this passes false, which hides a banner left over from an earlier
		// gear.
		SetMaxed(_maxed);
	}

	public override void OnCardDespawned()
	{
		_inventoryItemSelected.RemoveAllListeners();

		base.OnCardDespawned();
	}

	protected void OnDestroy()
	{
		_inventoryItemSelected.RemoveAllListeners();

		if (_sprites != null)
		{
			_sprites.Clear();
		}
		if (_labels != null)
		{
			_labels.Clear();
		}
	}

	public override void OnCardClicked()
	{
		if (_maxed)
		{
			return;
		}
		if (Empty)
		{
			return;
		}
		if (!_canSelect)
		{
			return;
		}
		_inventoryItemSelected.Invoke(this);
	}

	public void ResetQuantity()
	{
		if (_gear != null)
		{
			_quantity = _gear.Quantity;
			_quantityLabel.text = _quantity.ToString();

			foreach (UISprite sprite in _sprites)
			{
				sprite.alpha = 1.0f;
			}

			_canSelect = true;
		}
	}

	/// <summary>
	/// Example: Quantity 2 gives labels 1 and then 0, and the second call ghosts the sprites and
	/// turns off selection; there is no floor, so further calls go below zero.
	/// </summary>
	public void DecrementQuantity()
	{
		_quantity--;
		_quantityLabel.text = _quantity.ToString();

		if (_quantity <= 0)
		{
			foreach (UISprite sprite in _sprites)
			{
				sprite.alpha = GhostedAlpha;
			}

			_canSelect = false;
		}

	}
}
