using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// The equipment tab of the character details: one item per requirement of the character's current
/// gear set, equipped or with the gear owned against the quantity it asks for. The equip button
/// equips the selected requirement once enough gear is owned; the set button moves the character to
/// its next gear set once every requirement is equipped. Both go through IGameLogicService. Items
/// come from the world UI pool and go back to it.
/// </summary>
public class UICharacterScreenDetailsEquipmentComponent : MonoBehaviour
{
    [SerializeField]
    private UIGrid _impactsGrid;

    [SerializeField]
    private UICharacterScreenWeaponSetItemComponent _weaponSetItemPrefab;

    [SerializeField]
    private UILabel _gearSetLevelLabel;

    [SerializeField]
    private UIButton _equipButton;

    [SerializeField]
    private UIButton _setButton;

    [SerializeField]
    private GameObject _setNotifierGO;

    [SerializeField]
    private UIWaitingResponseComponent _waitingResponse;

    private Character _character;

    private List<UICharacterScreenWeaponSetItemComponent> _items = new List<UICharacterScreenWeaponSetItemComponent>();

    /// <summary>
    /// The gear set requirement selected, -1 for none.
    /// </summary>
    private int _selectedIndex = -1;

    /// <summary>
    /// The gear set level on display; a new one starts a new selection.
    /// </summary>
    private int _shownGearSetLevel;

    private bool _equipButtonEnabled = true;
    private bool _setButtonEnabled = true;
    private bool _waitingForResponse;

    /// <summary>
    /// Items may still be pooled elsewhere, so their listeners are dropped.
    /// </summary>
    void OnDestroy()
    {
        foreach (UICharacterScreenWeaponSetItemComponent item in _items)
        {
            item.ClickedEvent.RemoveListener(OnItemClicked);
        }
    }

    /// <summary>
    /// A new character starts with the first requirement it can equip selected, else the first one
    /// not equipped.
    /// </summary>
    public void Init(Character character)
    {
        _character = character;
        _selectedIndex = -1;

        Refresh();
    }

    /// <summary>
    /// Shows the current state of the character given to Init; the selection stays on its
    /// requirement while the gear set has not changed.
    /// </summary>
    public void UpdateCharacter()
    {
        Refresh();
    }

    /// <summary>
    /// A requirement ready to equip, or a gear set ready to be moved past.
    /// </summary>
    public bool IsNotifierActive()
    {
        return _items.Any(item => item.CanEquip()) || CanUpgradeGearSet();
    }

    /// <summary>
    /// The grid is laid out again when the tab shows, as NGUI does not lay out an inactive grid.
    /// </summary>
    public void RefreshImpactsGrid()
    {
        _impactsGrid.Reposition();
    }

    /// <summary>
    /// The requirements whose index is listed as an exception get the opposite state to the others.
    /// </summary>
    public void EnableWeapons(bool enable, List<int> gearExceptionIndexes)
    {
        foreach (UICharacterScreenWeaponSetItemComponent item in _items)
        {
            bool isException = gearExceptionIndexes != null && gearExceptionIndexes.Contains(item.GearSetIndex);
            item.EnableInput(isException ? !enable : enable);
        }
    }

    public void EnableSetButton(bool enable)
    {
        _setButtonEnabled = enable;
        UpdateButtons();
    }

    public void EnableEquipButton(bool enable)
    {
        _equipButtonEnabled = enable;
        UpdateButtons();
    }

    public void OnEquipClicked()
    {
        UICharacterScreenWeaponSetItemComponent selected = GetSelectedItem();
        if (!_equipButtonEnabled || _waitingForResponse || selected == null || !selected.CanEquip() || _character.ServerItem == null)
        {
            return;
        }

        Character character = _character;

        SetWaiting(true);

        ServiceLocator.Get<IGameLogicService>().EquipGearSetSlots(character, new List<int> { selected.GearSetIndex }, result =>
        {
            SetWaiting(false);

            if (result == GameLogicResult.Success)
            {
                DataTracker.Instance.OnEquipmentModification();
            }
        });
    }

