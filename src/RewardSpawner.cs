/*
 * Builds UI reward cards from either a Reward or a RewardItem, one view per entry, limited by a
 * category filter. Each public overload walks its categories in a fixed order, gets a fresh view
 * from SpawnRewardView and hands the entry to the matching UIRewardComponent.Init overload. The
 * RewardItem overload wraps its currency in a new Reward and calls the Reward overload with
 * CurrencyOnly, so the currency rules live in one place. Views come from the WorldUI pool if it
 * exists, else the InGameUI pool, else a plain Instantiate. The caller gets the list and parents,
 * shows or despawns the views itself.
 */
using System.Collections.Generic;
using UnityEngine;

using PathologicalGames;

public static class RewardSpawner
{
    /// <summary>
    /// Selects which categories an overload spawns: All gives every category, CurrencyOnly gives
    /// only currency cards, and AllExceptCurrency gives every category except currency.
    /// </summary>
    public enum Filter
    {
        All,
        CurrencyOnly,
        AllExceptCurrency
    }

    /// <summary>
    /// The returned list is ordered characters, gears, xp packs, loot tables, custom currencies,
    /// stones, doubloons, energy. The same prefab is spawned for every entry, and the component's
    /// Init picks which part of it to show. A null reward throws on the first category that is
    /// allowed.
    /// </summary>
    public static List <UIRewardComponent> SpawnRewardViews (Lorrorio.SabersEdge.Data.Reward reward, 
        Transform currencyPrefab, Filter filter = Filter.All,
        Lorrorio.SabersEdge.Data.Currency additionnalCurrency = null, bool characterCollected = false)
    {
        List <UIRewardComponent> results = new List <UIRewardComponent> ();

        // The four non-currency flags share one condition, and only currenciesAllowed differs. All
        // is the one filter that turns on every flag.
        bool charactersAllowed = filter == Filter.All || filter == Filter.AllExceptCurrency;
        bool gearsAllowed = filter == Filter.All || filter == Filter.AllExceptCurrency;
        bool xpPackAllowed = filter == Filter.All || filter == Filter.AllExceptCurrency;
        bool lootTablesAllowed = filter == Filter.All || filter == Filter.AllExceptCurrency;
        bool currenciesAllowed = filter == Filter.All || filter == Filter.CurrencyOnly;

        if (charactersAllowed)
        {
            foreach (Lorrorio.SabersEdge.Data.RewardCharacter rewardChar in reward.RewardCharacters)
            {
                UIRewardComponent rewardUI = SpawnRewardView (currencyPrefab);
                rewardUI.Init (rewardChar);
                // characterCollected is applied to every character card whatever its unlock state,
                // so passing true gives every character card the locked tint. Cards of other kinds
                // are never tinted here.
                rewardUI.SetLocked (characterCollected);
                results.Add (rewardUI);
            }
        }
        if (gearsAllowed)
        {
            foreach (Lorrorio.SabersEdge.Data.RewardGear rewardGear in reward.RewardGears)
            {
                UIRewardComponent rewardUI = SpawnRewardView (currencyPrefab);
                rewardUI.Init (rewardGear);
                results.Add (rewardUI);
            }
        }
        if (xpPackAllowed)
        {
            foreach (Lorrorio.SabersEdge.Data.RewardXpPack rewardXpPack in reward.RewardXpPacks)
            {
                UIRewardComponent rewardUI = SpawnRewardView (currencyPrefab);
                rewardUI.Init (rewardXpPack);
                results.Add (rewardUI);
            }
        }
        if (lootTablesAllowed)
        {
            foreach (Lorrorio.SabersEdge.Data.RewardRandom rewardRandom in reward.RewardRandoms)
            {
                UIRewardComponent rewardUI = SpawnRewardView (currencyPrefab);
                // A loot table is passed whole with its quantity, and the component decides which
                // random card to show from the table's most probable loot type.
                rewardUI.Init (rewardRandom.LootTable, rewardRandom.Quantity);
                results.Add (rewardUI);
            }
        }

        if (currenciesAllowed)
        {
            Lorrorio.SabersEdge.Data.Currency currency = reward.Currency;
            // Any extra currency is combined with the reward's own through the Currency + operator
            // before any card is built. As a result, each fixed currency type still yields at most
            // one card.
            if (additionnalCurrency != null)
            {
                currency += additionnalCurrency;
            }

            foreach (var pair in currency.CustomCurrencies)
            {
                // Amounts of zero or less produce no card, and the same rule applies to stones,
                // doubloons and energy below. An empty currency therefore adds nothing to the
                // list.
                if (pair.Value > 0)
                {
                    UIRewardComponent rewardUI = SpawnRewardView (currencyPrefab);
                    rewardUI.Init (pair);
                    results.Add (rewardUI);
                }
            }
            // The fixed currencies are passed by CurrencyType, and the component maps each type to
            // a visual from the game configuration.
            if (currency.Stones > 0)
            {
                UIRewardComponent rewardUI = SpawnRewardView (currencyPrefab);
                rewardUI.Init (Lorrorio.SabersEdge.Data.CurrencyType.Stones, currency.Stones);
                results.Add (rewardUI);
            }
            if (currency.Doubloons > 0)
            {
                UIRewardComponent rewardUI = SpawnRewardView (currencyPrefab);
                rewardUI.Init (Lorrorio.SabersEdge.Data.CurrencyType.Doubloons, currency.Doubloons);
                results.Add (rewardUI);
            }
            if (currency.Energy > 0)
            {
                UIRewardComponent rewardUI = SpawnRewardView (currencyPrefab);
                rewardUI.Init (Lorrorio.SabersEdge.Data.CurrencyType.Energy, currency.Energy);
                results.Add (rewardUI);
            }
        }

        return results;
    }

