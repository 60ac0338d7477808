using Lorrorio.SabersEdge.Events;

/// <summary>
/// Counts the quests won, of any quest type (the fight's end sends QuestWonEvent).
/// </summary>
public class DailyBountyWinFightsData : DailyBountyTypeData<QuestWonEvent>
{
	public DailyBountyWinFightsData() : base("WinFights")
	{
	}
}
