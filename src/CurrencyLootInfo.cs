/*
 * Immutable loot entry pairing a currency visual with an amount, both set once in the constructor
 * and tagged as Currency loot.
 */
using Lorrorio.SabersEdge.Data;

  public class CurrencyLootInfo : LootInfo
    {
        CurrencyVisual _currencyVisual;

        int _quantity;

        public CurrencyLootInfo(CurrencyVisual currencyVisual, int quantity)
        {
            _currencyVisual = currencyVisual;
            _quantity = quantity;
        }

        public override LootInfoType LootInfoType { get { return LootInfoType.Currency; } }
        public CurrencyVisual CurrencyVisual { get { return _currencyVisual; } }
        public int Quantity { get { return _quantity; } }
    }
