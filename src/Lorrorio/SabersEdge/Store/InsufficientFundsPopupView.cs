/*
 * Shows one popup in one of three modes (not enough doubloons, stones or energy) when the store
 * event dispatcher raises the matching open event, and turns its button clicks back into
 * dispatcher events. Assigning the dispatcher subscribes the three open handlers. Each handler
 * shows only its mode's root, fills the labels, activates the object and registers for the back
 * button. Every button first closes the popup, which deactivates it and unregisters the back
 * button, then invokes its accept or cancel event. The dispatcher must be assigned before the
 * object is destroyed, because OnDestroy removes listeners from it.
 */
using UnityEngine;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge.Store
{
	public class InsufficientFundsPopupView : MonoBehaviour, IInsufficientFundsPopupView, IBackButtonListener
	{
		#region Serialized members

		[SerializeField] private UILabel _requiredFundsLabel;
		[SerializeField] private UILabel _packLabel;
		[SerializeField] private UILabel _doubloonsPackStoneCostLabel;
		[SerializeField] private UILabel _energyRefillStoneCostLabel;
		
		[SerializeField] private GameObject _doubloonsRoot;
		[SerializeField] private GameObject _stonesRoot;
		[SerializeField] private GameObject _energyRoot;
		
		[SerializeField] private UILabel _energyLabel;
		[SerializeField] private UILabel _energyCountLabel;
		
		#endregion
		
		#region Private members
		
		private IStoreEventDispatcher _storeEventDispatcher;
		
		#endregion
		
		#region IInsufficientFundsPopupView implementation
		
		IStoreEventDispatcher IInsufficientFundsPopupView.StoreEventDispatcher
		{
			get { return _storeEventDispatcher; }
			// Listeners are added only here, so the popup stays inert until a dispatcher is
			// assigned.
			set
			{
				_storeEventDispatcher = value;
				_storeEventDispatcher.OnOpenInsufficientDoubloons.AddListener(OnOpenDoubloonsPopup);
				_storeEventDispatcher.OnOpenInsufficientStones.AddListener(OnOpenStonesPopup);
				_storeEventDispatcher.OnOpenInsufficientEnergy.AddListener(OnOpenEnergyPopup);
			}
		}
		
		#endregion
		
		/// <summary>
		/// The popup starts hidden and stays that way until one of the open events activates it.
		/// </summary>
		private void Start ()
		{
			Close ();
		}
		
		private void OnDestroy()
		{
			_storeEventDispatcher.OnOpenInsufficientDoubloons.RemoveListener(OnOpenDoubloonsPopup);
			_storeEventDispatcher.OnOpenInsufficientStones.RemoveListener(OnOpenStonesPopup);
			_storeEventDispatcher.OnOpenInsufficientEnergy.RemoveListener(OnOpenEnergyPopup);
		}
		
		/// <summary>
		/// Doubloons mode fills the required amount, the pack quantity and the pack's stone cost;
		/// for example, (500, 1000, 20) sets the three labels to "500", "1000" and "20".
		/// </summary>
		private void OnOpenDoubloonsPopup (int doubloons, int packQuantity, int stoneCost)
		{
			_doubloonsRoot.SetActive(true);
			_stonesRoot.SetActive(false);
			_energyRoot.SetActive(false);
			
			_requiredFundsLabel.text = doubloons.ToString();
			_packLabel.text = packQuantity.ToString();
			_doubloonsPackStoneCostLabel.text = stoneCost.ToString();
		
			this.gameObject.SetActive (true);
			
			// Back-button registration lasts while the popup is open; Close removes it.
			SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
		}
		
		/// <summary>
		/// Stones mode only fills the shared required-funds label; the doubloon labels keep their
		/// earlier text but are hidden with their root.
		/// </summary>
		private void OnOpenStonesPopup (int stones)
		{
			_doubloonsRoot.SetActive(false);
			_stonesRoot.SetActive(true);
			_energyRoot.SetActive(false);
			
			_requiredFundsLabel.text = stones.ToString();

			this.gameObject.SetActive (true);
			
			SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
		}
		
		private void OnOpenEnergyPopup (int energy, int quantityToRefill, int stoneCost)
		{
			_doubloonsRoot.SetActive(false);
			_stonesRoot.SetActive(false);
			_energyRoot.SetActive(true);
			
			_requiredFundsLabel.text = energy.ToString();
			_energyRefillStoneCostLabel.text = stoneCost.ToString();
			
			// The refill value from the store configuration fills {0} of the localized format, and
			// the count label below shows the same value as a plain number.
			_energyLabel.text = string.Format(Localization.Localization.GetString("UI_Store_GetEnergy_loc"), DataManager.Instance.GameConfiguration.StoreConfiguration.EnergyRefillValue);
			_energyCountLabel.text = DataManager.Instance.GameConfiguration.StoreConfiguration.EnergyRefillValue.ToString();
		
			this.gameObject.SetActive (true);
			
			SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
		}
		
		private void Close()
		{
			this.gameObject.SetActive (false);
			
			SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
		}
		
		/// <summary>
		/// The popup is closed before the event fires, so a listener that reopens it through an
		/// open event is not undone by this close.
		/// </summary>
		public void OnCancelClicked ()
		{
			Close();
			
			_storeEventDispatcher.OnCancelBuyMore.Invoke();
		}
		
		public void OnBuyDoubloonsPackClicked ()
		{
			Close();
			
			_storeEventDispatcher.OnAcceptBuyDoubloonsPack.Invoke();
		}
		
		public void OnBuyMoreStonesClicked()
		{
			Close();
			
			_storeEventDispatcher.OnAcceptBuyMoreStones.Invoke();
		}
		
		public void OnBuyEnergyClicked()
		{
			Close();
			
			_storeEventDispatcher.OnAcceptBuyEnergy.Invoke();
		}

		/// <summary>
		/// The back button counts as cancel, so it also raises OnCancelBuyMore.
		/// </summary>
		public void OnBackButton()
		{
			OnCancelClicked();
		}
	}
}
