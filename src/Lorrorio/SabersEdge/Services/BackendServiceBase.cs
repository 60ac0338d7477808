/*
 * Base class for game-backend services: it sends secure HTTP requests and recovers from connection
 * failures. Every response first passes through RenewTokenNeeded, which on a 401 drops all queued
 * retries and offers a title reload. Otherwise HandleFailureWithTokenValidation either queues a
 * retryable failure and shows the connection-error popup, or hands the response to the caller's
 * callback. The queue, the popup-open flag and the retry handler are static, so failures from
 * every service share one queue and one popup. Queued requests are resent one at a time: the
 * popup's button resends the first, and each later response resends the next.
 */
using Lorrorio.Unity.BuildTools;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Http;

namespace Lorrorio.SabersEdge.Services
{
    public abstract class BackendServiceBase
    {
        /// <summary>
        /// Header pair marking a Thrift request, held once for all subclasses.
        /// </summary>
        protected static readonly Dictionary<string, string> kThriftHeaders = new Dictionary<string, string>
        {
            { "x-thrift-type", "Request" }
        };

        private static readonly IHttpFactory _httpFactory = new HttpFactory();

        /// <summary>
        /// Holds everything needed to resend a request later, including the caller's callback, so a
        /// retried request completes the same way the first attempt would have.
        /// </summary>
        private struct FailedRequest
        {
            public string Uri;
            public HttpMethod Method;
            public Dictionary<string, string> Headers;
            public byte[] Data;
            public System.Action<IHttpRequest> OnComplete;
        }

        /// <summary>
        /// Requests that failed with a retryable status, in the order they failed; a request that
        /// fails again on retry goes to the back.
        /// </summary>
        private static Queue<FailedRequest> _failedRequests = new Queue<FailedRequest>();
        /// <summary>
        /// True while the connection-error popup is showing; it decides whether a new failure opens
        /// the popup or only updates it.
        /// </summary>
        private static bool _connectionErrorPopupOpen = false;
        /// <summary>
        /// Kept so the handler attached to the popup's button can be detached when the popup
        /// closes.
        /// </summary>
        private static System.Action _onRetryConnection = null;
        protected string EndpointUrl
        {
            get { return BuildInfo.ServiceAppBasedConnectRootUrl(ServiceId.LorrorioGameGateway, ConfiguredItem.app, null); }
        }

        protected static Dictionary<string, string> AuthenticatedHeaders
        {
            // Builds a new dictionary on every read, so it carries the account token current at
            // call time, and a caller can add headers without affecting others.
            get
            {
                return new Dictionary<string,string>
                {
                    { "Authorization", string.Format(
                        "Bearer {0}",
                        DataManager.Instance.Account.Token
                        )
                    }
                };
            }
        }
        
        private int? _timeoutMilliseconds;

        private int TimeoutMilliseconds
        {
            get
            {
                // Read from the build settings on first use, then cached for this instance.
                if (!_timeoutMilliseconds.HasValue)
                {
                    _timeoutMilliseconds = BuildInfo.ClientUnityAppHttpRequestTimeoutInMilliseconds;
                }

                return _timeoutMilliseconds.Value;
            }
        }
        
        private bool RenewTokenNeeded(IHttpRequest response)
        {
            // A 401 ends the retry cycle: the error popup is detached and closed and the queue is
            // cleared, so queued requests never get their callbacks. A separate popup is then
            // opened whose button reloads the title screen.
            bool renewTokenNeeded = response.StatusCode == 401;

            if (renewTokenNeeded)
            {
                UIPopupConnectionError.Instance.CenterButtonClicked -= _onRetryConnection;
                UIPopupConnectionError.Instance.Close();
                _onRetryConnection = null;
                _connectionErrorPopupOpen = false;
                _failedRequests.Clear();

                var popup = RegisterComponent.GetComponent<UIPopup>("Popup");
                if (popup != null)
                {
                    System.Action onRestablishConnection = null;

                    onRestablishConnection = () =>
                        {
                            // The handler detaches itself first so that a later opening of the
                            // same popup does not reload the title a second time.
                            popup.CenterButtonClicked -= onRestablishConnection;
                            TransitionManager.Instance.ReloadTitle();
                        };
                    
                    popup.CenterButtonClicked += onRestablishConnection;
                    popup.Open(PopupMessage.RestablishConnectionTitle, PopupMessage.RestablishConnectionDesc, PopupMessage.ButtonOk, true, false);
                }
            }

            return renewTokenNeeded;
        }



