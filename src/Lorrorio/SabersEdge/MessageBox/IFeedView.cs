/*
 * Feed view with settable tab selection, feed and fight dispatchers.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IFeedView
    {
        ITabSelectionEventDispatcher TabEventDispatcher { get; set; }

        IFeedEventDispatcher FeedEventDispatcher { get; set; }

        IFightEventDispatcher FightEventDispatcher { get; set; }
    }
}
