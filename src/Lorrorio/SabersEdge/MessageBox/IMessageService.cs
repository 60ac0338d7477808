/*
 * Callback-based message service: each method returns void and passes a ServiceResult to
 * onComplete. Claim, read and delete also pass back a Message, the two fetches pass a sequence,
 * and SendMessage passes only the result.
 */
using Lorrorio.SabersEdge.Data;
using System;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.MessageBox
{
    public interface IMessageService
    {
        void GetUserMessages(Action<ServiceResult, IEnumerable<Message>> onComplete);
        void ClaimMessageGift(Message message, Action<ServiceResult, Message> onComplete);
        void ReadMessage(Message message, Action<ServiceResult, Message> onComplete);
        void DeleteMessage(Message message, Action<ServiceResult, Message> onComplete);
        void SendMessage(Message message, Action<ServiceResult> onComplete);
        void GetFriends(Action<ServiceResult, IEnumerable<Friend>> onComplete);
    }
}
