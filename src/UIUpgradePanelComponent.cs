using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Main owner for the upgrade forging UI.
/// </summary>
public class UIUpgradePanelComponent : UIBaseFullscreenPanelComponent
{
	///<summary>Forging Scenario: Length in sec for the fusion animation. FX etc. is playing.</summary>
	[Header("Forging Scenario")]
	[SerializeField]
	private float _fusionAnimationTime = 1.5f;
	/// <summary>Forging Scenario: Delay from the finish of the fusion animation and the input unblocking</summary>
	[SerializeField()]
	private float _delayBeforeInput = 1.2f;

	/// <summary>
	/// Stores the purchase dispatcher in upgrade forging scenario
	/// The purchase dispatcher is in charge of all purchase behavior system.
	/// </summary>
	public Lorrorio.SabersEdge.Store.IStoreEventDispatcher StoreEventDispatcher
	{
		get
		{
			return _storeEventDispatcher;
		}
		set
		{
			_storeEventDispatcher = value;
		}
	}

	#region UI References

	/// <summary>
	/// Gear inventory list
	/// </summary>
	[SerializeField]
	[Header("UI References")]
	private UIInventoryListComponent _inventoryList;

	/// <summary>
	/// List of Material slots.
	/// </summary>
	[SerializeField]
	private List<UIUpgradeMaterialSlotComponent> _materialSlots;

	/// <summary>
	/// Target slot.
	/// </summary>
	[SerializeField]
	private UIUpgradeMaterialSlotComponent _targetSlot;

	/// <summary>
	/// Target old gear slot. 
	/// </summary>
	[SerializeField]
	private UIUpgradeMaterialSlotComponent _oldTargetSlot;

	/// <summary>
	/// Progress bar displaying xp information on the target.
	/// </summary>
	[SerializeField]
	private UIStatBarComponent _upgradeXPProgress;

	/// <summary>
	/// The forge button go.
	/// </summary>
	[SerializeField]
	private GameObject _forgeButtonGO;
	/// <summary>
	/// The forge button.
	/// </summary>
	[SerializeField]
	private UIButton _forgeButton;
	/// <summary>
	/// The forging cost label.
	/// </summary>
	[SerializeField]
	private UILabel _forgingCostLabel;

	/// <summary>
	/// Filter panel.
	/// </summary>
	[SerializeField]
	private UIRarityFilterListComponent _filterPanel;

	/// <summary>
	/// The full screen input.
	/// </summary>
	[SerializeField]
	private UIFullScreenInputComponent _fullScreenInput;
	/// <summary>
	/// Popup for the target.
	/// </summary>
	[SerializeField]
	private UIUpgradePopupComponent _upgradePopup;
	/// <summary>
	/// The lava fx.
	/// </summary>
	[SerializeField]
	private UIUpgradeLavaFXComponent _lavaFX;


	/// <summary>
	/// The contextual hint label.
	/// It's displaying what's the next thing to do.
	/// </summary>
	[SerializeField]
	private UILocalize _contextualHintLabel;

	/// <summary>
	/// The autofill button.
	/// Fills the target material slots with the highest amount materials.
	/// This eiher fills remaining slots or override currently selected ones.
	/// </summary>
	[SerializeField]
	private UIButton _autoFillButton;

	/// <summary>
	/// The progress go.
	/// </summary>
	[SerializeField]
	private GameObject _progressGO;
	/// <summary>
	/// The progress label total.
	/// Display the total amount of points required for ugprade.
	/// </summary>
	[SerializeField]
	private UILabel _progressLabelTotal;
	/// <summary>
	/// The progress label current.
	/// When hidden displays how many material slots are already selected.
	/// </summary>
	[SerializeField]
	private UILabel _progressLabelCurrent;
	/// <summary>
	/// The progress label upgrading.
	/// When shown, Display the amount of points the currently selected materials will add to the target.
	/// </summary>
	[SerializeField]
	private UILabel _progressLabelUpgrading;

	/// <summary>
	/// Component responsible for preventing the user interaction while callinf the forging service.
	/// </summary>
	[SerializeField]
	private UIWaitingResponseComponent _waitingResponseComponent;

	#endregion //UI References

	/// <summary>Selected upgrade target gear (there can be only one target).</summary>
	private UIUpgradeMaterialComponent _target;

	/// <summary>
	/// The materials currently selected for the forging scenario.
	/// </summary>
	private UIUpgradeMaterialComponent[] _materials;

	/// <summary>
	/// The forging cost.
	/// </summary>
	private int _forgingCost;

	/// <summary>
	/// The new xp.
	/// </summary>
	private int _newXp;

	/// <summary>
	/// The gear anim copy.
	/// </summary>
	private Gear _gearAnimCopy;

	/// <summary>
	/// Most recent filter.
	/// Used to check whether we need to refresh the list on filter updated.
	/// </summary>
	private RarityLevel? _currentFilter;

