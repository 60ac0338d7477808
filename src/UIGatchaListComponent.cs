using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The scrolling list of loot packs on the gatcha screen, one drawer per pack on offer, in the
/// packs' grid order. A purchase click on any drawer is passed on through PurchasePackClicked.
/// </summary>
public class UIGatchaListComponent : MonoBehaviour
{
    /// <summary>
    /// Raised with the pack, the chosen option and whether the click was a free claim.
    /// </summary>
    public event Action<LootPack, LootPackOption, bool> PurchasePackClicked = (a, b, c) => { };

    [SerializeField]
    private UIGatchaListSlotComponent _slotPrefab;
    [SerializeField]
    private UITable _table;
    [SerializeField]
    private UIScrollView _scrollView;

    private List<UIGatchaListSlotComponent> _slots = new List<UIGatchaListSlotComponent>();

    /// <summary>
    /// Rebuilds the list from the server's offers. Only the player's packs that the server offers
    /// get a drawer, so every drawer finds its pack.
    /// </summary>
    public void Init(IEnumerable<StoreLootpack> lootPackInfos)
    {
        Clear();

        List<StoreLootpack> infos = lootPackInfos.ToList();
        foreach (LootPack pack in DataManager.Instance.LootDatabase.GetCurrentPlayerLootPacks())
        {
            StoreLootpack info = infos.FirstOrDefault(i => i.PackId == pack.Id);
            if (info == null)
            {
                continue;
            }

            UIGatchaListSlotComponent slot = Instantiate(_slotPrefab) as UIGatchaListSlotComponent;
            slot.transform.ReParent(_table.transform);
            slot.Init(info, _table);
            slot.PurchasePackClicked += OnPurchasePackClicked;
            _slots.Add(slot);
        }

        _table.Reposition();
        _scrollView.ResetPosition();
    }

    /// <summary>
    /// Removes every drawer. They are hidden at once, since destruction waits for the frame's end.
    /// </summary>
    public void Clear()
    {
        foreach (UIGatchaListSlotComponent slot in _slots)
        {
            slot.PurchasePackClicked -= OnPurchasePackClicked;
            slot.gameObject.SetActive(false);
            Destroy(slot.gameObject);
        }
        _slots.Clear();
    }

    public List<UIGatchaListSlotComponent> GetLootPackDrawers()
    {
        return _slots;
    }

    public void EnableScrollView(bool enable)
    {
        _scrollView.enabled = enable;
    }

    private void OnPurchasePackClicked(LootPack pack, LootPackOption option, bool free)
    {
        PurchasePackClicked(pack, option, free);
    }
}
