// Stands in for the game's server: the store's selections (loot packs, in-app items), its exchange rates,
// the currency exchanges and the loot pack purchases, priced from the game data templates.
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.GameServer
{
    public class StoreEndpoints
    {
        private readonly ServerContext _context;

        public StoreEndpoints(ServerContext context)
        {
            _context = context;
        }

        public void Register(Router router)
        {
            router.Add("GET", "/store/selection/lootpack", true, GetLootPackSelection);
            router.Add("GET", "/store/selection/iap", true, GetIapSelection);
            router.Add("GET", "/store/rate/doubloons/{amount}", true, GetDoubloonsRate);
            router.Add("GET", "/store/rate/energy/refill", true, GetEnergyRefillRate);
            router.Add("POST", "/store/transaction/doubloons/exchange", true, ExchangeDoubloons);
            router.Add("POST", "/store/transaction/energy/refill", true, RefillEnergy);
            router.Add("POST", "/store/transaction/lootpack/purchase", true, PurchaseLootPack);
        }

        /// <summary>
        /// The store details of the asked packs (query "ids", comma separated); unknown ids are left out.
        /// The special option carries the date it is free again.
        /// </summary>
        private ServerResponse GetLootPackSelection(ServerRequest request)
        {
            string ids;
            request.Query.TryGetValue("ids", out ids);

            var selection = new StoreLootpackSelection { Items = new List<StoreLootpack>() };
            foreach (string id in (ids ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                LootPack pack = _context.Data.GetLootPack(id);
                if (pack == null)
                {
                    continue;
                }

                selection.Items.Add(new StoreLootpack
                {
                    PackId = pack.Id,
                    DefaultPurchaseOptions = (pack.DefaultOptionIds ?? new List<string>())
                        .Where(optionId => _context.Data.GetLootPackOption(optionId) != null)
                        .Select(optionId => PurchaseOption(optionId, 0))
                        .ToList(),
                    SpecialPurchaseOption = HasSpecialOption(pack) ? PurchaseOption(pack.SpecialOptionId, NextFreeTime(pack)) : null
                });
            }

            return ServerResponse.Ok(selection);
        }

        /// <summary>
        /// The visible in-app items, but those sold once that the player already bought.
        /// </summary>
        private ServerResponse GetIapSelection(ServerRequest request)
        {
            PlayerState state = _context.State;
            var items = _context.Data.IapItems
                .Where(item => item.Visible && !(item.CanOnlyBePurchasedOnce && state.PurchasedIapIds.Contains(item.Id)))
                .Select(item => new StoreIAP { Item_id = item.Id })
                .ToList();

            return ServerResponse.Ok(new StoreIAPSelection { Items = items });
        }

        private ServerResponse GetDoubloonsRate(ServerRequest request)
        {
            int amount;
            if (!int.TryParse(request.RouteValues["amount"], out amount) || amount <= 0)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            return ServerResponse.Ok(new ServiceConversion { Value = StonesForDoubloons(amount) });
        }

        private ServerResponse GetEnergyRefillRate(ServerRequest request)
        {
            return ServerResponse.Ok(new ServiceConversion { Value = _context.Settings.EnergyRefillStoneCost });
        }

        /// <summary>
        /// Buys the doubloons with stones at the rate GetDoubloonsRate tells; 406 when the stones do not
        /// suffice. Answers the bare profile.
        /// </summary>
        private ServerResponse ExchangeDoubloons(ServerRequest request)
        {
            ServiceRequestStoreCurrencyExchange message;
            if (!request.TryDecode(out message) || message.Amount <= 0)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            Wallet wallet = _context.State.Wallet;
            int stones = StonesForDoubloons(message.Amount);
            if (wallet.Stones < stones)
            {
                return ServerResponse.Status(ServerResponse.StatusNotAcceptable);
            }

            wallet.Stones -= stones;
            wallet.Doubloons += message.Amount;
            return ServerResponse.Ok(_context.Profile());
        }

        /// <summary>
        /// Buys the store configuration's refill of energy with stones; 406 when the stones do not
        /// suffice. Answers the bare profile.
        /// </summary>
        private ServerResponse RefillEnergy(ServerRequest request)
        {
            Wallet wallet = _context.State.Wallet;
            int stones = _context.Settings.EnergyRefillStoneCost;
            if (wallet.Stones < stones)
            {
                return ServerResponse.Status(ServerResponse.StatusNotAcceptable);
            }

            StoreConfiguration configuration = _context.Data.StoreConfiguration;
            wallet.Stones -= stones;
            wallet.Energy += configuration == null ? 0 : configuration.EnergyRefillValue;
            return ServerResponse.Ok(_context.Profile());
        }

        /// <summary>
        /// Buys one option of a pack (a default, re-engagement or the special option) at the option's
        /// cost and grants its reward, loot table draws included. The special option is free once its
        /// time has come: a purchase expecting it free then costs nothing and starts the wait again, and
        /// one expecting it free before then is refused (409). 406 when the player cannot pay.
        /// </summary>
        private ServerResponse PurchaseLootPack(ServerRequest request)
        {
            ServiceRequestStoreLootpackPurchase message;
            if (!request.TryDecode(out message))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            LootPack pack = _context.Data.GetLootPack(message.Lootpack_id);
            LootPackOption option = _context.Data.GetLootPackOption(message.Purchase_option_id);
            if (pack == null || option == null || !OptionsOf(pack).Contains(option.Id))
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            Reward reward = _context.Data.GetReward(option.RewardId);
            if (reward == null)
            {
                return ServerResponse.Status(ServerResponse.StatusBadRequest);
            }

            double now = ServerClock.ToMilliseconds(_context.Clock.Now);
            bool special = HasSpecialOption(pack) && option.Id == pack.SpecialOptionId;
            bool freeNow = special && NextFreeTime(pack) <= now;

            if (message.Free_expectation)
            {
                if (!freeNow)
                {
                    return ServerResponse.Status(ServerResponse.StatusConflict);
                }

                _context.State.NextFreeLootTimes[pack.Id] = now + _context.Settings.FreeLootInterval.TotalMilliseconds;
            }
            else
            {
                Wallet wallet = _context.State.Wallet;
                if (!wallet.CanPay(option.Cost))
                {
                    return ServerResponse.Status(ServerResponse.StatusNotAcceptable);
                }

                wallet.Pay(option.Cost);
            }

            RewardItem granted = _context.Granter.Grant(reward);
            return ServerResponse.Ok(_context.Claim(granted));
        }

        /// <summary>
        /// Stones for that many doubloons: one stone per DoubloonsPerStone doubloons, rounded up.
        /// </summary>
        private int StonesForDoubloons(int doubloons)
        {
            int perStone = _context.Settings.DoubloonsPerStone;
            if (perStone <= 0)
            {
                StoreConfiguration configuration = _context.Data.StoreConfiguration;
                perStone = configuration == null || configuration.ConvertNeededRoundValue <= 0 ? 1 : configuration.ConvertNeededRoundValue;
            }

            return (doubloons + perStone - 1) / perStone;
        }

        private LootpackPurchaseOption PurchaseOption(string optionId, double timeForNextFree)
        {
            var purchaseOption = new LootpackPurchaseOption { LootPackOptionId = optionId, TimeForNextFree = timeForNextFree };

            LootPackOption option = _context.Data.GetLootPackOption(optionId);
            Currency cost = option == null ? null : option.Cost;
            if ((object)cost != null && cost.CustomCurrenciesIds != null)
            {
                foreach (var amount in cost.CustomCurrenciesIds.Where(entry => entry.Value > 0).OrderBy(entry => entry.Key, StringComparer.Ordinal))
                {
                    purchaseOption.CustomCurrencyTypeId = amount.Key;
                    purchaseOption.CustomCurrencyCost = amount.Value;
                    break;
                }
            }

            return purchaseOption;
        }

        private double NextFreeTime(LootPack pack)
        {
            double time;
            return _context.State.NextFreeLootTimes.TryGetValue(pack.Id, out time) ? time : 0;
        }

        private static bool HasSpecialOption(LootPack pack)
        {
            return !string.IsNullOrEmpty(pack.SpecialOptionId);
        }

        private static IEnumerable<string> OptionsOf(LootPack pack)
        {
            var options = new List<string>();
            if (pack.DefaultOptionIds != null)
            {
                options.AddRange(pack.DefaultOptionIds);
            }
            if (pack.ReengagementOptionIds != null)
            {
                options.AddRange(pack.ReengagementOptionIds);
            }
            if (HasSpecialOption(pack))
            {
                options.Add(pack.SpecialOptionId);
            }
            return options;
        }
    }
}
