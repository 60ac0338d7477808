using System;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Asks the server whether the game's services are up: the store and the saves are used only
    /// while they are.
    /// </summary>
    public interface IKillSwitchService
    {
        void RequestKillSwitch(Action<KillSwitchResult> onComplete);
    }
}
