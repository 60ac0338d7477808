/*
 * Friend row view holding a settable friend dispatcher and a settable Friend.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IFriendItemView
    {
        IFriendEventDispatcher FriendEventDispatcher { get; set; }

        Friend Friend { get; set; }
    }
}