	/// <summary>
	/// The forge task.
	/// </summary>
	private Task _forgeTask;

	/// <summary>
	/// The inventory refresh task.
	/// </summary>
	private Task _inventoryRefreshTask;

	/// <summary>
	/// The old gear.
	/// </summary>
	private Gear _oldGear;

	/// <summary>
	/// Service in charge of event handling in purchase scenario.
	/// </summary>
	private IStoreEventDispatcher _storeEventDispatcher;

	/// <summary>
	/// The count of actually selected material slots.
	/// </summary>
	private int MaterialCount
	{
		get
		{
			int count = 0;
			for (int i = 0; i < _materials.Length; i++)
			{
				if (_materials[i] != null)
				{
					count++;
				}
			}
			return count;
		}
	}

	#region PanelOverride
	/// <summary>
	/// See base.
	/// </summary>
	public override MenuType MenuType
	{
		get
		{
			return MenuType.Fusion;
		}
	}
	#endregion //PanelOverride

	/// <summary>Returns true if the selected target still requires material for ugprade.</summary>
	public bool CanSelect
	{
		get
		{
			bool hasEnoughMaterial = false;
			if (_target != null)
			{
				int requiredXP = GearUpgradeParameters.GetUpgradePointsRequired(_target.Gear);
				hasEnoughMaterial = MaterialCount >= requiredXP;
			}

			// A material can be selected only while a slot is free and the material count is still
			// below the required points. With no target, only free slots matter.
			return MaterialCount < _materialSlots.Count && !hasEnoughMaterial;
		}
	}

	/// <summary>
	/// See field.
	/// </summary>
	public UIInventoryListComponent InventoryList
	{
		get
		{
			return _inventoryList;
		}
	}

	/// <summary>
	/// See field.
	/// </summary>
	public UIUpgradeMaterialSlotComponent TargetSlot
	{
		get
		{
			return _targetSlot;
		}
	}

	/// <summary>
	/// See field.
	/// </summary>
	public List<UIUpgradeMaterialSlotComponent> MaterialSlots
	{
		get
		{
			return _materialSlots;
		}
	}

	/// <summary>
	/// True if user selected a target for the forging, false otherwise.
	/// </summary>
	public bool HasTargetSelected
	{
		get
		{
			return TargetSlot.HasMaterial;
		}
	}

	#region MonoBehaviour
	/// <summary>
	/// Init materials slots.
	/// </summary>
	private void Awake()
	{
		// One entry per slot, with the same index as _materialSlots. An empty slot is null.
		_materials = new UIUpgradeMaterialComponent[_materialSlots.Count];
	}
	#endregion

#region BasePanel
	/// <summary>
	/// See base.
	/// </summary>
	protected override void OpenInternal()
	{
		ClearUpgradeScenario();

		// The popup is turned on and then closed, so it starts in its closed state before anything
		// opens it.
		_upgradePopup.gameObject.SetActive(true);
		_upgradePopup.Close();

		_inventoryList.InventoryItemSelectedEvent.AddListener(OnInventorySelected);
		_materialSlots.ForEach(delegate(UIUpgradeMaterialSlotComponent upgradeMaterialSlot)
		{
			upgradeMaterialSlot.OnMaterialSlotUpdated.AddListener(OnMaterialSlotUpdated); 
		});
		_materialSlots.ForEach(delegate(UIUpgradeMaterialSlotComponent upgradeMaterialSlot)
		{
			upgradeMaterialSlot.OnMaterialSlotClicked.AddListener(OnMaterialSlotClicked); 
		});
		_targetSlot.OnMaterialSlotClicked.AddListener(OnTargetSlotClicked);
		_filterPanel.FilterUpdated += OnFilterUpdated;

		ToggleForgeButton(false);
		InitFilters();

		// Any refresh still running is stopped first, so two coroutines never rebuild the list at
		// the same time.
		StopRefreshInventoryTask();
		_inventoryRefreshTask = new Task(DelayInventoryRefresh());

		_autoFillButton.isEnabled = false;
		UpdateProgressLabel();
	}

	/// <summary>
	/// Stops the refresh inventory task.
	/// </summary>
	private void StopRefreshInventoryTask()
	{
		if (_inventoryRefreshTask != null)
		{
			_inventoryRefreshTask.Stop();
			_inventoryRefreshTask = null;
		}
	}

	/// <summary>
	/// Init the filter menu by selecting all choices.
	/// </summary>
	private void InitFilters()
	{
		List<RarityLevel> rarityToFilter = new List<RarityLevel>();

		rarityToFilter.Add(RarityLevel.Common);
		rarityToFilter.Add(RarityLevel.Uncommon);
		rarityToFilter.Add(RarityLevel.Rare);
		rarityToFilter.Add(RarityLevel.Epic);
		rarityToFilter.Add(RarityLevel.Legendary);

		_filterPanel.PopulateRarityFilters(rarityToFilter);
		_currentFilter = _filterPanel.ActiveFilter;
	}

