/*
 * Login controller: guest login, Facebook login and reset each take a callback that receives a
 * LoginResult; LoadGame takes nothing.
 */
using Lorrorio.SabersEdge.Data;
using System;

namespace Lorrorio.SabersEdge
{
    public interface ILoginController
    {
        void LoginAsGuest(Action<LoginResult> onComplete);
        void LoginWithFacebook(Action<LoginResult> onComplete);
        void ResetAccount(Action<LoginResult> onComplete);
        void LoadGame();
    }
}
