/*
 * Builds a scrolling grid of pooled weapon-type filter buttons and keeps at most one of them
 * active at a time. PopulateWeaponFilters starts a coroutine that clears the grid and spawns a
 * button for each known weapon type present in the inventory. Each button's click goes to
 * OnWeaponTypeFiltered, which updates the highlights, stores ActiveFilter and raises
 * FilterUpdated.
 */
using UnityEngine;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Services;
using PathologicalGames;

public class UIWeaponTypeFilterListComponent : MonoBehaviour
{
    [SerializeField]
    UIGrid _gridToPopulate;
    [SerializeField]
    UIScrollView _scrollView;
    [SerializeField]
    GameObject _weaponTypeFilterPrefab;

    public event System.Action FilterUpdated = () => {};

    List<UIWeaponTypeFilterComponent> _weaponFilters = new List<UIWeaponTypeFilterComponent>();
    Lorrorio.SabersEdge.Data.WeaponType _activeFilter;

    public Lorrorio.SabersEdge.Data.WeaponType ActiveFilter {
        get { return _activeFilter; }
    }

    private void Awake()
    {
        // The custom sort handler is removed again in OnDestroy.
        _gridToPopulate.onCustomSort += SortingUtilities.SortGearFilters;
    }

    private void OnDestroy()
    {
        foreach (var listener in _weaponFilters) {
            listener.WeaponTypeFiltered.RemoveAllListeners();
            PoolManager.Pools[Pools.WorldUI].Despawn(listener.transform);
        }
        _weaponFilters.Clear();
        _gridToPopulate.onCustomSort -= SortingUtilities.SortGearFilters;
    }

    /// <summary>
    /// Detaches only this list's handler before despawning, while OnDestroy removes every listener.
    /// </summary>
    public void ClearPanel() {
        if (_weaponFilters != null) {
            foreach (var filter in _weaponFilters) {
                filter.WeaponTypeFiltered.RemoveListener(OnWeaponTypeFiltered);
                PoolManager.Pools[Pools.WorldUI].Despawn(filter.transform);
            }
            _weaponFilters.Clear();
        }
    }

    public void PopulateWeaponFilters(List<string> inventoryTypes)
    {
        // The active filter is cleared at once, before the coroutine rebuilds the buttons.
        _activeFilter = null;
        new Lorrorio.Core.Task(DelayPopulateFilters(inventoryTypes));
    }

    /// <summary>
    /// The scroll view is hidden while the grid is cleared, then shown again after the new buttons
    /// are added. Each shown yield waits one frame, and the position is reset before and after the
    /// rebuild.
    /// </summary>
    private IEnumerator DelayPopulateFilters(List<string> inventoryTypes)
    {
        ClearPanel();
        _scrollView.ResetPosition();
        _scrollView.gameObject.SetActive(false);
        yield return null;

        var weaponTypes = ServiceLocator.Get<IDataService>().WeaponTypes;
        foreach (var weaponType in weaponTypes)
        {
            // Types are matched on their Id and kept in the data service's order. Types absent
            // from inventoryTypes get no button.
            var available = inventoryTypes.Contains(weaponType.Id);
            if (!available) continue;
            SpawnFilter(weaponType);
        }
		_gridToPopulate.repositionNow = true;
       	_scrollView.gameObject.SetActive(true);
		yield return null;
        _scrollView.ResetPosition();
    }

    void SpawnFilter(Lorrorio.SabersEdge.Data.WeaponType weaponType)
    {
        // Because MatchingType treats all Wearable types as equal, only the first Wearable type
        // found gets a button, and later ones are skipped.
        if (_weaponFilters.FirstOrDefault(obj => obj.MatchingType(weaponType)) != null) return;
        
        var newFilter = PoolManager.Pools[Pools.WorldUI].Spawn(_weaponTypeFilterPrefab.transform);
        newFilter.ReParent(_gridToPopulate.transform);
        var ffc = newFilter.GetComponent<UIWeaponTypeFilterComponent>();
        _weaponFilters.Add(ffc);
        // The listener is attached before Init, so a null weaponType still leaves a subscribed
        // button.
        ffc.WeaponTypeFiltered.AddListener(OnWeaponTypeFiltered);
        ffc.Init(weaponType);
    }

    void OnWeaponTypeFiltered(Lorrorio.SabersEdge.Data.WeaponType weaponType)
    {
        // A click on the current filter, or with a null type, turns every button off and clears
        // ActiveFilter. For example, with Sword active, clicking Sword deselects everything, while
        // clicking Bow lights only the buttons that match Bow. The comparison with _activeFilter
        // is by reference.
        var disable = _activeFilter == weaponType || weaponType == null;

        foreach (var filter in _weaponFilters)
        {
            var sameBtn = filter.MatchingType(weaponType);
            if (disable) { 
                filter.ToggleSelection(false);
            }
            else
            {
                filter.ToggleSelection(sameBtn);
            }
        }
        _activeFilter = disable ? null : weaponType;
        FilterUpdated();
    }

    /// <summary>
    /// Turns off scrolling and detaches the click handler, so clicks reach no handler while
    /// disabled.
    /// </summary>
    public void SetAllFilterEnabled(bool enabled) {
        _scrollView.enabled = enabled;
        foreach (var filter in _weaponFilters) {
            if (enabled) {
                filter.WeaponTypeFiltered.AddListener(OnWeaponTypeFiltered);
            } else {
                filter.WeaponTypeFiltered.RemoveListener(OnWeaponTypeFiltered);
            }
        }
    }
}