	/// <summary>
	/// <see cref="UIBaseFullscreenPanelComponent"/>
	/// </summary>
	protected override void CloseInternal()
	{
		_inventoryList.InventoryItemSelectedEvent.RemoveListener(OnInventorySelected);
		_materialSlots.ForEach(delegate(UIUpgradeMaterialSlotComponent upgradeMaterialSlot)
		{
			upgradeMaterialSlot.OnMaterialSlotUpdated.RemoveListener(OnMaterialSlotUpdated); 
		});
		_materialSlots.ForEach(delegate(UIUpgradeMaterialSlotComponent upgradeMaterialSlot)
		{
			upgradeMaterialSlot.OnMaterialSlotClicked.RemoveListener(OnMaterialSlotClicked); 
		});
		_targetSlot.OnMaterialSlotClicked.RemoveListener(OnTargetSlotClicked);
		_filterPanel.FilterUpdated -= OnFilterUpdated;

		ClearUpgradeScenario();
		_inventoryList.ClearPanel();
		// Runs after the list is cleared, so the assets the list held can now be unloaded.
		Resources.UnloadUnusedAssets();
        _filterPanel.ClearPanel();

        RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip").Close();
	}
	#endregion //BasePanel

	/// <summary>
	/// Function executed when forge button is clicked.
	/// </summary>
	public void OnForgeClick()
	{
		// If the task is in forging : do nothing
		if (_forgeTask != null)
		{
			return;
		}

		Messenger.Default.Send<OnForgeButtonClickedEvent>(new OnForgeButtonClickedEvent());

		SFXEvent forgeEvent = new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_BtnPressed);
		forgeEvent.SendSFXEvent();

		// Count how many materials we're going to use
		int count = MaterialCount;

		_forgeButton.isEnabled = false;
		_waitingResponseComponent.EnableWaiting(true);
		_fullScreenInput.gameObject.SetActive(true);
		PurchaseUpgrade();
	}

	/// <summary>
	/// Uses Server services to upgrade an item.
	/// </summary>
	private void PurchaseUpgrade()
	{
		// Kept so the scenario and the popup-close handler can compare against the gear's rarity
		// as it was before the upgrade.
		_oldGear = _target.Gear;

		List<Gear> materialsToUse = _materials.Where(m => m != null && m.Gear != null).Select(m => m.Gear).ToList();

		IGameCurrencyPurchaseService purchaseService = ServiceLocator.Get<IGameCurrencyPurchaseService>();
		purchaseService.PurchaseGearUpgrade(_target.Gear, materialsToUse, result =>
        {
			if (result.Succeeded)
			{
				Messenger.Default.Send<ForgeUsedEvent>(new ForgeUsedEvent());
				// The scenario starts only after the server confirms the purchase. OnForgeClick
				// uses _forgeTask to block a second purchase while this one plays.
				_forgeTask = new Task(ForgeScenario());
				ToggleForgeButton(false);
				_waitingResponseComponent.EnableWaiting(false);
			}
			else if(result.ErrorCode == GameCurrencyPurchaseResult.PurchaseErrorCode.InsufficientFunds)
			{

				// The amount offered for top-up is the full forging cost as last worked out, not
				// the gap between the cost and the player's funds.
				_storeEventDispatcher.OnInsufficientFunds.Invoke(new Currency(_forgingCost, 0), (insufficientFundsResult =>
				{
					if (insufficientFundsResult == InsufficientFundsResult.Success)
					{
						// When the top-up succeeds, the same purchase is sent again. A new
						// shortfall opens another top-up, so this repeats until the purchase goes
						// through, fails in another way, or the player cancels.
						PurchaseUpgrade();
					}
					else
					{
						OnPurchaseFailed();
					}
				}));
			}
			else
			{
				OnPurchaseFailed();
			}
		});
	}

	/// <summary>
	/// Handles the purchase failure case.
	/// </summary>
	private void OnPurchaseFailed()
	{
		_forgeButton.isEnabled = true;
		_waitingResponseComponent.EnableWaiting(false);
		_fullScreenInput.gameObject.SetActive(false);
	}

	/// <summary>
	/// Toggles forge button.
	/// </summary>
	/// <param name="enabled">If set to <c>true</c> enabled.</param>
	private void ToggleForgeButton(bool enabled)
	{
		_forgeButton.isEnabled = enabled;
		_forgeButtonGO.SetActive(enabled);
	}