    public void OnSetClicked()
    {
        if (!_setButtonEnabled || _waitingForResponse || !CanUpgradeGearSet() || _character.ServerItem == null)
        {
            return;
        }

        Character character = _character;

        SetWaiting(true);

        ServiceLocator.Get<IGameLogicService>().UpgradeGearSet(character, result =>
        {
            SetWaiting(false);

            if (result == GameLogicResult.Success)
            {
                DataTracker.Instance.OnGearSet(character);
            }
        });
    }

    private void Refresh()
    {
        ClearItems();

        GearSet gearSet = _character.CurrentGearSet;
        List<GearSetRequirement> requirements = gearSet == null || gearSet.Requirements == null ? new List<GearSetRequirement>() : gearSet.Requirements;

        SpawnPool pool = PoolManager.Pools[Pools.WorldUI];
        for (int i = 0; i < requirements.Count; i++)
        {
            UICharacterScreenWeaponSetItemComponent item = pool.Spawn(_weaponSetItemPrefab.transform).GetComponent<UICharacterScreenWeaponSetItemComponent>();
            item.transform.ReParent(_impactsGrid.transform);
            item.Init(_character, requirements[i], i);
            item.ClickedEvent.AddListener(OnItemClicked);
            _items.Add(item);
        }

        if (_shownGearSetLevel != _character.GearSetLevel || _selectedIndex < 0 || _selectedIndex >= _items.Count)
        {
            UICharacterScreenWeaponSetItemComponent first = _items.FirstOrDefault(item => item.CanEquip()) ?? _items.FirstOrDefault(item => !item.Equipped);
            _selectedIndex = first == null ? -1 : first.GearSetIndex;
        }

        _shownGearSetLevel = _character.GearSetLevel;

        UpdateSelection();

        _impactsGrid.Reposition();

        _gearSetLevelLabel.text = string.Format("{0}/{1}", _character.GearSetLevel, _character.GearSets == null ? 0 : _character.GearSets.Count);

        UpdateButtons();
    }

    private void ClearItems()
    {
        SpawnPool pool = PoolManager.Pools[Pools.WorldUI];
        foreach (UICharacterScreenWeaponSetItemComponent item in _items)
        {
            item.ClickedEvent.RemoveListener(OnItemClicked);
            item.SetSelected(false);
            pool.Despawn(item.transform, pool.transform);
        }
        _items.Clear();
    }

    private void OnItemClicked(UICharacterScreenWeaponSetItemComponent item)
    {
        _selectedIndex = item.GearSetIndex;

        UpdateSelection();
        UpdateButtons();
    }

    private void UpdateSelection()
    {
        foreach (UICharacterScreenWeaponSetItemComponent item in _items)
        {
            item.SetSelected(item.GearSetIndex == _selectedIndex);
        }
    }

    private UICharacterScreenWeaponSetItemComponent GetSelectedItem()
    {
        return _items.FirstOrDefault(item => item.GearSetIndex == _selectedIndex);
    }

    /// <summary>
    /// Every requirement of the current gear set equipped, and a next gear set left.
    /// </summary>
    private bool CanUpgradeGearSet()
    {
        return _character != null && _character.GearSets != null && _character.GearSetLevel < _character.GearSets.Count
            && _items.Count > 0 && _items.All(item => item.Equipped);
    }

    private void UpdateButtons()
    {
        if (_character == null)
        {
            return;
        }

        UICharacterScreenWeaponSetItemComponent selected = GetSelectedItem();
        _equipButton.isEnabled = _equipButtonEnabled && !_waitingForResponse && selected != null && selected.CanEquip();

        bool canUpgradeGearSet = CanUpgradeGearSet();
        _setButton.isEnabled = _setButtonEnabled && !_waitingForResponse && canUpgradeGearSet;
        _setNotifierGO.SetActive(canUpgradeGearSet);
    }

    private void SetWaiting(bool waiting)
    {
        _waitingForResponse = waiting;

        // Input is blocked for the whole screen until the service answers.
        RegisterComponent.GetGameObject("CharacterScreenInputBlocker").SetActive(waiting);
        _waitingResponse.EnableWaiting(waiting);

        UpdateButtons();
    }
}
