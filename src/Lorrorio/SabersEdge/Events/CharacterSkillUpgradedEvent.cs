namespace Lorrorio.SabersEdge.Events
{
	/// <summary>
	/// Sent through the Messenger when a character's skill has been upgraded.
	/// </summary>
	public class CharacterSkillUpgradedEvent
	{
		public CharacterSkillUpgradedEvent()
		{
		}
	}
}
