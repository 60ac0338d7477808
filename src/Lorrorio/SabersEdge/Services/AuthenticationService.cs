/*
 * Logs the player into the backend either as a guest or with a Facebook token, and also checks for
 * an existing Facebook account, migrates to one, resets a test account and reads the server time.
 * Guest login first gets an identifier from GetIdentifier, which reuses one saved on the device or
 * asks the server and saves its answer, and then posts the same init request the Facebook path
 * sends at once. Every request body is a Thrift binary message, and every result goes back through
 * a callback. Only the two login paths write _userId and _accountId, and they stay empty and -1
 * until a login response decodes.
 */
#region

using System;
using System.Security.Cryptography;
using System.Text;
using Facebook;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Store;
using Lorrorio.Unity.BuildTools;

#endregion

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Holds the identity of the logged-in player for the session; both ids are read through the
    /// IAuthenticationService interface.
    /// </summary>
    public class AuthenticationService : BackendServiceBase, IAuthenticationService
    {
        #region Fields

        /// <summary>
        /// Appended to the device's unique id in HashIdentifier, so requests carry a salted SHA-256
        /// hash in Device_identifier instead of SystemInfoConfig.UniqueUserId itself.
        /// </summary>
        private const string Salt = "<device-id-salt>";

        private string _userId = string.Empty;
        /// <summary>
        /// -1 means no login response has been decoded yet; it is replaced only by a
        /// server-supplied Account_id.
        /// </summary>
        private int _accountId = -1;

        #endregion

        #region Constructors

        public AuthenticationService()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Explicit interface implementation, so the value is reachable only through an
        /// IAuthenticationService reference and not through the concrete class.
        /// </summary>
        string IAuthenticationService.UserID
        {
            get { return _userId; }
        }

        int IAuthenticationService.AccountID
        {
            get { return _accountId; }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Runs two requests in a chain: GetIdentifier resolves a guest identifier, and only then
        /// is /player/init posted; any failure along the way ends in a single Failure callback.
        /// </summary>
        void IAuthenticationService.LoginAsGuest(System.Action<LoginData> onComplete)
        {
            GetIdentifier(id =>
            {
                // A null id covers a saved id that is missing together with a failed or
                // undecodable identifier request, so no init request is sent then.
                if (string.IsNullOrEmpty(id))
                {
                    onComplete(new LoginData { Result = AuthenticationServiceResult.Failure });
                    return;
                }

                // Set before the request so the guest id is held even if init later fails; a
                // successful response replaces it with the server's account identifier.
                _userId = id;

                string url = string.Format("{0}/player/init", EndpointUrl);

                // Offset of the local zone at the current moment, so daylight saving in effect now
                // is included.
                var now = System.TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);

                // Builds a sign plus two-digit hours and minutes; for example, an offset of 5 h 30
                // min gives "+05:30" and UTC gives "+00:00".
                string timeZoneOffset = string.Format("{0}{1:00}:{2:00}", now.Hours >= 0 ? "+" : "-", Math.Abs(now.Hours), now.Minutes);

                // Differs from the Facebook request in carrying TimeZone and no Facebook_token.
                ServiceRequestInit request = new ServiceRequestInit
                {
                    Identifier = _userId,
                    Platform = BuildInfo.AppBuildTargetPlatform.ToString(),
                    Application_id = BuildInfo.ServiceDataValueAsString(ServiceId.LorrorioGameGateway, ConfiguredItem.app, "AppId"),
                    TimeZone = timeZoneOffset,
                    SwrveUserId = SwrveComponent.Instance.SDK.UserId,
                    Device_identifier = HashIdentifier(SystemInfoConfig.UniqueUserId)
                };

                var body = ThriftSerializer.Encode(request, ThriftFormat.Binary);

                // Uses CreateSecureRequest with kThriftHeaders rather than
                // SendSecureRequestWithTokenValidation with AuthenticatedHeaders, which the calls
                // made after login use.
                CreateSecureRequest(url, HttpMethod.POST, kThriftHeaders, body, response =>
                {
                    if (!response.Succeeded)
                    {
                        onComplete(new LoginData { Result = AuthenticationServiceResult.Failure });
                        return;
                    }

                    // Here a transport failure and a decode failure both report Failure, so a
                    // caller cannot tell them apart on this path.
                    try
                    {
                        ServiceResponseInit serviceResponseInit = ThriftSerializer.Decode<ServiceResponseInit>(response.ResponseData);

                        _userId = serviceResponseInit.Account.Identifier;
                        _accountId = serviceResponseInit.Account.Account_id;
                        onComplete(new LoginData { Result = AuthenticationServiceResult.Success, ServerAccount = serviceResponseInit.Account, ServerProfile = serviceResponseInit.Profile, ServerItemInventory = serviceResponseInit.Inventory, ServerTimeISO = serviceResponseInit.DateISO });
                    }
                    catch (DecodeFailedException)
                    {
                        onComplete(new LoginData { Result = AuthenticationServiceResult.Failure });
                        return;
                    }
                });
            });
        }

        /// <summary>
        /// Same init endpoint as guest login, but the caller supplies the identifier and the
        /// Facebook access token, and no identifier lookup runs first.
        /// </summary>
        void IAuthenticationService.LoginWithFacebook(string userId, string accessToken, System.Action<LoginData> onComplete)
        {
            string url = string.Format("{0}/player/init", EndpointUrl);
            // Stored before the request, so if the request fails the passed userId remains while
            // _accountId keeps its previous value.
            _userId = userId;

            ServiceRequestInit request = new ServiceRequestInit
            {
                Identifier = userId,
                Platform = BuildInfo.AppBuildTargetPlatform.ToString(),
                Application_id = BuildInfo.ServiceDataValueAsString(ServiceId.LorrorioGameGateway, ConfiguredItem.app, "AppId"),
                Facebook_token = accessToken,
                SwrveUserId = SwrveComponent.Instance.SDK.UserId,
                Device_identifier = HashIdentifier(SystemInfoConfig.UniqueUserId)
            };
            var body = ThriftSerializer.Encode(request, ThriftFormat.Binary);

            CreateSecureRequest(url, HttpMethod.POST, kThriftHeaders, body, response =>
            {
                if (!response.Succeeded)
                {
                    // Unlike guest login, a transport failure reports Error, while a decode
                    // failure further down reports Failure.
                    onComplete(new LoginData() { Result = AuthenticationServiceResult.Error });
                    return;
                }

                ServiceResponseInit initResponse = null;

                try
                {
                    initResponse = ThriftSerializer.Decode<ServiceResponseInit>(response.ResponseData);
                }
                catch (DecodeFailedException)
                {
                    onComplete(new LoginData { Result = AuthenticationServiceResult.Failure });
                    return;
                }

                // Decoding happens in its own try so that only the decode is guarded; the server's
                // account identifiers then overwrite the ones set before the request.
                _userId = initResponse.Account.Identifier;
                _accountId = initResponse.Account.Account_id;
                onComplete(new LoginData{Result = AuthenticationServiceResult.Success, ServerAccount = initResponse.Account, ServerProfile = initResponse.Profile, ServerItemInventory = initResponse.Inventory, ServerTimeISO = initResponse.DateISO});
            });
        }

        /// <summary>
        /// Asks whether an account exists for the current FB.AccessToken.
        /// </summary>
        void IAuthenticationService.FacebookAccountExists(System.Action<bool> onComplete)
        {
            string url = string.Format("{0}/player/exists", EndpointUrl);
            ServiceRequestExists request = new ServiceRequestExists
            {
                Facebook_token = FB.AccessToken
            };
            var body = ThriftSerializer.Encode(request, ThriftFormat.Binary);

            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, body, (response) =>
            {
                // A transport failure, a decode failure and a real "does not exist" all report
                // false, so false does not prove the account is absent.
                if (response.Succeeded)
                {
                    try
                    {
                        // Decode suceeded, pass player exists/doesnt exist
                        ServiceResponseExists existsResponse = ThriftSerializer.Decode<ServiceResponseExists>(response.ResponseData);
                        onComplete(existsResponse.Exists);
                    }
                    catch (DecodeFailedException)
                    {
                        onComplete(false);
                    }
                }
                else
                {
                    onComplete(false);
                }
            });
        }

        /// <summary>
        /// Sent as PUT with the current Facebook token and platform; success is judged by the
        /// response status alone, and the body is never decoded.
        /// </summary>
        void IAuthenticationService.MigrateToFacebook(System.Action<AuthenticationServiceResult> onComplete)
        {
            string url = string.Format("{0}/player/migrate", EndpointUrl);
            ServiceRequestMigrate request = new ServiceRequestMigrate
            {
                Facebook_token = FB.AccessToken,
                Platform = BuildInfo.AppBuildTargetPlatform.ToString()
            };

            var body = ThriftSerializer.Encode(request, ThriftFormat.Binary);

            SendSecureRequestWithTokenValidation(url, HttpMethod.PUT, AuthenticatedHeaders, body, (response) =>
            {
                if (!response.Succeeded)
                {
                    onComplete(AuthenticationServiceResult.Error);
                    return;
                }

                onComplete(AuthenticationServiceResult.Success);
            });
        }

        void IAuthenticationService.ResetAccount(System.Action<AuthenticationServiceResult> onComplete)
        {
            // In release builds this reports Error straight away, with no network call.
            if (BuildInfo.AppBuildIsRelease)
            {
                // This should NEVER be attempted - server will reject it unless in Test/QA mode
                onComplete(AuthenticationServiceResult.Error);
                return;
            }

            string url = string.Format("{0}/qa/reset", EndpointUrl);
            // DELETE with an empty body; the result depends only on whether the response
            // succeeded.
            SendSecureRequestWithTokenValidation(url, HttpMethod.DELETE, AuthenticatedHeaders, new byte[] { }, (response) =>
            {
                if (!response.Succeeded)
                {
                    onComplete(AuthenticationServiceResult.Error);
                    return;
                }

                onComplete(AuthenticationServiceResult.Success);
            });
        }

        void IAuthenticationService.GetServerTime(System.Action<AuthenticationServiceResult, string> onComplete)
        {
            string url = string.Format("{0}/time", EndpointUrl);

            // With no account loaded, the method returns without sending a request and without
            // invoking onComplete.
            if (DataManager.Instance.Account == null)
            {
                return;
            }

            SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders, new byte[] { }, response =>
            {
                if (!response.Succeeded)
                {
                    onComplete(AuthenticationServiceResult.Error, null);
                    return;
                }

                try
                {
                    // On success the callback receives the server time as the decoded DateISO
                    // string; every failure path passes null with Error.
                    ServiceResponseServerTimeISO serviceResponseServerTimeIso = ThriftSerializer.Decode<ServiceResponseServerTimeISO>(response.ResponseData);
                    onComplete(AuthenticationServiceResult.Success, serviceResponseServerTimeIso.DateISO);
                }
                catch (DecodeFailedException)
                {
                    onComplete(AuthenticationServiceResult.Error, null);
                }
            });
        }

        /// <summary>
        /// Resolves the guest identifier: a saved id is returned at once, otherwise the server
        /// derives one from the hashed device id and the answer is saved; null is returned on any
        /// failure.
        /// </summary>
        private void GetIdentifier(System.Action<string> onComplete)
        {
            var savedId = SystemInfoConfig.ReadGeneratedId();

            // An empty saved value is treated the same as none, so a new identifier is requested.
            if (!string.IsNullOrEmpty(savedId))
            {
                onComplete(savedId);
                return;
            }

            string url = string.Format("{0}/player/identifier", EndpointUrl);

            ServiceRequestDetermineGuestIdentifier request = new ServiceRequestDetermineGuestIdentifier
            {
                Device_identifier = HashIdentifier(SystemInfoConfig.UniqueUserId)
            };
            var body = ThriftSerializer.Encode(request, ThriftFormat.Binary);

            CreateSecureRequest(url, HttpMethod.POST, kThriftHeaders, body, response =>
            {
                if (!response.Succeeded)
                {
                    onComplete(null);
                    return;
                }

                try
                {
                    ServiceResponseDetermineGuestIdentifier sr = ThriftSerializer.Decode<ServiceResponseDetermineGuestIdentifier>(response.ResponseData);

                    // Persisting the identifier makes later calls return at the saved-id check
                    // without a network request.
                    SystemInfoConfig.WriteGeneratedId(sr.Guest_identifier);

                    onComplete(sr.Guest_identifier);
                }
                catch (DecodeFailedException)
                {
                    onComplete(null);
                }
            });
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Returns SHA-256 of the UTF-8 bytes of id followed by Salt as lowercase hex; the 32-byte
        /// digest always gives 64 characters.
        /// </summary>
        private string HashIdentifier(string id)
        {
            byte[] encoded = Encoding.UTF8.GetBytes(string.Format("{0}{1}", id, Salt));

            SHA256 sha256 = new SHA256Managed();
            byte[] hash = sha256.ComputeHash(encoded);

            StringBuilder hexBuilder = new StringBuilder();
            foreach (byte b in hash)
            {
                // Two lowercase hex digits per byte with a leading zero, so 0x0A becomes "0a" and
                // 0xFF becomes "ff".
                hexBuilder.Append(string.Format("{0:x2}", b));
            }

            return hexBuilder.ToString();
        }

        #endregion
    }
}
