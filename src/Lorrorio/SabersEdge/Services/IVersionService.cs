using System;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Asks the server whether this build of the game may still be played.
    /// </summary>
    public interface IVersionService
    {
        void CheckVersion(Action<VersionServiceResult> onComplete);
    }
}
