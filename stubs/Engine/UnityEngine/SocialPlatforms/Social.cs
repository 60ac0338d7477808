// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms (Unity engine): no game service is signed in
// here, so a progress report is refused.
namespace UnityEngine.SocialPlatforms
{
    using System;

    /// <summary>
    /// Empty in this stub, whereas Unity's ILocalUser declares members such as authenticated and
    /// Authenticate.
    /// </summary>
    public interface ILocalUser
    {
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportProgress(string achievementID, double progress, Action<bool> callback);

        void ShowAchievementsUI();
    }

    internal sealed class LocalUser : ILocalUser
    {
    }

    internal sealed class Local : ISocialPlatform
    {
        private readonly ILocalUser _user = new LocalUser();

        public ILocalUser localUser
        {
            get { return _user; }
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            callback(false);
        }

        public void ShowAchievementsUI()
        {
        }
    }
}

namespace UnityEngine
{
    using System;
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        private static ISocialPlatform _active = new Local();

        public static ISocialPlatform Active
        {
            get { return _active; }
            set { _active = value; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            _active.ReportProgress(achievementID, progress, callback);
        }

        public static void ShowAchievementsUI()
        {
            _active.ShowAchievementsUI();
        }
    }
}
