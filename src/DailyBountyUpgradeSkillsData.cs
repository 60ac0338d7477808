using Lorrorio.SabersEdge.Events;

/// <summary>
/// Counts the crew's skill upgrades.
/// </summary>
public class DailyBountyUpgradeSkillsData : DailyBountyTypeData<CharacterSkillUpgradedEvent>
{
	public DailyBountyUpgradeSkillsData() : base("UpgradeSkills")
	{
	}
}
