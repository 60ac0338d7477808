// Stands in for the game's server: one request as the handlers see it (method, path, query, bearer token,
// body) and the decoding of its body with the game's own Thrift classes.
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Serialization;
using Thrift.Protocol;

namespace Lorrorio.GameServer
{
    public class ServerRequest
    {
        public ServerRequest(string method, string path, IDictionary<string, string> query, string authorization, byte[] body)
        {
            Method = method;
            Path = path;
            Query = query ?? new Dictionary<string, string>();
            Authorization = authorization;
            Body = body ?? new byte[0];
            RouteValues = new Dictionary<string, string>();
        }

        public string Method { get; private set; }

        /// <summary>
        /// The path without its query, e.g. "/player/init".
        /// </summary>
        public string Path { get; private set; }

        public IDictionary<string, string> Query { get; private set; }

        /// <summary>
        /// The Authorization header as sent; null without one.
        /// </summary>
        public string Authorization { get; private set; }

        public byte[] Body { get; private set; }

        /// <summary>
        /// The values of the route's {name} segments.
        /// </summary>
        public IDictionary<string, string> RouteValues { get; private set; }

        /// <summary>
        /// The token of an "Authorization: Bearer ..." header; null without one.
        /// </summary>
        public string BearerToken
        {
            get
            {
                const string scheme = "Bearer ";
                if (Authorization == null || !Authorization.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                return Authorization.Substring(scheme.Length).Trim();
            }
        }

        /// <summary>
        /// The body read as the given Thrift message (binary protocol); false when it does not read as
        /// one.
        /// </summary>
        public bool TryDecode<T>(out T message) where T : TBase, new()
        {
            try
            {
                message = ThriftSerializer.Decode<T>(Body);
                return true;
            }
            catch (Exception)
            {
                message = default(T);
                return false;
            }
        }
    }
}
