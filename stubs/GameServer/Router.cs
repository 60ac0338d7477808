// Stands in for the game's server: the table of the paths it answers. A path is matched segment by
// segment, "{name}" taking any one segment; a path no route has answers 404, a known path asked with
// another method 405.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.GameServer
{
    public class Router
    {
        private class Route
        {
            public string Method;
            public string Template;
            public string[] Segments;
            public bool RequiresToken;
            public Func<ServerRequest, ServerResponse> Handler;
        }

        private readonly List<Route> _routes = new List<Route>();

        /// <summary>
        /// Adds a route. requiresToken: the game calls it with its session token, so a call without one
        /// is refused; the game's calls with the Thrift headers only (sign-in, version, friends,
        /// matchmaking, sending a message) carry none.
        /// </summary>
        public void Add(string method, string template, bool requiresToken, Func<ServerRequest, ServerResponse> handler)
        {
            _routes.Add(new Route
            {
                Method = method,
                Template = template,
                Segments = Split(template),
                RequiresToken = requiresToken,
                Handler = handler
            });
        }

        /// <summary>
        /// Finds the route and checks the token (a token that is sent must be the account's current one),
        /// then runs the handler.
        /// </summary>
        public ServerResponse Dispatch(ServerRequest request, string currentToken)
        {
            string[] segments = Split(request.Path);
            List<Route> matching = _routes.Where(route => Matches(route, segments)).ToList();
            if (matching.Count == 0)
            {
                return ServerResponse.Status(ServerResponse.StatusNotFound);
            }

            Route found = matching.FirstOrDefault(route => string.Equals(route.Method, request.Method, StringComparison.OrdinalIgnoreCase));
            if (found == null)
            {
                return ServerResponse.Status(ServerResponse.StatusMethodNotAllowed);
            }

            string token = request.BearerToken;
            bool tokenSent = request.Authorization != null;
            if (tokenSent && (token == null || currentToken == null || token != currentToken))
            {
                return ServerResponse.Status(ServerResponse.StatusUnauthorized);
            }
            if (!tokenSent && found.RequiresToken)
            {
                return ServerResponse.Status(ServerResponse.StatusUnauthorized);
            }

            for (int i = 0; i < found.Segments.Length; i++)
            {
                if (IsParameter(found.Segments[i]))
                {
                    request.RouteValues[found.Segments[i].Trim('{', '}')] = Uri.UnescapeDataString(segments[i]);
                }
            }

            return found.Handler(request);
        }

        private static bool Matches(Route route, string[] segments)
        {
            if (route.Segments.Length != segments.Length)
            {
                return false;
            }

            for (int i = 0; i < segments.Length; i++)
            {
                if (!IsParameter(route.Segments[i]) && route.Segments[i] != segments[i])
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsParameter(string segment)
        {
            return segment.StartsWith("{") && segment.EndsWith("}");
        }

        private static string[] Split(string path)
        {
            return path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
