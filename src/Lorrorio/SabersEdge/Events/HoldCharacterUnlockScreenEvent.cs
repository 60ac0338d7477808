namespace Lorrorio.SabersEdge.Events
{
	/// <summary>
	/// Sent through the Messenger with true while a promotion purchase is under way, so that the
	/// character unlock screen waits, and with false once it may show again.
	/// </summary>
	public class HoldCharacterUnlockScreenEvent
	{
		public HoldCharacterUnlockScreenEvent(bool hold)
		{
			_hold = hold;
		}

		public bool Hold
		{
			get { return _hold; }
		}

		private bool _hold;
	}
}
