namespace Lorrorio.SabersEdge.Events
{
	/// <summary>
	/// Sent through the Messenger when the character details switch to another tab (train, skills,
	/// equipment).
	/// </summary>
	public class CharacterScreenTabChangedEvent
	{
		public CharacterScreenTabChangedEvent()
		{
		}
	}
}
