/*
 * One HTTP request and its result: the method, URL and body that go out, then the status, the
 * response as bytes or text, the error text and the headers that come back, with Send reporting
 * completion through its callback.
 */
using System;

namespace Lorrorio.Http
{
    public interface IHttpRequest
    {
        HttpMethod Method { get; }
        string URL { get; }
        byte[] Data { get; }

        bool Succeeded { get; }
        int StatusCode { get; }
        string StatusMessage { get; }

        byte[] ResponseData { get; }
        string Error { get; }
        string ExceptionMessage { get; }
        string ResponseText { get; }

        bool TryGetResponseHeader(string key, out string header);
        void Send(System.Action<IHttpRequest> onComplete);
    }
}
