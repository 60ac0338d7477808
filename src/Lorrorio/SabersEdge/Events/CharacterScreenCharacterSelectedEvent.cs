namespace Lorrorio.SabersEdge.Events
{
	/// <summary>
	/// Sent through the Messenger when a character of the character screen's list is selected.
	/// </summary>
	public class CharacterScreenCharacterSelectedEvent
	{
		public CharacterScreenCharacterSelectedEvent()
		{
		}
	}
}
