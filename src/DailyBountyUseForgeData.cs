using Lorrorio.SabersEdge.Events;

/// <summary>
/// Counts the forge's uses.
/// </summary>
public class DailyBountyUseForgeData : DailyBountyTypeData<ForgeUsedEvent>
{
	public DailyBountyUseForgeData() : base("UseForge")
	{
	}
}