#region ForgeScenario
	/// <summary>
	/// Animated scenario for the forging process
	/// </summary>
	private IEnumerator ForgeScenario()
	{
		_fullScreenInput.gameObject.SetActive(true);
		BackButtonHandlerComponent.Instance.Enable(false);
		// Logged before the materials are cleared, so the count still holds the gears used.
		DataTracker.Instance.OnForge(_oldGear, GetMaterialGears().Count, true,  ResultType.Success);

		// Start fusion sequence
		for (int i = 0; i < _materials.Length; i++)
		{
			if (_materials[i] != null)
			{
				_materials[i].ToggleUpgradeFX(true);
			}
		}

		yield return new WaitForSeconds(_fusionAnimationTime);

		// - reset the forge menu.
		foreach (UIUpgradeMaterialSlotComponent materialSlot in _materialSlots)
		{
			materialSlot.ClearMaterial();
            materialSlot.SetFull(false);
		}
		_progressGO.SetActive(false);
		_progressLabelTotal.gameObject.SetActive(false);
		_progressLabelCurrent.gameObject.SetActive(false);
		_progressLabelUpgrading.gameObject.SetActive(false);

		// - Show the success popup
		Gear upgradedGear = new Gear(
			_oldGear.WeaponType,
			(RarityLevel)((int)_oldGear.RarityLevel + 1),
			1);

		_targetSlot.MaterialItem.SetGear(upgradedGear, _inventoryList.GetAtlasForGear(upgradedGear));

		_upgradePopup.UpgradePopupClosed += OnUpgradePopupClosed;
		_upgradePopup.Open(_targetSlot.MaterialItem);

		new Task(DelayedListenToFullScreenInput());

		// The target stays in place so the upgraded gear remains on show while the popup is open.
		// ClearUpgradeScenario also stops _forgeTask, but this coroutine has already reached its
		// end.
		ClearUpgradeScenario(false);
	}

	/// <summary>
	/// Wait a bit then listen to the full screen input from the user. 
	/// The user can tap the screen to dismiss popup infos.
	/// </summary>
    private IEnumerator DelayedListenToFullScreenInput()
	{
		yield return new WaitForSeconds(_delayBeforeInput);
		_upgradePopup.ShowTooltip();
		_fullScreenInput.FullScreenInput += OnFullScreenInput;
	}

	/// <summary>
	/// Delay the refreshing of the inventory list.
	/// </summary>
    private IEnumerator DelayInventoryRefresh(RarityLevel? filter = null)
	{
		// Make sure to take all interaction when we close the window.
		_fullScreenInput.gameObject.SetActive(true);
		BackButtonHandlerComponent.Instance.Enable(false);

		// Prepare a frame to hide of the item...
		_inventoryList.ClearPanel();
		// A frame passes between clearing and filling the grid so the old items are gone before
		// new ones are built.
		yield return null;

		// Populate the grid with the new rarity.
		_inventoryList.PopulateGrid(filter);
		yield return null;

		_inventoryList.UpdateSelectionEnabled();
		MasterAudio.PlaySoundAndForget(UIAudio.SFX_Slide_Up);

		// Make sure to release the gesture
		_fullScreenInput.gameObject.SetActive(false);
		BackButtonHandlerComponent.Instance.Enable(true);

		Messenger.Default.Send<OnForgePanelOpenEvent>(new OnForgePanelOpenEvent());
	}
#endregion //ForgeScenario

	/// <summary>
	/// Reset the forge menu to initial state.
	/// </summary>
	private void ClearUpgradeScenario(bool clearTarget = true)
	{
		if (_forgeTask != null)
		{
			_forgeTask.Stop();
			_forgeTask = null;
		}

		_newXp = 0;

		if (_target != null)
		{
			// This drops every listener on the target item, not only the ones added by this panel.
			_target.InventoryItemSelected.RemoveAllListeners();
		}

		if (clearTarget)
		{
			_target = null;
			_targetSlot.ClearMaterial();
		}

		foreach (UIUpgradeMaterialSlotComponent upgradeMaterialSlot in _materialSlots)
		{
			upgradeMaterialSlot.ClearMaterial();
		}

		for (int i = 0; i < _materials.Length; i++)
		{
			_materials[i] = null;
		}

		_inventoryList.UpdateSelectionEnabled();

		_upgradeXPProgress.MaxValue = 1;
		_upgradeXPProgress.SetStat(0);
		_upgradeXPProgress.ResetProgress();

		_lavaFX.Reset();
		_targetSlot.ToggleTargetGlowPendingFX(false);

		_forgingCost = 0;
		// The placeholder shows until at least one material sets a cost.
		_forgingCostLabel.text = "----";

		ToggleForgeButton(false);
		RefreshMessage();
	}

