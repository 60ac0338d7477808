using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using UnityEngine;

/// <summary>
/// The gatcha screen of the world map menu. Opening it asks the server which loot packs are on
/// offer and lists them; buying one goes through the store controller (kill switch, purchase,
/// top-up of missing funds) and, once paid, the chest reveals the loot. The list is rebuilt after
/// every attempt, since prices, free claims and keys may have changed.
/// </summary>
public class UIGatchaComponent : UIBaseFullscreenPanelComponent
{
    [SerializeField]
    private UIGatchaListComponent _gatchaList;

    private IStoreEventDispatcher _storeEventDispatcher;

    public IStoreEventDispatcher StoreEventDispatcher
    {
        get { return _storeEventDispatcher; }
        set { _storeEventDispatcher = value; }
    }

    public override MenuType MenuType
    {
        get { return MenuType.Loot; }
    }

    protected override void OpenInternal()
    {
        _gatchaList.PurchasePackClicked += OnPurchasePackClicked;
        RefreshList();
    }

    protected override void CloseInternal()
    {
        _gatchaList.PurchasePackClicked -= OnPurchasePackClicked;
        _gatchaList.Clear();
    }

    private void RefreshList()
    {
        _gatchaList.Clear();

        IEnumerable<LootPack> packs = DataManager.Instance.LootDatabase.GetCurrentPlayerLootPacks();
        ServiceLocator.Get<IGameLogicService>().RetrieveLootPacksInfo(packs, OnLootPacksInfoReceived);
    }

    /// <summary>
    /// A reply that comes after the screen closed is dropped. When the server could not be
    /// reached the player may retry; when it offers nothing the list stays empty.
    /// </summary>
    private void OnLootPacksInfoReceived(GameLogicResult result, IEnumerable<StoreLootpack> lootPackInfos)
    {
        if (!_isActive)
        {
            return;
        }

        if (result == GameLogicResult.Error)
        {
            ConnectionPopupHandler.ShowConnectionFailedPopup(RefreshList);
            return;
        }

        _gatchaList.Init(lootPackInfos);
        Messenger.Default.Send(new GachaScreenLoadedEvent());
    }

    private void OnPurchasePackClicked(LootPack pack, LootPackOption option, bool free)
    {
        DataTracker.Instance.OnCheckBeforeGachaTransaction(option.Cost, free);

        _storeEventDispatcher.OnPurchaseLootPack.Invoke(pack, option, free, (result, rewardItem) =>
        {
            if (result.Succeeded && rewardItem != null)
            {
                TrackLoot(pack, option, free, rewardItem);
                Messenger.Default.Send(new LootPackPurchasedEvent(pack.LootCategory));
                ShowChest(pack, rewardItem);
            }
            else if (_isActive)
            {
                // Rebuilding the list also takes down the option's waiting indicator.
                RefreshList();
            }
        });
    }

    private void TrackLoot(LootPack pack, LootPackOption option, bool free, RewardItem rewardItem)
    {
        DataTracker.Instance.OnGachaLootPack(pack, option, free);

        foreach (CharacterShardItem shardItem in rewardItem.CharacterShardItems)
        {
            CharacterShards characterShards = new CharacterShards();
            characterShards.StaticId = shardItem.StaticId;
            characterShards.Shards = shardItem.Shards;
            DataTracker.Instance.OnGachaLoot(characterShards, pack, option);
        }
        foreach (GearItem gearItem in rewardItem.GearItems)
        {
            DataTracker.Instance.OnGachaLoot(gearItem.GetGear(), pack, option);
        }
    }

    private void ShowChest(LootPack pack, RewardItem rewardItem)
    {
        UIGatchaChestComponent chest = RegisterComponent.GetComponent<UIGatchaChestComponent>("Prefab_Panel_Gatcha_Chest");
        chest.InitLoots(rewardItem.CharacterShardItems, rewardItem.GearItems, rewardItem.XpPacksItems, rewardItem.Currency);
        chest.ChestSequenceFinished += OnChestSequenceFinished;
        chest.ShowLoot(pack.LootCategory);
    }

    private void OnChestSequenceFinished()
    {
        UIGatchaChestComponent chest = RegisterComponent.GetComponent<UIGatchaChestComponent>("Prefab_Panel_Gatcha_Chest");
        chest.ChestSequenceFinished -= OnChestSequenceFinished;

        Messenger.Default.Send(new LootChestSequenceFinishedEvent());

        if (_isActive)
        {
            RefreshList();
        }
    }
}
