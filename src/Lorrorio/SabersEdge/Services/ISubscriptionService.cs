using System;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Asks the server whether a subscription has started a new day.
    /// </summary>
    public interface ISubscriptionService
    {
        void Tick(Action<TickResult> onComplete);
    }
}
