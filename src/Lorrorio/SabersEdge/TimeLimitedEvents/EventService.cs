/*
 * Loads time-limited event data from the backend. GetEvents fetches the whole Events collection,
 * and GetEventById fetches a single Event, each through an authenticated GET with an empty body.
 * Each decodes the Thrift binary response directly into a newly created object. Failures are
 * logged with the URL, status code, status message and response text, and debug builds also log
 * the decoded result. On failure, onComplete receives a null payload.
 */
using System;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using Lorrorio.SabersEdge.Serialization;
using System.Text.RegularExpressions;
using Lorrorio.Unity.BuildTools;
using Lorrorio.SabersEdge.Services;
using System.IO;
using System.Text;
using UnityEngine;
using ServiceResult = Lorrorio.SabersEdge.Data.ServiceResult;

namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    public class EventService : BackendServiceBase, IEventService
    {
        #region IEventService implementation
        void IEventService.GetEvents(Action<EventServiceResult, Data.Events> onComplete)
        {
            var endpoint = string.Format("{0}/events", EndpointUrl);

            this.SendSecureRequestWithTokenValidation(endpoint, HttpMethod.GET, BackendServiceBase.AuthenticatedHeaders, new byte[] {}, response =>
            {
                if (!response.Succeeded)
                {
                    Debug.LogError(string.Format("[EventService] GetEvents request to url ({0}) failed with code ({1}), status ({2}), text ({3}).", response.URL, response.StatusCode, response.StatusMessage, response.ResponseText));
                    onComplete(EventServiceResult.Failure, null);
                    return;
                }

                // The response bytes are wrapped in a stream transport and read through the binary
                // protocol into a new Events object.
                var buffer = new MemoryStream(response.ResponseData);
                TProtocol protocol = new TBinaryProtocol(new TStreamTransport(buffer, buffer));
                Data.Events data = new Data.Events();
                data.Read(protocol);

                // Debug builds re-encode the decoded data as SimpleJson and unescape it so the log
                // shows readable text; other builds skip that extra encoding.
                if (BuildInfo.AppBuildIsDebug)
                {
                    Debug.Log(string.Format("[EventService] GetEvents to URL ({0}) succeeded with response ({1})", response.URL, Regex.Unescape(Encoding.UTF8.GetString(ThriftSerializer.Encode(data, ThriftFormat.SimpleJson)))));
                }

                onComplete(EventServiceResult.Success, data);
            });
        }

        void IEventService.GetEventById(string eventDefinitionId, Action<EventServiceResult, Event> onComplete)
        {
            // The definition id goes into the path as given; for example, id abc gives EndpointUrl
            // followed by /events/abc.
            var endpoint = string.Format("{0}/events/{1}", EndpointUrl, eventDefinitionId);

            this.SendSecureRequestWithTokenValidation(endpoint, HttpMethod.GET, BackendServiceBase.AuthenticatedHeaders, new byte[] {}, response =>
            {
                if (!response.Succeeded)
                {
                    // This failure log also includes the requested id, which tells apart failures
                    // for different events.
                    Debug.LogError(string.Format("[EventService] GetEventById request to url ({0}) failed with code ({1}), status ({2}), text ({3}), id ({4}).", response.URL, response.StatusCode, response.StatusMessage, response.ResponseText, eventDefinitionId));
                    onComplete(EventServiceResult.Failure, null);
                    return;
                }

                var buffer = new MemoryStream(response.ResponseData);
                TProtocol protocol = new TBinaryProtocol(new TStreamTransport(buffer, buffer));
                Event data = new Event();
                data.Read(protocol);

				// The decoded event is logged only in debug builds.
				if (BuildInfo.AppBuildIsDebug)
                {
                    Debug.Log(string.Format("[EventService] GetEventById ({0}) to URL ({1}) succeeded with response ({2})", eventDefinitionId, response.URL, Regex.Unescape(Encoding.UTF8.GetString(ThriftSerializer.Encode(data, ThriftFormat.SimpleJson)))));
                }

                onComplete(EventServiceResult.Success, data);
            });
        }
        #endregion
    }
}
