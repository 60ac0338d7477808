namespace Lorrorio.SabersEdge.Events
{
	/// <summary>
	/// Sent through the Messenger when the loot chest is opened, by a tap or by a swipe.
	/// </summary>
	public class GachaChestTapToContinueEvent
	{
		public GachaChestTapToContinueEvent()
		{
		}
	}
}
