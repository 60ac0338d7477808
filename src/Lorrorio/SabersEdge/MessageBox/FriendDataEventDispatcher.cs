/*
 * Exposes one shared GetFriendsEvent, created with the dispatcher, only through the explicitly
 * implemented IFriendDataEventDispatcher.OnFriendsRetrieved property.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public class FriendDataEventDispatcher : IFriendDataEventDispatcher
    {
        #region Fields

        private GetFriendsEvent _onFriendsRetrieved = new GetFriendsEvent();

        #endregion

        #region Properties

        GetFriendsEvent IFriendDataEventDispatcher.OnFriendsRetrieved {  get { return _onFriendsRetrieved; } }

        #endregion
    }
}
