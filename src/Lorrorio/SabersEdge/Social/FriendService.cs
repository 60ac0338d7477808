/*
 * Fetches a user's friend list with a token-validated GET and decodes the body directly as a
 * Thrift FriendResponse over the binary protocol.
 */
using System;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Thrift.Protocol;
using Thrift.Transport;
using System.IO;

namespace Lorrorio.SabersEdge.Social
{
	public class FriendService : BackendServiceBase, IFriendService
	{
		#region IFriendService implementation
		void IFriendService.GetFriends(string userId, Action<FriendServiceResult, IEnumerable<Friend>> onComplete)
		{
			// The user id is placed into the path as given, with no escaping.
			var url = string.Format("{0}/friends/{1}", EndpointUrl, userId);

			this.SendSecureRequestWithTokenValidation(url, HttpMethod.GET, BackendServiceBase.kThriftHeaders, new byte[] {}, response => {
                if (!response.Succeeded) {
                    // On failure the list passed is null, so callers must check the result before
                    // enumerating.
                    onComplete(FriendServiceResult.Failure, null);
                    return;
                }

				// One MemoryStream serves as both input and output of the transport, but the code
				// only reads from it, filling a new FriendResponse from the response bytes.
				var dec_buffer = new MemoryStream(response.ResponseData);
				TProtocol dec_protocol = new TBinaryProtocol(new TStreamTransport(dec_buffer, dec_buffer));
				FriendResponse data = new FriendResponse();
				data.Read(dec_protocol);

				onComplete(FriendServiceResult.Success, data.Friends);
			});
		}
		#endregion
	}
}
