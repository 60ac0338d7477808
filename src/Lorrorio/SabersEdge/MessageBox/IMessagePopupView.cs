/*
 * Message popup view with settable data and feed dispatchers and a Close method.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Multiplayer;

namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IMessagePopupView
    {
        IMessageDataEventDispatcher DataEventDispatcher { get; set; }
        IFeedEventDispatcher FeedEventDispatcher { get; set; }

        void Close();
    }
}
