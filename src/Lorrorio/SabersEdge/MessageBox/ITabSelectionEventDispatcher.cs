/*
 * Tab selection dispatcher with read-only open and close events for each of four tabs: feed,
 * friend list, compose and gifting.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public interface ITabSelectionEventDispatcher
    {
        OpenFeedEvent OnOpenFeed { get; }
        CloseFeedEvent OnCloseFeed { get; }
        OpenFriendListEvent OnOpenFriendList { get; }
        CloseFriendListEvent OnCloseFriendList { get; }
        OpenComposeEvent OnOpenCompose { get; }
        CloseComposeEvent OnCloseCompose { get; }
        OpenGiftingEvent OnOpenGifting { get; }
        CloseGiftingEvent OnCloseGifting { get; }
    }
}
