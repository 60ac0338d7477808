/*
 * Message row view with settable feed and fight dispatchers; Message has no setter here, so Init
 * is the interface's only way to pass one in.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IMessageItemView
    {
        IFeedEventDispatcher FeedEventDispatcher { get; set; }
        IFightEventDispatcher FightEventDispatcher { get; set; }
        Message Message { get; }
        void Init(Message message);
    }
}
