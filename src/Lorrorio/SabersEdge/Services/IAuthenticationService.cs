/*
 * Authentication service exposing a string UserID and an integer AccountID. Its login, account
 * check, migration, reset and server-time methods each return void and report through a callback.
 * The logins pass LoginData, the account check passes a bool, and server time passes a result plus
 * a string.
 */
using Lorrorio.SabersEdge.Data;
using System;

namespace Lorrorio.SabersEdge.Services
{
    public interface IAuthenticationService
    {
        string UserID { get; }
        int AccountID { get; }

        void LoginAsGuest(Action<LoginData> onComplete);
        void LoginWithFacebook(string userId, string accessToken, Action<LoginData> onComplete);
        void FacebookAccountExists(Action<bool> onComplete);
        void MigrateToFacebook(Action<AuthenticationServiceResult> onComplete);

        void ResetAccount(Action<AuthenticationServiceResult> onComplete);
        void GetServerTime(Action<AuthenticationServiceResult, string> onComplete);
    }
}
