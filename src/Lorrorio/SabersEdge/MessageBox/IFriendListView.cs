/*
 * Friend list view with settable tab selection and friend dispatchers.
 */
namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IFriendListView
    {
        ITabSelectionEventDispatcher TabEventDispatcher { get; set; }

        IFriendEventDispatcher FriendEventDispatcher { get; set; }
    }
}
