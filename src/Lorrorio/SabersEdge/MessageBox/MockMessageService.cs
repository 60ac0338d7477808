/*
 * Implements IMessageService without any backend. Message and friend lists arrive through Task
 * coroutines after a one-second delay. Claim, read, delete and send call back at once with Success
 * and hand back the same message that was passed in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class MockMessageService : IMessageService
	{
		void IMessageService.GetUserMessages(Action<ServiceResult, IEnumerable<Message>> onComplete)
		{
			new Task(GetMockMessages(onComplete), true);
		}

        void IMessageService.ClaimMessageGift(Message message, Action<ServiceResult, Message> onComplete)
        {
			// This call is synchronous: onComplete runs before the method returns, unlike the
			// delayed list calls.
			onComplete(ServiceResult.Success, message);
        }

        void IMessageService.ReadMessage(Message message, Action<ServiceResult, Message> onComplete)
        {
            onComplete(ServiceResult.Success, message);
		}	
		
		void IMessageService.DeleteMessage(Message message, Action<ServiceResult, Message> onComplete)
		{
			onComplete(ServiceResult.Success, message);
		}
		
		void IMessageService.SendMessage(Message message, Action<ServiceResult> onComplete)
		{
			onComplete(ServiceResult.Success);
		}
			
		void IMessageService.GetFriends(Action<ServiceResult, IEnumerable<Friend>> onComplete)
		{
			new Task(GetMockFriends(onComplete), true);
		}

		private IEnumerator GetMockMessages(Action<ServiceResult, IEnumerable<Message>> onComplete)
		{
			yield return new WaitForSeconds(1f);
			onComplete(ServiceResult.Success, MockMessages);
		}

		private IEnumerator GetMockFriends(Action<ServiceResult, IEnumerable<Friend>> onComplete)
		{
			yield return new WaitForSeconds(1f);
			onComplete(ServiceResult.Success, MockFriends);
		}

		/// <summary>
		/// Yields ten messages lazily, so each enumeration draws new random types and fresh
		/// timestamps.
		/// </summary>
		private IEnumerable<Message> MockMessages
		{
			get
			{
				var messageTypeValues = Enum.GetValues(typeof(MessageType));
				var random = new System.Random();
				for (var i = 0; i < 10; i ++) {
					var m = new Message();
					// Any MessageType value can be picked, including NONE.
					m.Type = (MessageType)messageTypeValues.GetValue(random.Next(messageTypeValues.Length));
					// SenderId follows the loop index from 0 to 9, and the receiver is always 0.
					m.SenderId = i;
					m.ReceiverId = 0;
					
					m.ReceptionDateIso = DateTime.UtcNow.ToString("o");
					// Each message expires ten hours later than the one before it: message 0
					// expires at creation time and message 3 expires thirty hours later.
					m.ExpirationDateIso = DateTime.UtcNow.AddHours(10 * i).ToString("o");
						
					// Titles and bodies exist only for the two locale keys shown.
					m.TitleLocalizationMap = new Dictionary<string, string>{{"EN-US", string.Format("This is title #{0}", i)}, {"FR-FR", string.Format("Ceci est titre #{0}", i)}};
					m.MessageLocalizationMap = new Dictionary<string, string>{{"EN-US", string.Format("This is description #{0}", i)}, {"FR-FR", string.Format("Ceci est description #{0}", i)}};

					m.SmallIconUrl = "http://marketingland.com/wp-content/ml-loads/2012/09/amazon-icon.png";
					m.LargeIconUrl = "http://marketingland.com/wp-content/ml-loads/2012/09/amazon-icon.png";

					yield return m;
				}
				
			}
		}

		private IEnumerable<Friend> MockFriends
		{
			get
			{
				// Yields ten friends with the same name and portrait.
				for (var i = 0; i < 10; i ++) {
					yield return new Friend(){
						FullName = "Thisisa Friend",
						PortraitUrl = "https://images.example/friend-portrait.jpg"
					};
				}
				
			}
		}
	}
}
