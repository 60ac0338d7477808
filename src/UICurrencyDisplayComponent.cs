using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Store;
using UnityEngine;

/// <summary>
/// The currency bar (registered as "CurrencyBar"): the player's stones, doubloons and energy, a
/// button that opens the store and one that opens the factions popup. The balances are read from
/// the current player every frame, and a change counts up to the new value.
/// </summary>
public class UICurrencyDisplayComponent : MonoBehaviour
{
	private const string ValueFormat = "# ### ##0";

	[SerializeField]
	private UILabelValueTweener _stonesLabel;

	[SerializeField]
	private UILabelValueTweener _doubloonsLabel;

	[SerializeField]
	private UILabel _energyLabel;

	[SerializeField]
	private UIButton _storeButton;

	[SerializeField]
	private UIButton _factionButton;

	[SerializeField]
	private UIPopupFactions _factionsPopup;

	private IStoreEventDispatcher _storeEventDispatcher;
	private bool _valuesShown;
	private int _stones;
	private int _doubloons;
	private int _energy;
	private int _maxEnergy;

	public IStoreEventDispatcher StoreEventDispatcher
	{
		get { return _storeEventDispatcher; }
		set { _storeEventDispatcher = value; }
	}

	private void Update()
	{
		Player currentPlayer = DataManager.Instance.CurrentPlayer;
		// There is no player before login, so the bar keeps what it shows.
		if (currentPlayer == null)
		{
			return;
		}

		int stones = currentPlayer.Inventory.Currency.Stones;
		int doubloons = currentPlayer.Inventory.Currency.Doubloons;
		if (!_valuesShown)
		{
			// The first values are set directly rather than counted up from zero.
			_stonesLabel.SetValue(stones, ValueFormat);
			_doubloonsLabel.SetValue(doubloons, ValueFormat);
		}
		else
		{
			if (stones != _stones)
			{
				_stonesLabel.UpdateValue(stones, ValueFormat);
			}
			if (doubloons != _doubloons)
			{
				_doubloonsLabel.UpdateValue(doubloons, ValueFormat);
			}
		}
		_stones = stones;
		_doubloons = doubloons;

		int energy = currentPlayer.Inventory.Currency.Energy;
		int maxEnergy = currentPlayer.Inventory.MaxEnergy;
		if (!_valuesShown || energy != _energy || maxEnergy != _maxEnergy)
		{
			_energy = energy;
			_maxEnergy = maxEnergy;
			_energyLabel.text = string.Format("{0}/{1}", _energy, _maxEnergy);
		}

		_valuesShown = true;
	}

	/// <summary>
	/// The faction button shows only where factions matter (the prefight screen).
	/// </summary>
	public void ShowFactionButton(bool show)
	{
		_factionButton.gameObject.SetActive(show);
	}

	/// <summary>
	/// Locks or unlocks both buttons, as tutorials do while they lead the player elsewhere.
	/// </summary>
	public void EnableButtons(bool enabled)
	{
		_storeButton.isEnabled = enabled;
		_factionButton.isEnabled = enabled;
	}

	#region Button events

	/// <summary>
	/// Does nothing in a scene without a store, which leaves the dispatcher unset.
	/// </summary>
	public void OnStoreButtonClicked()
	{
		if (_storeEventDispatcher != null)
		{
			_storeEventDispatcher.OnOpenStoreClicked.Invoke(StoreLocation.CurrencyBarStore);
		}
	}

	public void OnFactionButtonClicked()
	{
		_factionsPopup.Open();
	}

	#endregion
}
