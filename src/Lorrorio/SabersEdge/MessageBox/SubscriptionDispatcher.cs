namespace Lorrorio.SabersEdge.MessageBox
{
    /// <summary>
    /// Shared by the subscription controller, which asks for a refresh when the server has new
    /// subscription messages, and the message box controller, which then fetches the messages.
    /// </summary>
    public class SubscriptionDispatcher
    {
        private RefreshMessagesRequiredEvent _onRefreshMessagesRequired = new RefreshMessagesRequiredEvent();

        public RefreshMessagesRequiredEvent OnRefreshMessagesRequired
        {
            get { return _onRefreshMessagesRequired; }
        }
    }
}