#region Internal From UI
	/// <summary>
	/// Behaviour for when a material slot gets updated.
	/// Either when added or removed.
	/// </summary>
	/// <param name="slot">Material Slot updated with its new content</param>
	private void OnMaterialSlotUpdated(UIUpgradeMaterialSlotComponent slot)
	{
		if (_materialSlots.Contains(slot))
		{
			//check which material it is
			int index = _materialSlots.IndexOf(slot);
			_lavaFX.ToggleMaterialLava(index, true);
		}

		//place target on lava
		var materialCount = MaterialCount;
		_lavaFX.ToggleTargetLava((materialCount > 0));
		_targetSlot.ToggleTargetGlowPendingFX((materialCount > 0));
	}

	/// <summary>
	/// Removes material when clicking on target slot.
	/// </summary>
	/// <param name="slot">Slot.</param>
	private void OnTargetSlotClicked(UIUpgradeMaterialSlotComponent slot)
	{
		if (!slot.HasMaterial)
		{
			return;
		}

		// Logged as a cancelled forge before the scenario is cleared, while _target is still set.
		DataTracker.Instance.OnForge(_target.Gear, GetMaterialGears().Count, false, ResultType.Cancelled);

		ClearUpgradeScenario();
		OnMaterialUpdated();
		_filterPanel.SetAllFilterEnabled(true);
		_filterPanel.ClearFilter();
	}

	/// <summary>
	/// Removes material when clicking a material slot.
	/// </summary>
	/// <param name="slot">Slot.</param>
	private void OnMaterialSlotClicked(UIUpgradeMaterialSlotComponent slot)
	{
		for (int i = 0; i < _materialSlots.Count; ++i)
		{
			UIUpgradeMaterialSlotComponent materialSlot = _materialSlots[i];

			if (_materialSlots[i] == slot)
			{
				if (materialSlot.HasMaterial)
				{
					RemoveMaterial(materialSlot, i);
				}
				return;
			}
		}
    }

	/// <summary>
	/// Method called when the Popupclose button is called
	/// </summary>
	/// <param name="resubmitGear">The gear used in case of reenter upgrade : resubmit</param>
	private void OnUpgradePopupClosed(Gear resubmitGear, Character owner)
	{
		_upgradePopup.UpgradePopupClosed -= OnUpgradePopupClosed;

		// Are we going to try to upgrade again ?
		if (resubmitGear.RarityLevel == _oldGear.RarityLevel && resubmitGear.RarityLevel != RarityLevel.Legendary)
		{
			SetUpgradeTargetGear(resubmitGear, owner, _targetSlot.transform, false);
		}
		else
		{
			ClearUpgradeScenario();
			OnMaterialUpdated();
			_filterPanel.SetAllFilterEnabled(true);
			_filterPanel.ClearFilter();
		}

		StopRefreshInventoryTask();
		_inventoryRefreshTask = new Task(DelayInventoryRefresh(_currentFilter));

		_fullScreenInput.gameObject.SetActive(false);
		BackButtonHandlerComponent.Instance.Enable(true);
	}

	/// <summary>
	/// Frees memory.
	/// </summary>
	protected override void OnDestroy()
	{
		_inventoryList.InventoryItemSelectedEvent.RemoveAllListeners();
		_inventoryList.ClearPanel();
		_inventoryList = null;

		foreach (UIUpgradeMaterialSlotComponent materialSlot in _materialSlots)
		{
			materialSlot.OnMaterialSlotUpdated.RemoveAllListeners();
			materialSlot.OnMaterialSlotClicked.RemoveAllListeners();
			materialSlot.ClearMaterial();
		}

		_materialSlots.Clear();

		for (int i = 0; i < _materials.Length; i++)
		{
			_materials[i] = null;
		}

		_targetSlot.OnMaterialSlotUpdated.RemoveAllListeners();
		_targetSlot.OnMaterialSlotClicked.RemoveAllListeners();

		_upgradePopup.UpgradePopupClosed -= OnUpgradePopupClosed;
		_filterPanel.FilterUpdated -= OnFilterUpdated;

		base.OnDestroy();
	}

#endregion //Internal From UI

