using Lorrorio.SabersEdge.Events;

/// <summary>
/// Counts the loot packs bought at the gacha.
/// </summary>
public class DailyBountyOpenLootPacksData : DailyBountyTypeData<LootPackPurchasedEvent>
{
	public DailyBountyOpenLootPacksData() : base("OpenLootPacks")
	{
	}
}
