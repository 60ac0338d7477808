/*
 * Creates IHttpRequest objects: the plain overloads take a NativeRequestOptions setting, with
 * headers and a body as options, while CreateSecure takes no setting; each timeout defaults to 0.
 */
using System.Collections.Generic;

namespace Lorrorio.Http
{
    public interface IHttpFactory
    {
        IHttpRequest Create (string uri, HttpMethod method, NativeRequestOptions setting, int timeout = 0);
        IHttpRequest Create (string uri, HttpMethod method, Dictionary<string, string> headers, byte[] data, NativeRequestOptions setting, int timeout = 0);
        IHttpRequest CreateSecure (string uri, HttpMethod method, Dictionary<string, string> headers, byte[] data, int timeout = 0);
    }
}
