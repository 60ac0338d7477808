using System;
using System.Collections.Generic;
using Lorrorio.GST;

namespace Lorrorio.Facebook
{
    /// <summary>
    /// The game's entry to the Facebook SDK: initialises it and logs the player in with the permissions asked.
    /// </summary>
    public static class FacebookFacade
    {
        /// <summary>
        /// Success at once when already logged in. Otherwise, when login is asked for, the SDK's login answers:
        /// an error fails the call, and a login that gives no access is taken as cancelled by the player.
        /// </summary>
        public static void Initialize(FBPermissions permissions, Action<ResultStatus, string> onComplete, bool login, bool allowLoginUI)
        {
            FB.Init(() =>
            {
                if (FB.IsLoggedIn)
                {
                    onComplete(ResultStatus.Success, null);
                }
                else if (!login || !allowLoginUI)
                {
                    onComplete(ResultStatus.NotLoggedIn, null);
                }
                else
                {
                    FB.Login(Scope(permissions), result =>
                    {
                        if (!string.IsNullOrEmpty(result.Error))
                        {
                            onComplete(ResultStatus.Failure, result.Error);
                        }
                        else
                        {
                            onComplete(FB.IsLoggedIn ? ResultStatus.Success : ResultStatus.UserCancelled, null);
                        }
                    });
                }
            });
        }

        /// <summary>
        /// The permissions as the comma-separated scope the SDK takes.
        /// </summary>
        private static string Scope(FBPermissions permissions)
        {
            var names = new List<string>();
            foreach (FBPermissions permission in Enum.GetValues(typeof(FBPermissions)))
            {
                if (permission != FBPermissions.none && (permissions & permission) == permission)
                {
                    names.Add(permission.ToString());
                }
            }

            return string.Join(",", names.ToArray());
        }
    }
}