#region Internal From Server

	/// <summary>
	/// Sets the upgrade target gear.
	/// </summary>
	/// <param name="targetGear">Target gear.</param>
	/// <param name="owner">Character owner.</param>
	/// <param name="parent">Tansform to animate from</param>
	/// <param name="animated">If set to <c>true</c> animated.</param>
	private void SetUpgradeTargetGear(Gear targetGear, Character owner, Transform parent, bool animated = true)
	{
		UIAtlas atlas = _inventoryList.GetAtlasForGear(targetGear);

		_targetSlot.AddMaterial(targetGear, owner, atlas, parent, animated);

		_oldTargetSlot.ClearMaterial();
		_oldTargetSlot.AddMaterial(targetGear, owner, atlas, _oldTargetSlot.transform.parent, false);

		_targetSlot.ToggleTargetGlowFusionFX(false);
		_target = _targetSlot.MaterialItem;

		OnMaterialUpdated();

		// Unique gear can't be upgraded, so the target is cleared right after being set. The bar
		// scale is set first but is then reset by ClearUpgradeScenario.
		if (_target.Gear.RarityLevel == RarityLevel.Unique)
		{
			SetInitialTargetXP(true);
			ClearUpgradeScenario();
			return;
		}
		else
		{
			SetInitialTargetXP();
			RefreshMessage();			
			ToggleForgeButton(false);
			_inventoryList.UpdateSelectionEnabled();
			// Once a target is chosen, the list is locked to its rarity, because materials must
			// match the target's rarity.
			_filterPanel.SetFilter(targetGear.RarityLevel);
			_filterPanel.SetAllFilterEnabled(false);
		}
	}

	/// <summary>
	/// Adds a material to the material slot.
	/// This is added from list item user interaction.
	/// Not used when auto fill is enabled.
	/// </summary>
	/// <param name="item">Item.</param>
	private void AddMaterialToSlot(UIInventoryListItemComponent item)
	{
		for (int i = 0; i < _materials.Length; i++)
		{
			if (_materials[i] == null)
			{
				Gear gear = item.Gear;
				UIAtlas atlas = _inventoryList.GetAtlasForGear(gear);

				_materialSlots[i].AddMaterial(gear, item.OwnerCharacter, atlas, item.transform, true);
				_materials[i] = _materialSlots[i].MaterialItem;

				// Sets the forge button from the new count before the cost and XP are updated.
				ToggleForgeButton(IsFull());
				RefreshMessage();
				UpdateForgingCost();
				int boost = GearUpgradeParameters.GetUpgradePointsBoost(GetMaterialGears(), _target.Gear);
				UpdateXP(boost);
				_inventoryList.UpdateSelectionEnabled();
				RefreshMessage();

				break;
			}
		}
		OnMaterialUpdated();
	}

	/// <summary>
	/// Refreshs the message displayed in the middle of the menu.
	/// It's used to tell the user what needs to be done next.
	/// </summary>
	private void RefreshMessage()
	{
		if (!_targetSlot.HasMaterial)
		{
			_contextualHintLabel.key = "UI_Fusion_Contextual_Hint_Upgrade";
		}
		else if (MaterialCount < _materialSlots.Count)
		{
			_contextualHintLabel.key = "UI_Fusion_Contextual_Hint_Material";
		}
		else
		{
			_contextualHintLabel.key = "UI_Fusion_Contextual_Hint_Full";
		}

		_contextualHintLabel.Localize();
	}

	/// <summary>
	/// Removes the material.
	/// </summary>
	/// <param name="materialSlot">Material slot.</param>
	/// <param name="index">Index.</param>
	private void RemoveMaterial(UIUpgradeMaterialSlotComponent materialSlot, int index)
	{
		_materials[index] = null;

		materialSlot.ClearMaterial();

		_lavaFX.ToggleMaterialLava(index, false);
		
		UpdateForgingCost();
		OnMaterialUpdated();
		int boost = GearUpgradeParameters.GetUpgradePointsBoost(GetMaterialGears(), _target.Gear);
		UpdateXP(boost);
		_inventoryList.UpdateSelectionEnabled();
		ToggleForgeButton(IsFull());

		// UpdateForgingCost has just written a number, so the placeholder is put back when no
		// materials are left.
		if (MaterialCount == 0)
		{
			_forgingCostLabel.text = "----";
		}

		RefreshMessage();
	}

	/// <summary>
	/// Gets the material gears.
	/// </summary>
	/// <returns>The material gears.</returns>
	private List<Gear> GetMaterialGears()
	{
		List<Gear> materials = new List<Gear>();
		for (int i = 0; i < _materials.Length; i++)
		{
			if (_materials[i] != null)
			{
				materials.Add(_materials[i].Gear);
			}
		}
		return materials;
	}
#endregion //Internal from server

	/// <summary>
	/// Updates the forging cost to be displayed.
	/// </summary>
	private void UpdateForgingCost()
	{
		Gear gear = _target.Gear;
		List<Gear> materialGears = GetMaterialGears();

		_forgingCost = GearUpgradeParameters.GetUpgradeCost(gear, materialGears);
		_forgingCostLabel.text = _forgingCost.ToString();
	}

	/// <summary>
	/// Sets the target xp by using the ugprade progress bar.
	/// </summary>
	/// <param name="maxLevelReached">If set to <c>true</c> max level reached.</param>
	private void SetInitialTargetXP(bool maxLevelReached = false)
	{
		int requiredForUpgrade = GearUpgradeParameters.GetUpgradePointsRequired(_target.Gear);
		
		_upgradeXPProgress.MaxValue = requiredForUpgrade;
		_upgradeXPProgress.SetStat(0, false);
	}

	/// <summary>
	/// Updates the XP of the upgrade target.
	/// </summary>
	/// <param name="xp">The XP added by the selected materials.</param>
	private void UpdateXP(int xp)
	{
		_newXp = xp;

		int remainingXp = _newXp;
		int maxXP = GearUpgradeParameters.GetUpgradePointsRequired(_target.Gear);

		// With a single target the required value never changes, so the loop only brings
		// remainingXp into the range 1..maxXP. The bar is still set from the full _newXp.
		while (remainingXp > maxXP)
		{
			remainingXp -= maxXP;
			maxXP = GearUpgradeParameters.GetUpgradePointsRequired(_target.Gear);
		}

		_upgradeXPProgress.SetStat(_newXp, true);
	}

