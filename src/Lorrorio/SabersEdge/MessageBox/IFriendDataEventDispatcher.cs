/*
 * Friend data dispatcher exposing one read-only event for retrieved friends.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IFriendDataEventDispatcher
    {
        GetFriendsEvent OnFriendsRetrieved { get; }
    }
}
