using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Lorrorio.Http
{
    /// <summary>
    /// One HTTP exchange through System.Net.Http. Send hands the request to the HttpDispatcher,
    /// which starts it and runs onComplete on the frame loop once the reply is in.
    /// StatusCode is the HTTP status, 0 when no reply came (refused, reset, unknown host) and
    /// TimeoutStatusCode when the timeout ran out first.
    /// </summary>
    public class HttpRequest : IHttpRequest
    {
        /// <summary>
        /// The code a native request reports for a timeout; the services count it, like 0, as a
        /// lost connection.
        /// </summary>
        private const int TimeoutStatusCode = -1001;

        private static readonly System.Net.Http.HttpClient _client = new System.Net.Http.HttpClient();

        private readonly HttpMethod _method;
        private readonly string _url;
        private readonly byte[] _data;
        private readonly Dictionary<string, string> _headers;
        private readonly int _timeoutMilliseconds;

        private Task _exchange;
        private Action<IHttpRequest> _onComplete;
        private readonly Dictionary<string, string> _responseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// headers and data may be null. A timeout of zero or less sets no limit of the request's
        /// own.
        /// </summary>
        public HttpRequest(string url, HttpMethod method, Dictionary<string, string> headers, byte[] data, int timeoutMilliseconds)
        {
            _url = url;
            _method = method;
            _headers = headers;
            _data = data;
            _timeoutMilliseconds = timeoutMilliseconds;
        }

        public HttpMethod Method
        {
            get { return _method; }
        }

        public string URL
        {
            get { return _url; }
        }

        public byte[] Data
        {
            get { return _data; }
        }

        /// <summary>
        /// A reply with a 2xx status.
        /// </summary>
        public bool Succeeded
        {
            get { return StatusCode >= 200 && StatusCode < 300; }
        }

        public int StatusCode { get; private set; }

        public string StatusMessage { get; private set; }

        /// <summary>
        /// The reply's body, whatever its status; null when no reply came.
        /// </summary>
        public byte[] ResponseData { get; private set; }

        /// <summary>
        /// Null when the request succeeded.
        /// </summary>
        public string Error { get; private set; }

        /// <summary>
        /// The message of the exception that ended the request, if one did.
        /// </summary>
        public string ExceptionMessage { get; private set; }

        public string ResponseText
        {
            get { return ResponseData == null ? null : Encoding.UTF8.GetString(ResponseData); }
        }

        /// <summary>
        /// Header names are matched without regard to case.
        /// </summary>
        public bool TryGetResponseHeader(string key, out string header)
        {
            return _responseHeaders.TryGetValue(key, out header);
        }

        public void Send(Action<IHttpRequest> onComplete)
        {
            _onComplete = onComplete;
            ((IHttpDispatcher)HttpDispatcher.Instance).AddRequest(this);
        }

        /// <summary>
        /// The exchange in the background; it never faults, failures end up in the results.
        /// </summary>
        internal Task Exchanging
        {
            get { return _exchange; }
        }

        internal bool IsDone
        {
            get { return _exchange != null && _exchange.IsCompleted; }
        }

        internal void Begin()
        {
            _exchange = Task.Run(() => Exchange());
        }

        /// <summary>
        /// Runs onComplete once; the dispatcher calls it from the frame loop.
        /// </summary>
        internal void Complete()
        {
            var onComplete = _onComplete;
            _onComplete = null;

            if (onComplete != null)
            {
                onComplete(this);
            }
        }

        private async Task Exchange()
        {
            using (var timeout = _timeoutMilliseconds > 0 ? new CancellationTokenSource(_timeoutMilliseconds) : new CancellationTokenSource())
            using (var message = new System.Net.Http.HttpRequestMessage(new System.Net.Http.HttpMethod(_method.ToString()), _url))
            {
                if (_data != null && _data.Length > 0)
                {
                    message.Content = new System.Net.Http.ByteArrayContent(_data);
                }

                if (_headers != null)
                {
                    foreach (var header in _headers)
                    {
                        // Content headers such as Content-Type belong to the body.
                        if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                        {
                            message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                    }
                }

                try
                {
                    using (var response = await _client.SendAsync(message, timeout.Token))
                    {
                        ResponseData = await response.Content.ReadAsByteArrayAsync(timeout.Token);
                        StatusCode = (int)response.StatusCode;
                        StatusMessage = response.ReasonPhrase;

                        foreach (var header in response.Headers.Concat(response.Content.Headers))
                        {
                            _responseHeaders[header.Key] = string.Join(", ", header.Value);
                        }

                        if (!Succeeded)
                        {
                            Error = string.Format("{0} {1}", StatusCode, StatusMessage);
                        }
                    }
                }
                catch (OperationCanceledException e)
                {
                    // The shared client's own limit also ends here, so it counts as a timeout too.
                    StatusCode = TimeoutStatusCode;
                    StatusMessage = null;
                    ResponseData = null;
                    Error = "The request timed out.";
                    ExceptionMessage = e.Message;
                }
                catch (Exception e)
                {
                    StatusCode = 0;
                    StatusMessage = null;
                    ResponseData = null;
                    Error = "No reply from " + _url + ".";
                    ExceptionMessage = e.Message;
                }
            }
        }
    }
}
