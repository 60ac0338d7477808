/*
 * Talks to the multiplayer backend over HTTP with Thrift binary bodies. Requests go to paths under
 * EndpointUrl through SendSecureRequestWithTokenValidation with kThriftHeaders. Each response
 * callback maps the response's Succeeded flag to a MultiplayerServiceResult, so onComplete runs
 * whenever the response arrives, not during the call. Request bodies are encoded before sending,
 * and response bodies are decoded only when the request succeeded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;
using Lorrorio.SabersEdge.Services;
using Lorrorio.Http;
using Thrift.Transport;
using System.IO;
using UnityEngine.Events;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Multiplayer
{
    public class MultiplayerService : BackendServiceBase, IMultiplayerService
    {
        void IMultiplayerService.GetMatches (string userId, string multiplayerEventId, Action<MultiplayerServiceResult, IEnumerable<Match>> onComplete)
        {
            // For user "U" this is a GET to "{EndpointUrl}/matchmaking/U" with an empty body.
            var uri = string.Format ("{0}/matchmaking/{1}", EndpointUrl, userId);
            SendSecureRequestWithTokenValidation (uri, Lorrorio.Http.HttpMethod.GET, kThriftHeaders, new byte[0], (response) => {
                if (!response.Succeeded) {
                    // A failed request passes a null match list, so callers must check the result
                    // before enumerating.
                    onComplete (MultiplayerServiceResult.Failure, null);
                    return;
                }
                // One MemoryStream serves as both input and output of the transport; only reading
                // happens here, starting at the first response byte.
                var stream = new MemoryStream (response.ResponseData);
                // This service uses Thrift.
                var protocol = new TBinaryProtocol (new TStreamTransport (stream, stream));
                // This server's response is a list of matches...
                var matches = new MatchmakingResponse ();
                matches.Read (protocol);
                onComplete (MultiplayerServiceResult.Success, matches.Matches);
            });
        }

        void IMultiplayerService.GetRegisteredEvents(string userId, Action<MultiplayerServiceResult, IEnumerable<Event>> onComplete)
        {
        }

        void IMultiplayerService.RegisterMultiplayerEvent(string eventDefinitionId, Match match, Action<MultiplayerServiceResult> onComplete)
        {
            var uri = string.Format("{0}/userevents/{1}", EndpointUrl, eventDefinitionId);
            // The match is serialized up front into a byte array, so later changes to the match
            // object do not alter the posted body.
            var stream = new MemoryStream ();
            var protocol = new TBinaryProtocol (new TStreamTransport (stream, stream));
            match.Write (protocol);
            var payload = stream.ToArray ();

            // Posted to "{EndpointUrl}/userevents/{eventDefinitionId}"; the callback reports only
            // success or failure and reads no response body.
            SendSecureRequestWithTokenValidation(uri, Lorrorio.Http.HttpMethod.POST, kThriftHeaders, payload, (response) => {
                if (response.Succeeded) {
                    onComplete(MultiplayerServiceResult.Success);
                } else {
                    onComplete(MultiplayerServiceResult.Failure);
                }
            });
        }

        void IMultiplayerService.RemoveMultiplayerEvent(string userId, string eventDefinitionId, Action<MultiplayerServiceResult> onComplete)
        {
            var uri = string.Format("{0}/userevents/{1}", EndpointUrl, userId, eventDefinitionId);

            // DELETE with an empty body; only Succeeded is inspected.
            SendSecureRequestWithTokenValidation(uri, Lorrorio.Http.HttpMethod.DELETE, kThriftHeaders, new byte[0], (response) => {
                if (response.Succeeded)
                {
                    onComplete(MultiplayerServiceResult.Success);
                }
                else
                {
                    onComplete(MultiplayerServiceResult.Failure);
                }
            });
        }

        /// <summary>
        /// The event's top 10 and the player's own neighbourhood; on failure the leaderboard passed on is null.
        /// </summary>
        void IMultiplayerService.GetEventLeaderboard(string userId, string multiplayerEventId, Action<MultiplayerServiceResult, Leaderboard> onComplete)
        {
            // For event "E" and user "U" the path is "{EndpointUrl}/leaderboard/E/U", the same
            // path SetNewScore posts to; here it is read with GET.
            var uri = string.Format("{0}/leaderboard/{1}/{2}", EndpointUrl, multiplayerEventId, userId);

            SendSecureRequestWithTokenValidation(uri, Lorrorio.Http.HttpMethod.GET, kThriftHeaders, new byte[0], (response) => {
                if (!response.Succeeded) {
                    onComplete(MultiplayerServiceResult.Failure, null);
                    return;
                }
                // ThriftSerializer decodes the whole response body into a Leaderboard in one call.
                onComplete(MultiplayerServiceResult.Success, Lorrorio.SabersEdge.Serialization.ThriftSerializer.Decode<Leaderboard>(response.ResponseData));
            });
        }

        /// <summary>
        /// The score goes as the player's ranking entry holding only the id and the victory points.
        /// </summary>
        void IMultiplayerService.SetNewScore(string userId, string multiplayerEventId, int victoryPoints, Action<MultiplayerServiceResult> onComplete)
        {
            var uri = string.Format("{0}/leaderboard/{1}/{2}", EndpointUrl, multiplayerEventId, userId);
            // Encoded with ThriftFormat.Binary, the same binary encoding the TBinaryProtocol paths
            // above use.
            var payload = Lorrorio.SabersEdge.Serialization.ThriftSerializer.Encode(new PlayerRanking { Id = userId, VictoryPoints = victoryPoints }, Lorrorio.SabersEdge.Serialization.ThriftFormat.Binary);

            SendSecureRequestWithTokenValidation(uri, Lorrorio.Http.HttpMethod.POST, kThriftHeaders, payload, (response) => {
                // The result depends only on Succeeded; any response body is ignored.
                onComplete(response.Succeeded ? MultiplayerServiceResult.Success : MultiplayerServiceResult.Failure);
            });
        }
    }
}
