/*
 * Shows the player's gear inventory as a recycled NGUI grid, keeping only enough pooled cards
 * alive to cover the visible panel. PopulateGrid rebuilds _gearData from filtered gear plus null
 * placeholders for empty cards, loads one icon atlas per weapon type, spawns the first rows, and
 * resets the scroll position again a frame later. While the scroll view has momentum,
 * UpdateVisibility moves one row of cards from one end of _listItems to the other. Card quantities
 * reflect how often each gear sits in the upgrade panel's material and target slots. Card
 * selections are forwarded through InventoryItemSelectedEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;

using Lorrorio.SabersEdge;

public class UIInventoryListComponent : MonoBehaviour
{
    private const int MAX_FORGE_LEVEL = 4;

    public GameObject InventoryItemPrefab;

    [Header("UI References")]
    [SerializeField]
    private UIGrid _gridToPopulate;

    [SerializeField]
    private UIScrollView _scrollView;

    [SerializeField]
    private UIUpgradePanelComponent _upgradePanel;

    [Header("Card Refresh Tweens")]
    public LeanTweenType CardScaleType = LeanTweenType.easeOutBack;
    public LeanTweenType CardScaleTypeInverse = LeanTweenType.easeInBack;

    /// <summary>
    /// Data for every card position; null entries are the empty placeholder cards appended after
    /// the real gear.
    /// </summary>
    private List<Gear> _gearData = new List<Gear>();
    /// <summary>
    /// Cards currently spawned, kept contiguous and ordered by Index (their position in _gearData),
    /// top card first.
    /// </summary>
    private List<UIInventoryListItemComponent> _listItems = new List<UIInventoryListItemComponent>();
    /// <summary>
    /// Icon atlases keyed by weapon type name; filled by PrepareAtlases and read by
    /// GetAtlasForGear.
    /// </summary>
    private Dictionary<string, UIAtlas> _atlasMap = new Dictionary<string, UIAtlas>();
    /// <summary>
    /// True from re-enabling the scroll view until the delayed ResetPosition has run.
    /// </summary>
    private bool _isRepositioning;

    private InventoryItemSelectedEvent _inventoryItemSelected = new InventoryItemSelectedEvent();
    public InventoryItemSelectedEvent InventoryItemSelectedEvent
    {
        get
        {
            return _inventoryItemSelected;
        }
    }

    private void OnDestroy()
    {
        // Returns all spawned cards to the pool before this component goes away.
        ClearPanel();

        _inventoryItemSelected.RemoveAllListeners();
    }

    /// <summary>
    /// Visibility check to add/remove cards
    /// </summary>
    private void Update()
    {
        // Runs only while the list is moving; positive vertical momentum is treated as scrolling
        // down.
        if (Mathf.Abs(_scrollView.currentMomentum.y) > 0f)
        {
            UpdateVisibility(Mathf.Sign(_scrollView.currentMomentum.y) > 0);
        }
    }

    private void UpdateVisibility(bool scrollingDown)
    {
        if (_listItems.Count == 0)
        {
            return;
        }

        //Check if items are out of visibility, and remove
        UIInventoryListItemComponent topItem = _listItems[0];
        UIInventoryListItemComponent bottomItem = _listItems[_listItems.Count - 1];

        if (scrollingDown)
        {
            // Nothing to recycle once the last data entry already has a card.
            if (bottomItem.Index >= _gearData.Count - 1) //End of the list, dont spawn new cards
            {
                return;
            }
            // Only the top card is tested; once it is clipped, a whole row of maxPerLine cards
            // moves from the top to the bottom. Example with maxPerLine 3 and cards 0..11: each
            // pass removes the first card and appends the next index, so 0, 1 and 2 give way to
            // 12, 13 and 14.
            if (IsInvisible(topItem))
            {
                for (int i = 0; i < _gridToPopulate.maxPerLine; i++)
                {
                    DespawnListItem(0);

                    //Spawn new item at the bottom of the list
                    int newItemIndex = _listItems[_listItems.Count - 1].Index + 1;
                    // Guards against running past the data when the last row is partial.
                    if (newItemIndex < _gearData.Count)
                    {
                        SpawnListItem(newItemIndex, false);
                    }
                }
            }
        }
        else
        {
            if (topItem.Index <= 0) //Start of list, dont spawn new cards
            {
                return;
            }
            
            // Mirror of the downward case. Example with maxPerLine 3 and cards 3..14: cards 14, 13
            // and 12 are removed and 2, 1 and 0 are inserted at the front.
            if (IsInvisible(bottomItem))
            {
                for (int i = 0; i < _gridToPopulate.maxPerLine; i++)
                {
                    DespawnListItem(_listItems.Count - 1);

                    //Spawn new item at the top of the list
                    int newItemIndex = _listItems[0].Index - 1;
                    if (newItemIndex >= 0)
                    {
                        SpawnListItem(newItemIndex, true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses Draggable Panel Cliping method to check if item is in view
    /// </summary>
    private bool IsInvisible(UIInventoryListItemComponent item)
    {
        if (item == null)
            return true;
        // Relies on the scroll panel's clipping test on the card background; a null card counts as
        // invisible.
        return !_scrollView.panel.IsVisible(item.Background);
    }

    public void ClearPanel()
    {
        // Each card gets OnCardDespawned before it returns to the WorldUI pool.
        foreach (var item in _listItems)
        {
            item.OnCardDespawned();
            PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(item.transform);
        }

        // Clearing the atlas cache makes the next PrepareAtlases load the atlases again.
        _atlasMap.Clear();
        _gearData.Clear();
        _listItems.Clear();
    }

    public void PopulateGrid(RarityLevel? filter)
    {
        // Deactivated here and re-enabled in DelayResetPosition after a frame.
        _scrollView.gameObject.SetActive(false); //Panel needs to initialize

        ClearPanel();

        _scrollView.ResetPosition();

        AddGearCardsData(filter);

        AddEmptyCardsData();

        PrepareAtlases();

        // Spawn objects to fill the bottom of the list
        int maxCount = Mathf.CeilToInt(_scrollView.panel.height / _gridToPopulate.cellHeight) + 1;
        for (int i = 0; i < _gearData.Count && i < maxCount * _gridToPopulate.maxPerLine; i++)
        {
            SpawnListItem(i, false);
        }

        // Sets the full state and remaining quantities on the cards that were just spawned.
        UpdateSelectionEnabled();

        // The second ResetPosition in DelayResetPosition runs after the scroll view is active
        // again and a frame has passed.
        Task repositionTask = new Task(DelayResetPosition());
    }

    private void AddGearCardsData(RarityLevel? filter)
    {
        IEnumerable<Gear> sortedGear = DataManager.Instance.CurrentPlayer.Inventory.GetGearOrderByDescending(null);
        foreach (var gear in sortedGear)
        {
            // A non-null filter skips gear of any other rarity; a null filter keeps every rarity.
            // Gear with zero quantity is left out.
            if(filter != null && filter != gear.RarityLevel)
            {

            }
            else if (gear.Quantity > 0)
            {
                _gearData.Add(gear);
            }
        }
    }

    private void AddEmptyCardsData()
    {
        int numEmptyCards = 0;

        int dataCount = _gearData.Count;
        // Fewer than three rows of gear are padded to exactly three full rows, for example
        // maxPerLine 4 with 5 gear gives 7 empty cards, 12 in total. Otherwise the last row is
        // filled and one extra empty row is added: 14 gear gives 4 + 4 - 2 = 6 empty cards, 20 in
        // total. 16 gear gives 8 empty cards, which is two full empty rows.
        if (dataCount < 3 * _gridToPopulate.maxPerLine)
        {
            numEmptyCards = 3 * _gridToPopulate.maxPerLine - dataCount;
        }
        else
        {
            numEmptyCards = _gridToPopulate.maxPerLine + _gridToPopulate.maxPerLine - dataCount % _gridToPopulate.maxPerLine;
        }

        for (int i = 0; i < numEmptyCards; i++)
        {
            _gearData.Add(null);
        }
    }

    private void PrepareAtlases()
    {
        foreach(Gear gear in _gearData)
        {
            // Placeholders are skipped, and each weapon type's atlas is loaded only once.
            if (gear != null && !_atlasMap.ContainsKey(gear.WeaponType.Name))
            {
                WeaponType wt = gear.WeaponType;
                _atlasMap[wt.Name] = ContentProvider.Instance.LoadBundledAsset (BundleDependencies.UI, wt.IconAtlas, typeof(UIAtlas)) as UIAtlas;
            }
        }
    }

    public UIAtlas GetAtlasForGear(Gear gear)
    {
        UIAtlas atlas = null;
        if(gear != null)
        {
            // Requires PrepareAtlases to have loaded this weapon type; the dictionary indexer
            // throws KeyNotFoundException otherwise. Null placeholder gear gets a null atlas.
            atlas = _atlasMap[gear.WeaponType.Name];
        }
        return atlas;
    }

    private void SpawnListItem(int gearIndex, bool spawnInFirstPosition)
    {
        Gear gear = _gearData[gearIndex];
        UIAtlas atlas = GetAtlasForGear(gear);

        Transform itemTransform = PathologicalGames.PoolManager.Pools[Pools.WorldUI].Spawn(InventoryItemPrefab.transform);
        itemTransform.gameObject.SetActive(true);

        UIInventoryListItemComponent listItem = itemTransform.GetComponent<UIInventoryListItemComponent>();
        // A card inserted at the top also becomes the first sibling, so the hierarchy order
        // matches _listItems.
        if (spawnInFirstPosition)
        {
            _listItems.Insert(0, listItem);
            itemTransform.ReParent(_gridToPopulate.transform);
            itemTransform.SetAsFirstSibling();
        }
        else
        {
            _listItems.Add(listItem);
            itemTransform.ReParent(_gridToPopulate.transform);
        }

        Vector3 position = Vector3.zero;
        // Positions come from gearIndex rather than a grid reposition, with the columns centred
        // around zero. Example: cellWidth 200, maxPerLine 3, gearIndex 4 gives x = 100 * (-2) +
        // 200 * 1 = 0 and y = -cellHeight * 1.
        position.x = (_gridToPopulate.cellWidth / 2) * (1 - _gridToPopulate.maxPerLine) + _gridToPopulate.cellWidth * (gearIndex % _gridToPopulate.maxPerLine);
        position.y = -_gridToPopulate.cellHeight * Mathf.FloorToInt(gearIndex / (float)_gridToPopulate.maxPerLine);
        listItem.transform.localPosition = position;

        listItem.Init(gear, atlas);
        listItem.Index = gearIndex;
        listItem.InventoryItemSelected.AddListener(OnInventoryItemSelected);

        listItem.transform.localScale = Vector3.one;

        UIDragScrollView dragScrollView = listItem.GetComponent<UIDragScrollView>();
        dragScrollView.scrollView = _scrollView;

        // DelayRefreshItem hides the card for one frame and then shows it again.
        Task t = new Task(DelayRefreshItem(listItem));
    }

    private void DespawnListItem(int index)
    {
        UIInventoryListItemComponent listItem = _listItems[index];
        // The card is moved back under the pool and deactivated before Despawn, then removed from
        // _listItems by reference.
        listItem.transform.parent = PathologicalGames.PoolManager.Pools[Pools.WorldUI].transform;
        listItem.gameObject.SetActive(false);
        listItem.OnCardDespawned();
        PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(listItem.transform);
        _listItems.Remove(listItem);
    }

    /// <summary>
    /// True when any material slot or the target slot holds this card's item.
    /// </summary>
    private bool IsSelected(UIInventoryListItemComponent listItem)
    {
        foreach (UIUpgradeMaterialSlotComponent slot in _upgradePanel.MaterialSlots)
        {
            if (slot.ItemsMatch(listItem))
            {
                return true;
            }
        }

        return _upgradePanel.TargetSlot.ItemsMatch(listItem);
    }

    private void OnInventoryItemSelected(UIInventoryListItemComponent item)
    {
        _inventoryItemSelected.Invoke(item);
    }

    public void UpdateSelectionEnabled()
    {
        bool isFull = IsFull();
        foreach (UIInventoryListItemComponent item in _listItems)
        {
            // Each card's quantity is reset, then reduced once for every material slot holding it
            // and once more if it is the selected target. The card therefore shows how many copies
            // are still unassigned.
            item.SetFull(isFull);
            item.ResetQuantity();

            foreach (UIUpgradeMaterialSlotComponent slot in _upgradePanel.MaterialSlots)
            {
                if (slot.ItemsMatch(item))
                {
                    item.DecrementQuantity();
                }
            }

            if ((_upgradePanel.HasTargetSelected && _upgradePanel.TargetSlot.ItemsMatch(item)))
            {
                item.DecrementQuantity();
            }
        }
    }

    private bool CanSelectItem(UIInventoryListItemComponent listItem)
    {
        // Placeholder cards are never selectable. A real card is selectable when a target is
        // chosen, or when there is no target and the panel is not full.
        if (listItem.Gear == null)
        {
            return false;
        }

        if (_upgradePanel.HasTargetSelected || (!_upgradePanel.HasTargetSelected && !IsFull()))
        {
            return true;
        }

        return false;
    }

    private System.Collections.IEnumerator DelayResetPosition()
    {
        _isRepositioning = true;
        _scrollView.gameObject.SetActive(true);
        // Waits one frame after reactivation so the panel has initialized before the position is
        // reset.
        yield return null;
        _scrollView.ResetPosition();

        _isRepositioning = false;
    }

    private System.Collections.IEnumerator DelayRefreshItem(UIInventoryListItemComponent item)
    {
        // Toggling the card off for a frame and back on refreshes it after spawning.
        item.gameObject.SetActive(false);
        yield return null;
        item.gameObject.SetActive(true);
    }

    private bool IsFull()
    {
        // Fullness is decided by the upgrade panel.
        return _upgradePanel.IsFull();
    }
}
