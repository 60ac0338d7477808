// Stands in for the game's server: the player's currencies (doubloons, stones, energy and the custom
// currencies by id) and the sums the store makes with them.
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.GameServer
{
    /// <summary>
    /// Amounts held apart from the game's Currency class, whose operators and CustomCurrencies resolve
    /// templates through the game's ComponentManager; only the ids and counts are used here.
    /// </summary>
    public class Wallet
    {
        private readonly Dictionary<string, int> _custom = new Dictionary<string, int>();

        public int Doubloons { get; set; }
        public int Stones { get; set; }
        public int Energy { get; set; }

        /// <summary>
        /// Custom currency counts by currency id.
        /// </summary>
        public IDictionary<string, int> Custom
        {
            get { return _custom; }
        }

        public static Wallet From(Currency currency)
        {
            var wallet = new Wallet();
            wallet.Add(currency);
            return wallet;
        }

        public int GetCustom(string currencyId)
        {
            int amount;
            return currencyId != null && _custom.TryGetValue(currencyId, out amount) ? amount : 0;
        }

        /// <summary>
        /// Adds every amount of the currency; a null currency adds nothing.
        /// </summary>
        public void Add(Currency currency)
        {
            if ((object)currency == null)
            {
                return;
            }

            Doubloons += currency.Doubloons;
            Stones += currency.Stones;
            Energy += currency.Energy;
            if (currency.CustomCurrenciesIds != null)
            {
                foreach (var amount in currency.CustomCurrenciesIds)
                {
                    _custom[amount.Key] = GetCustom(amount.Key) + amount.Value;
                }
            }
        }

        /// <summary>
        /// Holds at least every amount of the cost; a null cost is free.
        /// </summary>
        public bool CanPay(Currency cost)
        {
            if ((object)cost == null)
            {
                return true;
            }

            if (Doubloons < cost.Doubloons || Stones < cost.Stones || Energy < cost.Energy)
            {
                return false;
            }

            return cost.CustomCurrenciesIds == null || cost.CustomCurrenciesIds.All(amount => GetCustom(amount.Key) >= amount.Value);
        }

        /// <summary>
        /// Takes the cost; the caller checks CanPay first.
        /// </summary>
        public void Pay(Currency cost)
        {
            if ((object)cost == null)
            {
                return;
            }

            Doubloons -= cost.Doubloons;
            Stones -= cost.Stones;
            Energy -= cost.Energy;
            if (cost.CustomCurrenciesIds != null)
            {
                foreach (var amount in cost.CustomCurrenciesIds)
                {
                    _custom[amount.Key] = GetCustom(amount.Key) - amount.Value;
                }
            }
        }

        /// <summary>
        /// The amounts as the game's Currency, as it travels in the profile.
        /// </summary>
        public Currency ToCurrency()
        {
            return new Currency
            {
                Doubloons = Doubloons,
                Stones = Stones,
                Energy = Energy,
                CustomCurrenciesIds = new Dictionary<string, int>(_custom)
            };
        }
    }
}
