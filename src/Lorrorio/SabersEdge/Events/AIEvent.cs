namespace Lorrorio.SabersEdge.Events
{
	/// <summary>
	/// Sent through the Messenger when the AI's side changes: one of its fighters fell, or a
	/// reinforcement joined it.
	/// </summary>
	public class AIEvent
	{
		public AIEvent(AIEventType type)
		{
			_eventType = type;
		}

		public AIEventType Type
		{
			get { return _eventType; }
		}

		private AIEventType _eventType;
	}
}
