/*
 * Immutable loot entry pairing an XP pack with a quantity, both fixed in the constructor and
 * tagged as XpPack loot.
 */
using Lorrorio.SabersEdge.Data;


    public class XpPackLootInfo : LootInfo
    {
        XpPack _xpPack;

        int _quantity;

        public XpPackLootInfo(XpPack xpPack, int quantity)
        {
            _xpPack = xpPack;
            _quantity = quantity;
        }

        public override LootInfoType LootInfoType { get { return LootInfoType.XpPack; } }
        public XpPack XpPack { get { return _xpPack; } }
        public int Quantity { get { return _quantity; } }
    }
