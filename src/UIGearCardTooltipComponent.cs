/*
 * Shows a gear tooltip plus a row of weapon cards, one for each rarity the weapon type has visuals
 * for, with a highlight on the requested rarity. Start spawns one pooled card per configured gear
 * rarity and hides the tooltip. Open stores the click point, sets up the cards, then runs the base
 * Open. That Open's refresh is overridden here to reposition the tooltip.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;
using Rarity = Lorrorio.SabersEdge.Data.RarityLevel;
using RarityConfig = Lorrorio.SabersEdge.Data.RarityLevelConfiguration;

public class UIGearCardTooltipComponent : UIGearTooltipComponent
{
	#region Serialized Fields
	[SerializeField] private UIGrid _grid;
	[SerializeField] private UIWeaponCardComponent _cardPrefab;
	[SerializeField] private GameObject _cardHighlight;
	#endregion

	#region Fields
	private List<UIWeaponCardComponent> _cards = new List<UIWeaponCardComponent>();
	private Vector2 _clickPosition;
	#endregion

	#region Unity Methods
	private void Start()
	{
		SpawnCards();
		Close();
	}
	#endregion

	#region Public Methods
	public void Open(WeaponType weaponType, Rarity rarityLevel, Vector2 clickPosition)
	{
		// Must be stored before the base Open, because that call reaches UpdatePosition through
		// RefreshGearTooltip and reads this value.
		_clickPosition = clickPosition;
		SetForgeFlow(weaponType, rarityLevel);
		Open(weaponType, rarityLevel);
	}
	#endregion

	#region Cards Handling
	private void SpawnCards()
	{
		// The card count is fixed here from the gear configuration; SetForgeFlow later hides any
		// cards beyond the weapon type's visuals count.
		foreach (Rarity rarity in DataManager.Instance.GameConfiguration.GearConfiguration.RarityLevels.Select(r => r.RarityLevel))
		{
			var component = PoolManager.Pools[Pools.WorldUI].Spawn(_cardPrefab.transform);
			component.ReParent(_grid.transform);

			var cardComponent = component.GetComponent<UIWeaponCardComponent>();

			_cards.Add(cardComponent);
			component.gameObject.SetActive(true);
		}
	}

	private void SetForgeFlow(WeaponType weaponType, Rarity rarityLevel)
	{
		for (int i = 0; i < _cards.Count; i++)
		{
			if (i >= weaponType.WeaponTypeLevelVisual.Visuals.Count)
			{
				_cards[i].gameObject.SetActive(false);
				continue;
			}
			_cards[i].gameObject.SetActive(true);
			Rarity cardRarity = weaponType.WeaponTypeLevelVisual.Visuals[i].RarityLevel;
			_cards[i].Init(weaponType, cardRarity);
			_cards[i].SetTooltipable(false);

			// The highlight is reparented under the matching card, so it follows that card's place
			// in the grid.
			if (cardRarity == rarityLevel)
			{
				_cardHighlight.gameObject.SetActive(true);
				_cardHighlight.transform.ReParent(_cards[i].transform);
			}
		}
	}
	#endregion

	#region Others
	private void UpdatePosition()
	{
		UIPanel panel = TooltipBackground.root.GetComponent<UIPanel>();
		// Without a UIPanel on the background's root, the tooltip keeps its previous position.
		if (panel == null)
		{
			return;
		}

		GearTooltipGroup.transform.localPosition = TooltipHelper.UpdateLocalPosition(_clickPosition, panel.width, panel.height, TooltipBackground.width, TooltipBackground.height);
	}

	protected override void RefreshGearTooltip()
	{
		base.RefreshGearTooltip();
		UpdatePosition();
	}

	/// <summary>
	/// Sets the position directly; the next Open recomputes it from the click point.
	/// </summary>
	public void SetPosition(Vector2 position)
	{
		GearTooltipGroup.transform.localPosition = position;
	}
	#endregion
}
