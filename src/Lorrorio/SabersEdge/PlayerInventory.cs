/*
 * Holds a player's currency, gear and XP packs, and handles earning and spending. Each currency
 * change is reported to DataTracker and broadcast as OnPlayerCurrencyChangedEvent. When the
 * balance can't cover a cost, RemoveCurrency hands off to the store dispatcher's
 * insufficient-funds callback before deducting. A pending-removal gear list is reported by
 * SaveRemoveGear and emptied after the save service reports a successful save. Gear queries map
 * GearItem records to Gear objects on each call.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using Newtonsoft.Json;
using P31;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge
{
	public class PlayerInventory
	{
		private Player _player;
		private Currency _currency;
		private List<GearItem> _gear = new List<GearItem>();
		private List<XpPackItem> _xpPacks = new List<XpPackItem>();
		private IStoreEventDispatcher _storeEventDispatcher;
		private List<GearItem> _remove = new List<GearItem>();

		public PlayerInventory(Player player, Currency currency)
		{
			this._player = player;
			this._currency = currency;

			// The removal list is cleared only on SaveGameResult.Success, so after a failed save
			// the entries are reported again.
			ServiceLocator.Get<ISaveGameService>().OnGameSaved += (result => {
				if (result == SaveGameResult.Success) _remove.Clear();
			});
		}

		public IStoreEventDispatcher StoreEventDispatcher
		{
			get
			{
				return this._storeEventDispatcher;
			}
			set
			{
				this._storeEventDispatcher = value;
			}
		}
		
		public Currency Currency
		{
			get
			{
				return this._currency;
			}
		}
		
		public IEnumerable<GearItem> GearItems
		{
			get
			{
                return _gear;
            }
		}

		public IEnumerable<XpPackItem> XpPackItems
		{
			get
			{
                return _xpPacks;
            }
		}
		
		public int MaxEnergy
		{
			get
			{
				RankConfiguration rankConfig = DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.FirstOrDefault(r => r.Rank == _player.Progression.Rank);
				if (rankConfig != null)
				{
					return rankConfig.MaxEnergyValue;
				}
				// -1 signals that no rank entry matches the player's rank.
				return -1;
			}
		}

		public void SetCurrency(Currency newCurrency, StoreLocation location)
		{
			// Equal currencies send no tracking and no event. Unlike AddCurrency, this method
			// never marks the player dirty.
			if (newCurrency == this._currency)
			{
				return;
			}
			
			Currency oldCurrency = _currency;
			this._currency = newCurrency;
			DataTracker.Instance.TrackCurrencyUpdate(oldCurrency, newCurrency, location);
			Messenger.Default.Send<OnPlayerCurrencyChangedEvent>(new OnPlayerCurrencyChangedEvent(_player));
		}
		
		public void AddCurrency(Currency currency, StoreLocation location)
		{
			// Skips null input and amounts where doubloons, stones and energy are all zero and no
			// custom currency is positive.
			if (currency == null || (currency.Doubloons == 0 && currency.Stones == 0 && currency.Energy == 0 && !currency.CustomCurrencies.Any(kvp => kvp.Value > 0)))
			{
				return;
			}
			
			this._currency += currency;
			DataTracker.Instance.OnCurrencyEarned(currency, location);
			Messenger.Default.Send<OnPlayerCurrencyChangedEvent>(new OnPlayerCurrencyChangedEvent(_player));
			
			// Only AddCurrency marks the player dirty.
			_player.SetDirty (true);
		}
		
		public bool HasCurrency(Currency cost)
		{
			// Each custom key in the cost must exist in the balance, so a missing key fails even
			// when the cost for it is 0. For example, a cost of 10 doubloons against a balance of
			// 8 gives false.
			foreach (var kvp in cost.CustomCurrencies)
			{
				if (!_currency.CustomCurrencies.ContainsKey(kvp.Key) || kvp.Value > _currency.CustomCurrencies[kvp.Key])
				{
					return false;
				}
			}
			return cost.Doubloons <= _currency.Doubloons && cost.Stones <= _currency.Stones && cost.Energy <= _currency.Energy;
		}
		
		public void RemoveCurrency(Currency cost, StoreLocation location, Action<bool> onComplete)
		{
			if (!HasCurrency(cost))
			{
				// Requires StoreEventDispatcher to be set. On Success the deduction goes ahead,
				// and DoRemoveCurrency does not recheck the balance.
				_storeEventDispatcher.OnInsufficientFunds.Invoke(cost, (result) => {
						if (result == InsufficientFundsResult.Success)
						{
							DoRemoveCurrency(cost, location, onComplete);
						}
						else
						{
							onComplete(false);
						}
				});
			}
			else
			{
				DoRemoveCurrency(cost, location, onComplete);
			}
		}

		private void DoRemoveCurrency(Currency cost, StoreLocation location, Action<bool> onComplete)
		{
			// Deducts field by field from the held currency; for example, 50 doubloons minus a
			// cost of 20 leaves 30. Custom currencies the balance lacks are skipped.
			_currency.Doubloons = _currency.Doubloons - cost.Doubloons;
			_currency.Stones = _currency.Stones - cost.Stones;
			_currency.Energy = _currency.Energy - cost.Energy;
			
			foreach (var kvp in cost.CustomCurrencies)
			{
				if (_currency.CustomCurrencies.ContainsKey(kvp.Key))
				{
					_currency.CustomCurrencies[kvp.Key] -= kvp.Value;
				}
			}
			
			DataTracker.Instance.OnCurrencySpent(cost, location);
			
			Messenger.Default.Send<OnPlayerCurrencyChangedEvent>(new OnPlayerCurrencyChangedEvent(_player));
			// onComplete(true) runs only after tracking and the change event.
			onComplete(true);
		}

		public List<GearItem> Save()
		{
			// Returns the live list, not a copy.
			return _gear;
		}

		public IEnumerable<GearItem> SaveUpdateGear()
		{
			return _gear.Where((GearItem gearItem) => ((IServerSyncable)gearItem).ServerItem != null);
		}

		public IEnumerable<GearItem> SaveRemoveGear()
		{
			return _remove.Where((GearItem gearItem) => ((IServerSyncable)gearItem).ServerItem != null);
		}

		public IEnumerable<XpPackItem> SaveUpdateXpPacks()
		{
			return _xpPacks.Where((XpPackItem xpPackItem) => ((IServerSyncable)xpPackItem).ServerItem != null);
		}

		public void Load(IEnumerable<GearItem> gear, IEnumerable<XpPackItem> xpPacks)
		{
			// Replaces both lists outright. Null arguments throw from ToList.
			_gear = gear.ToList();
			_xpPacks = xpPacks.ToList();
		}
		
		private IEnumerable<Gear> GetGearOfType(WeaponType type)
		{
			// A null type matches all gear. A wearable type matches any wearable gear, whatever
			// its WeaponType. Any other type needs an exact WeaponType match.
			bool isWearable = type != null && type.GearType == GearType.Wearable;
			return this._gear.Select((item => item.GetGear())).Where(gear => type == null || (isWearable ? gear.GearType == GearType.Wearable : gear.WeaponType == type));
		}
		
		private IEnumerable<Gear> OrderGearDescending(IEnumerable<Gear> gear)
		{
			// Highest rarity first, by the integer value of RarityLevel. OrderByDescending is
			// stable, so ties keep inventory order.
			return gear.OrderByDescending((g => (int)g.RarityLevel));
		}
		
		public IEnumerable<Gear> GetGearOrderByDescending(WeaponType type)
		{
			return OrderGearDescending(GetGearOfType(type));
		}

		public IEnumerable<Gear> GetAllGear()
		{
			return _gear.Select((GearItem item) => item.GetGear());
		}

		public IEnumerable<Gear> GetAllGearOfRarity(RarityLevel rarityLevel)
		{
			return _gear.Select((GearItem item) => item.GetGear()).Where(g => g.RarityLevel == rarityLevel);
		}

		public Gear GetGear(WeaponType weaponType, RarityLevel rarityLevel)
		{
			GearItem gearItem = _gear.FirstOrDefault((GearItem g) => g.WeaponType == weaponType && g.Rarity == rarityLevel);
			if (gearItem == null)
			{
				// When nothing matches, returns a new Gear built with 0 as its third argument,
				// without adding it to the inventory.
				return new Gear(weaponType, rarityLevel, 0);
			}
			return gearItem.GetGear();
		}
	}
}