#region UIEventHandler
	/// <summary>
	/// Raises the inventory selected event.
	/// </summary>
	/// <param name="item">Item.</param>
	public void OnInventorySelected(UIInventoryListItemComponent item)
	{
		if (!_targetSlot.HasMaterial)
		{
			SetUpgradeTargetGear(item.Gear, item.OwnerCharacter, item.transform);
			return;
		}

		if (MaterialCount < _materialSlots.Count)
		{
			AddMaterialToSlot(item);
		}
	}
#endregion

	/// <summary>
	/// Raises the filter updated event.
	/// </summary>
	private void OnFilterUpdated()
	{
		// With an unchanged filter and no target, a refresh is skipped. Once a target is set,
		// every filter update triggers a refresh.
		if (_currentFilter == _filterPanel.ActiveFilter && (_target == null || _target.Gear == null))
		{
			// Filter did not change and
			// the target slot is empty
			// No refresh is needed
			return;
		}

		_currentFilter = _filterPanel.ActiveFilter;

		StopRefreshInventoryTask();
		_inventoryRefreshTask = new Task(DelayInventoryRefresh(_currentFilter));
	}

	/// <summary>
	/// Updates the appearance of the auto fill button.
	/// </summary>
	private void UpdateAutoFillButton()
	{
		if (_target != null && _target.Gear != null)
		{
			int materialCount = _materialSlots.Count(m => m.HasMaterial);
			int neededMaterials = GearUpgradeParameters.GetUpgradePointsRequired(_target.Gear);

			// Add it all up
			int totalMaterialCount = 0;
			foreach (Gear gear in DataManager.Instance.CurrentPlayer.Inventory.GetAllGearOfRarity(_target.Gear.RarityLevel))
			{
				totalMaterialCount += gear.Quantity;
			}

			// Materials already in the slots and the target itself are counted as part of the
			// stock of this rarity, so both are taken away from the total.
			totalMaterialCount -= materialCount;

			// Remove 1 slot for the target
			totalMaterialCount -= 1;

			// Can't autofill if there are no potential materials
			_autoFillButton.isEnabled = totalMaterialCount > 0;
		}
		else
		{
			_autoFillButton.isEnabled = false;
		}
	}

	/// <summary>
	/// Fills the target material slots with the highest amount materials.
	/// This eiher fills remaining slots or override currently selected ones.
	/// </summary>
	public void OnAutoFillClicked()
	{
		// The number of gears in the inventory needs to be 1 more than the points required for upgrading
		// This is because the gear considered the upgrade target can't be used as a material on itself and it also
		// can't be in the inventory
		int requiredMaterial = GearUpgradeParameters.GetUpgradePointsRequired(_target.Gear);

		// First, we have to calculate the total amount of each gear available
		List<Gear> totalMaterialGears = DataManager.Instance.CurrentPlayer.Inventory.GetAllGearOfRarity(_target.Gear.RarityLevel).ToList();
		
		// Remove the target from the inventory shortlist
		// Remove material selection from the inventory shortlist
		foreach (Gear gear in totalMaterialGears)
		{
			// If the type is the same we need to count it down.
			if (gear.IsSameGearType(_targetSlot.MaterialItem.Gear))
			{
				// The quantities are edited in place on the list returned by the inventory, so
				// this also lowers what the inventory holds unless GetAllGearOfRarity hands back
				// copies. One unit is kept back because the target itself can't be used as its own
				// material.
				gear.Quantity--;
			}

			foreach (UIUpgradeMaterialSlotComponent materialSlot in MaterialSlots)
			{
				// If the type is the same we need to count it down.
				if (materialSlot.HasMaterial && gear.IsSameGearType(materialSlot.MaterialItem.Gear))
				{
					// Each material slot holding this gear type takes one unit away, so two slots
					// with the same type lower its quantity by two.
					gear.Quantity--;
				}
			}
		}

		// Then, sort it, looping the amount of required materials
		// In a sense "Emptying" the gear list, filling the material slots with them
		int neededMaterials = requiredMaterial - MaterialCount;

		for (int i = 0; i < neededMaterials; ++i)
		{
			// The list is sorted again on every pass because each pick lowers a quantity. Example:
			// quantities 5, 3 and 3 with two picks give 5 then 4, both from the first gear type,
			// and never the next one.
			totalMaterialGears = totalMaterialGears.OrderByDescending(g => g.Quantity).ToList();

			// Get the best gear
			Gear gear = totalMaterialGears[0];

			// If no more gears are available, end the loop
			if (gear.Quantity == 0)
			{
				// After sorting, the first entry holds the most, so a zero here means no units are
				// left of any type. This throws if the inventory has no gear of the target's
				// rarity, since the list is then empty.
				break;
			}
			else
			{
				// Remove the count
				gear.Quantity--;
			}

			// Add it to the first empty material slot
			for (int j=0; j<_materials.Length; j++)
			{
				if (_materials[j] == null)
				{
					UIAtlas atlas = _inventoryList.GetAtlasForGear(gear);

					// Auto-filled materials have no owner or source transform, and the add is not
					// animated, unlike a hand-picked material.
					_materialSlots[j].AddMaterial(gear, null, atlas, null, false);
					_materials[j] = _materialSlots[j].MaterialItem;
					// Called by hand here because adding a material this way doesn't raise the
					// lava and glow update that a hand-picked material gets.
					OnMaterialSlotUpdated(_materialSlots[j]);
					break;
				}
			}
		}

		_inventoryList.UpdateSelectionEnabled();

		OnMaterialUpdated();
		RefreshMessage();
		UpdateForgingCost();
		ToggleForgeButton(IsFull());
		int boost = GearUpgradeParameters.GetUpgradePointsBoost(GetMaterialGears(), _target.Gear);
		UpdateXP(boost);

		Messenger.Default.Send<ForgeFilledEvent>(new ForgeFilledEvent());
	}

	/// <summary>
	/// Updates the progress label.
	/// Either display (current/total) or (upgrading/total).
	/// </summary>
	private void UpdateProgressLabel()
	{
		if (_target == null || _target.Gear == null)
		{
			_progressLabelTotal.gameObject.SetActive(false);
			_progressLabelCurrent.gameObject.SetActive(false);
			_progressLabelUpgrading.gameObject.SetActive(false);
			_progressGO.SetActive(false);
			return;
		}

		// Progress label
		_progressGO.SetActive(true);
		_progressLabelTotal.text = string.Format("/{0}", GearUpgradeParameters.GetUpgradePointsRequired(_target.Gear).ToString());
		_progressLabelTotal.gameObject.SetActive(true);

		int count = MaterialCount;

		if (count == 0)
		{
			_progressLabelCurrent.text = "0";
			_progressLabelCurrent.gameObject.SetActive(true);
			_progressLabelUpgrading.gameObject.SetActive(false);
		}
		else
		{
			// Shows how many materials are chosen, not the points they add.
			_progressLabelUpgrading.text = count.ToString();
			_progressLabelUpgrading.gameObject.SetActive(true);
			_progressLabelCurrent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Package the full info to control what needs to be controlled when
	/// the material slot selection state changes
	/// </summary>
	private void UpdateFullSlots()
	{
		bool fullSelection = IsFull();
		foreach (UIUpgradeMaterialSlotComponent materialSlot in _materialSlots)
		{
            // Only empty slots are marked full. When the selection is not full, every slot is
            // cleared.
            if (!fullSelection)
            {
                materialSlot.SetFull(false);
            }			
			else if (fullSelection && !materialSlot.HasMaterial)
			{
				materialSlot.SetFull(true);
			}
		}
	}

	/// <summary>
	/// Raises the full screen input event.
	/// </summary>
	private void OnFullScreenInput()
	{
		// Unsubscribed on the first tap, so the popup is hidden once per forge.
		_fullScreenInput.FullScreenInput -= OnFullScreenInput;
		_upgradePopup.Hide();
	}

	/// <summary>
	/// Is the material filled ?
	/// </summary>
	/// <returns><c>true</c>, if full was ised, <c>false</c> otherwise.</returns>
	public bool IsFull()
	{
		if (_target == null)
		{
			return false;
		}

		int requiredXP = GearUpgradeParameters.GetUpgradePointsRequired(_target.Gear);
		int count = MaterialCount;

		// Full means every slot is taken, or the number of materials has reached the required
		// points. Example: required 3 with 5 slots gives full at 3 materials.
		return count >= _materialSlots.Count || !(requiredXP > count);
	}

	/// <summary>
	/// Raises the material updated event.
	/// </summary>
	private void OnMaterialUpdated()
	{
		UpdateAutoFillButton();
		UpdateProgressLabel();
		UpdateFullSlots();
	}

	/// <summary>
	/// Sets the filter on the inventory list.
	/// </summary>
	/// <param name="rarity">Rarity.</param>
	public void SetFilter(RarityLevel rarity)
	{
		_filterPanel.SetFilter(rarity);
	}

	/// <summary>
	/// Enales all inventory filters.
	/// </summary>
	/// <param name="enable">If set to <c>true</c> enable.</param>
	public void SetAllFilterEnable(bool enable)
	{
		_filterPanel.SetAllFilterEnabled(enable);
	}
}
