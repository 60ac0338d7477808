using System.Collections.Generic;

namespace Lorrorio.Http
{
    /// <summary>
    /// Makes HttpRequests. There is one HTTP stack here, System.Net.Http, so the native option
    /// chooses nothing; a secure request is the same kind, the uri's scheme deciding on TLS.
    /// </summary>
    public class HttpFactory : IHttpFactory
    {
        public IHttpRequest Create(string uri, HttpMethod method, NativeRequestOptions setting, int timeout = 0)
        {
            return new HttpRequest(uri, method, null, null, timeout);
        }

        public IHttpRequest Create(string uri, HttpMethod method, Dictionary<string, string> headers, byte[] data, NativeRequestOptions setting, int timeout = 0)
        {
            return new HttpRequest(uri, method, headers, data, timeout);
        }

        public IHttpRequest CreateSecure(string uri, HttpMethod method, Dictionary<string, string> headers, byte[] data, int timeout = 0)
        {
            return new HttpRequest(uri, method, headers, data, timeout);
        }
    }
}
