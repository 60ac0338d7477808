/*
 * Holds the open and close events of each message box tab, built with the dispatcher and exposed
 * only through ITabSelectionEventDispatcher. Each open event carries what its tab shows, and each
 * close event carries nothing.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    /// <summary>
    /// The properties are explicit interface members, so callers reach the events only through an
    /// ITabSelectionEventDispatcher reference.
    /// </summary>
    public class TabSelectionEventDispatcher : ITabSelectionEventDispatcher
    {
        #region Fields

        /// <summary>
        /// The fields are never reassigned, so listeners stay attached to the same event objects
        /// for the dispatcher's lifetime.
        /// </summary>
        private OpenFeedEvent _onOpenFeed = new OpenFeedEvent();
        private CloseFeedEvent _onCloseFeed = new CloseFeedEvent();
        private OpenFriendListEvent _onOpenFriendList = new OpenFriendListEvent();
        private CloseFriendListEvent _onCloseFriendList = new CloseFriendListEvent();
        /// <summary>
        /// Besides the friend, the compose event carries a ComposeType for the kind of compose view
        /// to open.
        /// </summary>
        private OpenComposeEvent _onOpenCompose = new OpenComposeEvent();
        private CloseComposeEvent _onCloseCompose = new CloseComposeEvent();
        private OpenGiftingEvent _onOpenGifting = new OpenGiftingEvent();
        private CloseGiftingEvent _onCloseGifting = new CloseGiftingEvent();

        #endregion

        #region Properties

        OpenFeedEvent ITabSelectionEventDispatcher.OnOpenFeed { get { return _onOpenFeed; } }

        CloseFeedEvent ITabSelectionEventDispatcher.OnCloseFeed { get { return _onCloseFeed; } }

        OpenFriendListEvent ITabSelectionEventDispatcher.OnOpenFriendList { get { return _onOpenFriendList; } }

        CloseFriendListEvent ITabSelectionEventDispatcher.OnCloseFriendList { get { return _onCloseFriendList; } }

        OpenComposeEvent ITabSelectionEventDispatcher.OnOpenCompose { get { return _onOpenCompose; } }

        CloseComposeEvent ITabSelectionEventDispatcher.OnCloseCompose { get { return _onCloseCompose; } }

        OpenGiftingEvent ITabSelectionEventDispatcher.OnOpenGifting { get { return _onOpenGifting; } }

        CloseGiftingEvent ITabSelectionEventDispatcher.OnCloseGifting { get { return _onCloseGifting; } }

        #endregion
    }
}