        /// <summary>
        /// The callback gets the final response unless a 401 or a retryable failure intercepts it;
        /// failures from here are also resent through this method.
        /// </summary>
        protected void CreateSecureRequest(string uri, HttpMethod method, Dictionary<string, string> headers, byte[] data, System.Action<IHttpRequest> onComplete)
        {
            IHttpRequest request = _httpFactory.CreateSecure(uri, method, headers, data, TimeoutMilliseconds);

            System.Action<IHttpRequest> requestHandle = (response) =>
            {
                if (RenewTokenNeeded(response))
                {
                    // On a 401 the caller's onComplete is never invoked.
                    return;
                }

                HandleFailureWithTokenValidation(false, response, uri, method, headers, data, onComplete);
            };

            request.Send(requestHandle);
        }

        /// <summary>
        /// Identical to CreateSecureRequest, except that queued retries are resent through this
        /// method; in this class, validateToken has no other effect.
        /// </summary>
        protected void SendSecureRequestWithTokenValidation(string uri, HttpMethod method, Dictionary<string, string> headers, byte[] data, System.Action<IHttpRequest> onComplete)
        {
            IHttpRequest request = _httpFactory.CreateSecure(uri, method, headers, data, TimeoutMilliseconds);

            System.Action<IHttpRequest> requestHandle = (response) =>
            {
                if (RenewTokenNeeded(response))
                {
                    return;
                }

                HandleFailureWithTokenValidation(true, response, uri, method, headers, data, onComplete);
            };

            request.Send(requestHandle);
        }

        /// <summary>
        /// Status treated the same as 0, as a connection failure rather than a busy server.
        /// </summary>
        const int _nativeTimeoutErrorCode = -1001;

        private void HandleFailureWithTokenValidation(bool validateToken, IHttpRequest response, string uri, HttpMethod method, Dictionary<string, string> headers, byte[] data, System.Action<IHttpRequest> onComplete)
        {
            // Only status 0, the native timeout code, 503 and 504 are retryable; any other
            // response, success or failure, goes to the caller's callback.
            if (!response.Succeeded && (
                response.StatusCode == 0 || response.StatusCode == _nativeTimeoutErrorCode ||
                response.StatusCode == 503 ||
                response.StatusCode == 504))
            {
                var failedRequest = new FailedRequest
                {
                    Uri = uri,
                    Method = method,
                    Headers = headers,
                    Data = data,
                    OnComplete = onComplete
                };

                // The caller's callback is held back until a later retry of this request gets a
                // non-retryable response.
                _failedRequests.Enqueue(failedRequest);

                UIPopupConnectionError popup = UIPopupConnectionError.Instance;

                if (popup != null)
                {
                    // The popup is already up, for example when a retry fails again: the
                    // reconnecting indicator is switched off and the user must press the button
                    // again.
                    if (_connectionErrorPopupOpen)
                    {
                        popup.DisplayReconnecting(false);
                    }
                    else
                    {
                        _connectionErrorPopupOpen = true;

                        // Captures validateToken from the failure that opened the popup, so every
                        // retry in this cycle is sent the same way.
                        _onRetryConnection =
                            () =>
                            {
                                popup.DisplayReconnecting(true);
                                RetryNextFailedRequest(validateToken);
                            };

                        popup.CenterButtonClicked += _onRetryConnection;

                        // Status 0 or the timeout code shows the connection-failed text; 503 and
                        // 504 show the server-busy text.
                        if (response.StatusCode == 0 || response.StatusCode == _nativeTimeoutErrorCode)
                        {
                            popup.Open(PopupMessage.ConnectionFailedTitle, PopupMessage.ConnectionFailedMessage, PopupMessage.ButtonRetry, true, false);
                        }
                        else
                        {
                            popup.Open(PopupMessage.ServerBusyTitle, PopupMessage.ServerBusyMessage, PopupMessage.ButtonRetry, true, false);
                        }
                    }
                }
            }
            else
            {
                if (onComplete != null)
                {
                    onComplete(response);
                }

                // Any non-retryable response resends the next queued request, so the queue drains
                // one request per response. For example, with three queued, the button resends
                // one, and the popup closes only after three such responses.
                if (_failedRequests.Count > 0)
                {
                    RetryNextFailedRequest(validateToken);
                }
                else if (_connectionErrorPopupOpen)
                {
                    UIPopupConnectionError popup = UIPopupConnectionError.Instance;
                    if (popup != null)
                    {
                        // Detaching the old handler stops it from also running when the popup is
                        // opened again.
                        popup.CenterButtonClicked -= _onRetryConnection;
                        popup.Close();
                    }

                    _connectionErrorPopupOpen = false;
                }
            }
        }

        private void RetryNextFailedRequest(bool validateToken)
        {
            // Resends at most one queued request and does nothing if the queue is empty.
            if (_failedRequests.Count > 0)
            {
                var request = _failedRequests.Dequeue();

                if (validateToken)
                {
                    SendSecureRequestWithTokenValidation(request.Uri, request.Method, request.Headers, request.Data, request.OnComplete);
                }
                else
                {
                    CreateSecureRequest(request.Uri, request.Method, request.Headers, request.Data, request.OnComplete);
                }
            }
        }
    }
}
