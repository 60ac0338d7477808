namespace Lorrorio.SabersEdge.Events
{
	/// <summary>
	/// Sent through the Messenger when a daily bounty is claimed.
	/// </summary>
	public class DailyBountyClaimedEvent
	{
		public DailyBountyClaimedEvent()
		{
		}
	}
}
