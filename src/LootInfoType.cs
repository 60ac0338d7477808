/// <summary>
/// Kinds of loot: gear, character shards, XP packs, or currency.
/// </summary>
public enum LootInfoType
{
    Gear,
    CharacterShards,
    XpPack,
    Currency
}
