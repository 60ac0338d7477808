using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// A character's sheet: its combat stats, one label per stat the sheet lists, and its attributes
/// (its four abilities with their skill levels, then its traits, the locked ones with the level
/// that unlocks them). Attribute views come from the world UI pool and go back to it.
/// </summary>
public class UICharacterScreenDetailsSheetComponent : MonoBehaviour
{
    [Serializable]
    public class StatLabel
    {
        public StatsType StatsType;
        public UILabel Label;
    }

    [SerializeField]
    private List<StatLabel> _statLabels;

    [SerializeField]
    private UIGrid _attributesGrid;
    [SerializeField]
    private UICharacterAttributeComponent _attributePrefab;

    private Character _character;

    private List<UICharacterAttributeComponent> _attributeViews = new List<UICharacterAttributeComponent>();

    void OnDestroy()
    {
        ClearAttributes();
    }

    public void Init(Character character)
    {
        _character = character;
        Refresh();
    }

    /// <summary>
    /// Shows the current state of the character given to Init.
    /// </summary>
    public void UpdateCharacter()
    {
        Refresh();
    }

    private void Refresh()
    {
        CombatStats stats = _character.GetCombatStats();
        foreach (StatLabel statLabel in _statLabels)
        {
            int value = stats.GetStatDisplayFormated(statLabel.StatsType);
            statLabel.Label.text = IsPercentage(statLabel.StatsType) ? value + "%" : value.ToString();
        }

        ClearAttributes();
        foreach (UICharacterAttributeComponent attribute in AttributeSpawner.SpawnAttributeViews(_character, _attributePrefab, true))
        {
            attribute.transform.ReParent(_attributesGrid.transform);
            attribute.gameObject.SetActive(true);
            _attributeViews.Add(attribute);
        }

        // Reposition runs once every view is parented, so the grid lays out all of them.
        _attributesGrid.Reposition();
    }

    private void ClearAttributes()
    {
        SpawnPool pool = PoolManager.Pools[Pools.WorldUI];
        foreach (UICharacterAttributeComponent attribute in _attributeViews)
        {
            pool.Despawn(attribute.transform);
            attribute.transform.ReParent(pool.transform);
        }
        _attributeViews.Clear();
    }

    /// <summary>
    /// Ratios display as percentages (GetStatDisplayFormated gives 25 for 0.25); the other stats
    /// are plain amounts.
    /// </summary>
    private static bool IsPercentage(StatsType statsType)
    {
        switch (statsType)
        {
            case StatsType.AttackMelee:
            case StatsType.AttackRanged:
            case StatsType.Faction:
            case StatsType.Special:
            case StatsType.Health:
            case StatsType.SpeedAtStart:
                return false;
            default:
                return true;
        }
    }
}