    /// <summary>
    /// This overload has no loot-table category and no characterCollected flag, so its shard cards
    /// are never tinted. It spawns shards, gear items and xp pack items in that order, then
    /// currencies.
    /// </summary>
    public static List <UIRewardComponent> SpawnRewardViews (Lorrorio.SabersEdge.Data.RewardItem rewardItem, 
        Transform currencyPrefab, Filter filter = Filter.All, Lorrorio.SabersEdge.Data.Currency additionnalCurrency = null)
    {
        List <UIRewardComponent> results = new List <UIRewardComponent> ();

        bool charactersAllowed = filter == Filter.All || filter == Filter.AllExceptCurrency;
        bool gearsAllowed = filter == Filter.All || filter == Filter.AllExceptCurrency;
        bool xpPackAllowed = filter == Filter.All || filter == Filter.AllExceptCurrency;
        bool currenciesAllowed = filter == Filter.All || filter == Filter.CurrencyOnly;

        if (charactersAllowed)
        {
            foreach (Lorrorio.SabersEdge.Data.CharacterShardItem shardItem in rewardItem.CharacterShardItems)
            {
                UIRewardComponent rewardUI = SpawnRewardView (currencyPrefab);
                rewardUI.Init (shardItem);
                results.Add (rewardUI);
            }
        }
        if (gearsAllowed)
        {
            foreach (Lorrorio.SabersEdge.Data.GearItem gearItem in rewardItem.GearItems)
            {
                UIRewardComponent rewardUI = SpawnRewardView (currencyPrefab);
                rewardUI.Init (gearItem);
                results.Add (rewardUI);
            }
        }
        if (xpPackAllowed)
        {
            foreach (Lorrorio.SabersEdge.Data.XpPackItem xpPackItem in rewardItem.XpPacksItems)
            {
                UIRewardComponent rewardUI = SpawnRewardView (currencyPrefab);
                rewardUI.Init (xpPackItem);
                results.Add (rewardUI);
            }
        }

        if (currenciesAllowed)
        {
            // Wrapping rewardItem.Currency in a Reward and forcing CurrencyOnly reuses the
            // zero-skip and extra-currency rules of the Reward overload. Only currency cards can
            // come back from this call.
            results.AddRange (SpawnRewardViews (new Lorrorio.SabersEdge.Data.Reward (rewardItem.Currency), currencyPrefab, Filter.CurrencyOnly, additionnalCurrency));
        }

        return results;
    }

    /// <summary>
    /// Pools are tried in a fixed order: WorldUI first, then InGameUI. Pooled copies go through the
    /// pool's Spawn, where the component's OnSpawned hides every card root before Init turns one
    /// back on. The Instantiate fallback gives a copy that does not pass through the pool.
    /// </summary>
    static UIRewardComponent SpawnRewardView (Transform currencyPrefab)
    {
        if (PoolManager.Pools.ContainsKey (Pools.WorldUI))
        {
            return PoolManager.Pools [Pools.WorldUI].Spawn (currencyPrefab).GetComponent <UIRewardComponent> ();
        }
        else if (PoolManager.Pools.ContainsKey (Pools.InGameUI))
        {
            return PoolManager.Pools [Pools.InGameUI].Spawn (currencyPrefab).GetComponent <UIRewardComponent> ();
        }
        else
        {
            Transform instance = Object.Instantiate (currencyPrefab) as Transform;
            return instance != null ? instance.GetComponent <UIRewardComponent> () : null;
        }
    }
}
