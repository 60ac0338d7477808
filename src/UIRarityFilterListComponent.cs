/*
 * Fills a grid with pooled rarity-filter buttons and keeps at most one active rarity filter. A
 * button click toggles that rarity as the filter, then every button is restyled and FilterUpdated
 * fires. SetFilter and ClearFilter change the filter from code by the same path. Building the
 * buttons runs as a coroutine Task, so they appear only after at least one frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;

public class UIRarityFilterListComponent : MonoBehaviour
{
    [SerializeField]
    private UIGrid _gridToPopulate;
    [SerializeField]
    private GameObject _rarityFilterPrefab;

    /// <summary>
    /// Null means no filter, and every button is then drawn as selected.
    /// </summary>
    private RarityLevel? _activeFilter;
    public event Action FilterUpdated = delegate { };

    public RarityLevel? ActiveFilter
    {
        get { return _activeFilter; }
    }

    private List<UIRarityFilterComponent> _rarityFilters = new List<UIRarityFilterComponent>();

    /// <summary>
    /// Unlike ClearPanel, this removes every listener on each button, not only this list's handler.
    /// </summary>
    private void OnDestroy()
    {
        foreach (UIRarityFilterComponent rarityFilter in _rarityFilters)
        {
            rarityFilter.RarityFiltered.RemoveAllListeners();
            PoolManager.Pools[Pools.WorldUI].Despawn(rarityFilter.transform);
        }
        _rarityFilters.Clear();
    }

    public void ClearPanel()
    { 
        if (_rarityFilters != null)
        {
            foreach (UIRarityFilterComponent rarityFilter in _rarityFilters)
            {
                rarityFilter.RarityFiltered.RemoveListener(OnRarityLevelFiltered);
                PoolManager.Pools[Pools.WorldUI].Despawn(rarityFilter.transform);
            }
            _rarityFilters.Clear();
        }
    }

    public void PopulateRarityFilters(List<RarityLevel> rarityLevels)
    {
        // The filter resets at once, but the old buttons stay in _rarityFilters until the
        // coroutine runs ClearPanel.
        _activeFilter = null;

        new Task(DelayPopulateFilters(rarityLevels));
    }

    private IEnumerator DelayPopulateFilters(List<RarityLevel> rarityLevels)
    {
        ClearPanel();

        // New buttons are spawned one frame after the old ones are despawned.
        yield return null;

        foreach (RarityLevel rarity in rarityLevels)
        {
            SpawnFilter(rarity);
        }

        _gridToPopulate.Reposition();

        // The grid is hidden for one frame after Reposition and then shown again.
        _gridToPopulate.gameObject.SetActive(false);
        yield return null;
        _gridToPopulate.gameObject.SetActive(true);
    }

    private void SpawnFilter(RarityLevel rarityLevel)
    {
        Transform newFilter = PoolManager.Pools[Pools.WorldUI].Spawn(_rarityFilterPrefab.transform);
        newFilter.ReParent(_gridToPopulate.transform);

        UIRarityFilterComponent filterComponent = newFilter.GetComponent<UIRarityFilterComponent>();
        _rarityFilters.Add(filterComponent);
        // Subscribing before Init is harmless, because Init only restyles the button and raises no
        // event.
        filterComponent.RarityFiltered.AddListener(OnRarityLevelFiltered);
        filterComponent.Init(rarityLevel);
    }

    public void SetFilter(RarityLevel rarityLevel)
    {
        _activeFilter = rarityLevel;
        UpdateFilter();
    }

    public void ClearFilter()
    {
        _activeFilter = null;
        UpdateFilter();
    }


    /// <summary>
    /// Example: with Rare active, clicking Rare clears the filter to null, while clicking Epic
    /// makes Epic the only active filter.
    /// </summary>
    private void OnRarityLevelFiltered(RarityLevel rarityLevel)
    {
        if (_activeFilter == rarityLevel)
        {
            _activeFilter = null;
        }
        else
        {
            _activeFilter = rarityLevel;
        }

        UpdateFilter();
    }

    /// <summary>
    /// With a filter set, only the matching button gets the enabled color. With none set, all
    /// buttons do.
    /// </summary>
    private void UpdateFilter()
    {
        foreach (UIRarityFilterComponent filter in _rarityFilters)
        {
            if (_activeFilter.HasValue)
            {
                filter.ToggleSelection(_activeFilter.Value == filter.RarityLevel);
            }
            else
            {
                filter.ToggleSelection(true);
            }
        }

        FilterUpdated();
    }

    /// <summary>
    /// Disabling unhooks the click handler, so button clicks no longer change the filter, and
    /// enabling hooks it back.
    /// </summary>
    public void SetAllFilterEnabled(bool enabled)
    {
        foreach (UIRarityFilterComponent filter in _rarityFilters)
        {
            if (enabled)
            {
                filter.RarityFiltered.AddListener(OnRarityLevelFiltered);
            }
            else
            {
                filter.RarityFiltered.RemoveListener(OnRarityLevelFiltered);
            }
            // With a filter active, the matching button keeps its colored gem and the others go
            // greyscale, whatever the enabled argument is.
            if (_activeFilter.HasValue)
            {
                filter.ToggleEnabled(_activeFilter.Value == filter.RarityLevel);
            }
            else
            {
                filter.ToggleSelection(true);
            }
        }
    }
}
