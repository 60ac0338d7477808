using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Social
{
    /// <summary>
    /// The player's friends, from the backend; the result arrives through the callback.
    /// </summary>
    public interface IFriendService
    {
        void GetFriends(string userId, Action<FriendServiceResult, IEnumerable<Friend>> onComplete);
    }
}
