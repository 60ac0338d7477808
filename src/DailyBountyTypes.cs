using System.Collections.Generic;

/// <summary>
/// The daily bounty kinds the game knows, one of each; DataService registers them with the game
/// data's templates.
/// </summary>
public static class DailyBountyTypes
{
	public static IEnumerable<IDailyBountyTypeData> All
	{
		get
		{
			yield return new DailyBountyWinFightsData();
			yield return new DailyBountyUseForgeData();
			yield return new DailyBountyOpenLootPacksData();
			yield return new DailyBountyUpgradeSkillsData();
		}
	}
}
