namespace Lorrorio.SabersEdge.Events
{
	/// <summary>
	/// Sent through the Messenger once the answer to consuming an xp pack on the character screen
	/// has arrived, whether or not the purchase succeeded.
	/// </summary>
	public class CharacterScreenXpPackConsumedEvent
	{
		public CharacterScreenXpPackConsumedEvent()
		{
		}
	}
}
