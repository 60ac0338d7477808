/*
 * Calls the backend message endpoints. Each method builds a URL under EndpointUrl, sends it
 * through SendSecureRequestWithTokenValidation and reports to onComplete from the response
 * callback. Responses are Thrift-decoded, and a failed request reports Failure with an empty list
 * or a null message. Claiming a gift also applies the returned inventory and profile to game
 * state, broadcasts the profile and tracks the reward before it completes. GetFriends makes no
 * request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Services;
using Lorrorio.Unity.BuildTools;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Store;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
	/// <summary>
	/// Message service.
	/// Retrieves and sends message from the backend
	/// </summary>
	public class MessageService : BackendServiceBase, IMessageService
	{
	    void IMessageService.GetUserMessages(Action<ServiceResult, IEnumerable<Message>> onComplete)
		{
			var url = string.Format("{0}/messages", EndpointUrl);
			
			// Sends a GET with authenticated headers and an empty body. The response decodes into
			// a Messages wrapper, and its MessageList is passed on.
			SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders, new Byte[0], (response) => {
		        
				// If the request has succeeded
				if (!response.Succeeded) {
					onComplete(ServiceResult.Failure, Enumerable.Empty<Message>());
					return;
				}
		    	
				var messages = ThriftSerializer.Decode<Messages>(response.ResponseData);
				
				if (BuildInfo.AppBuildIsDebug) {
				}
				
				onComplete(ServiceResult.Success, (IEnumerable<Message>)messages.MessageList);
			});
		}
		
		void IMessageService.ClaimMessageGift(Message message, Action<ServiceResult, Message> onComplete)
		{
			var url = string.Format("{0}/messages/{1}/claim", EndpointUrl, message.Id);

			SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, new byte[0], (response) => {
		        // If the request has succeeded
				if (!response.Succeeded) {
					onComplete(ServiceResult.Failure, null);
					return;
				}
				
				ServiceResponseClaimGift responseClaimGift = null;
				PlayerItem playerProperties = null;
				
				// Both decodes sit in one try, so a bad Thrift payload or unparsable JSON profile
				// properties reports Failure before any game state is touched.
				try {
					responseClaimGift = ThriftSerializer.Decode<ServiceResponseClaimGift>(response.ResponseData);
					playerProperties = Serializer.JsonDecode<PlayerItem>(responseClaimGift.Profile.Properties);
				} catch (Exception) {
					onComplete(ServiceResult.Failure, null);
					return;
				}

				// The steps run in this order: the inventory and properties are parsed into
				// ServerData, the profile event is sent on the default Messenger, the reward is
				// tracked, and only then does the caller receive the claimed message from the
				// response.
				ServerData.Parse(responseClaimGift.Inventory, playerProperties);
				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(playerProperties, StoreLocation.MessageBox));
				DataTracker.Instance.OnRewardEarned(responseClaimGift.Gift, StoreLocation.MessageBox);

				if (BuildInfo.AppBuildIsDebug) {
				}
				
				onComplete(ServiceResult.Success, responseClaimGift.Message);
			});
		}
		
		void IMessageService.ReadMessage(Message message, Action<ServiceResult, Message> onComplete)
		{
			var url = string.Format("{0}/messages/{1}/read", EndpointUrl, message.Id);

			SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, new byte[0], (response) => {
		        // If the request has succeeded
				if (!response.Succeeded) {
					onComplete(ServiceResult.Failure, null);
					return;
				}
                // On success the callback gets the server's decoded copy of the message, not the
                // instance passed in.
                Message returnMessage = null;
                try
                {
                    returnMessage = ThriftSerializer.Decode<Message>(response.ResponseData);
                }
                catch (Exception)
                {
                    onComplete(ServiceResult.Failure, null);
                    return;
                }
                onComplete(ServiceResult.Success, returnMessage);
			});
		}
		
		void IMessageService.DeleteMessage(Message message, Action<ServiceResult, Message> onComplete)
		{
			// Sends a DELETE on the message's own path; on success the callback gets the decoded
			// message from the response.
			var url = string.Format("{0}/messages/{1}", EndpointUrl, message.Id);

			SendSecureRequestWithTokenValidation(url, HttpMethod.DELETE, AuthenticatedHeaders, new byte[0], (response) => {
		        // If the request has succeeded
				if (!response.Succeeded) {
					onComplete(ServiceResult.Failure, null);
					return;
				}
				Message deletedMessage = null;
                try
                {
                    deletedMessage = ThriftSerializer.Decode<Message>(response.ResponseData);
                }
                catch (Exception)
                {
                    onComplete(ServiceResult.Failure, null);
                    return;
                }
                onComplete(ServiceResult.Success, deletedMessage);
			});
		}
		
		void IMessageService.SendMessage(Message message, Action<ServiceResult> onComplete)
		{
			var url = string.Format("{0}/messages", EndpointUrl);
			// Unlike the other calls, the body here is the message encoded as binary Thrift and
			// sent with the Thrift headers, and only success or failure comes back.
			var requestData = ThriftSerializer.Encode(message, ThriftFormat.Binary);

			SendSecureRequestWithTokenValidation(url, HttpMethod.POST, kThriftHeaders, requestData, (response) => {
		        // Report whether the request has succeeded
				var result = response.Succeeded ? ServiceResult.Success : ServiceResult.Failure;
				onComplete(result);
			});
		}
			
		void IMessageService.GetFriends(Action<ServiceResult, IEnumerable<Friend>> onComplete)
		{
			// The coroutine handed to Task waits one second and then reports Success with an empty
			// friend list.
			new Task(GetMockFriends(onComplete), true);
		}

		private IEnumerator GetMockFriends(Action<ServiceResult, IEnumerable<Friend>> onComplete)
		{
			yield return new WaitForSeconds(1f);
			onComplete(ServiceResult.Success, Enumerable.Empty<Friend>());
		}
	}
}
