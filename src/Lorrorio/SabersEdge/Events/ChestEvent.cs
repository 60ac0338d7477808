namespace Lorrorio.SabersEdge.Events
{
	/// <summary>
	/// Sent through the Messenger by the loot chest's animations.
	/// </summary>
	public class ChestEvent
	{
		public ChestEvent(ChestEventType type)
		{
			_eventType = type;
		}

		public ChestEventType Type
		{
			get { return _eventType; }
		}

		private ChestEventType _eventType;
	}
}
