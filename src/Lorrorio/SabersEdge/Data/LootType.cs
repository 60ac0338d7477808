
/*
 * Lists loot kinds: Gear 0, CharacterShards 1 and XpPack 2.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum LootType
    {
        Gear,
        CharacterShards,
        XpPack
    }
}
