using Lorrorio.SabersEdge.Notifier;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    /// <summary>
    /// Wires the time-limited events as the scene starts: one dispatcher shared by the controller
    /// and everything that listens for events (the notifier, the world banner, the world data), and
    /// the controller's event service (the registered one, else the backend's). Listeners missing
    /// from the scene are skipped; the boot's RetreiveEventsBootStep then asks the controller's
    /// service for the events.
    /// </summary>
    public class TimeLimitedEventContext : MonoBehaviour
    {
        private ITimeLimitedEventDispatcher _dispatcher;

        private void Awake()
        {
            _dispatcher = new TimeLimitedEventDispatcher();

            ITimeLimitedEventController controller = FindObjectOfType<TimeLimitedEventController>();
            if (controller != null)
            {
                controller.TimeLimitedEventDispatcher = _dispatcher;
                controller.EventService = ServiceLocator.Get<IEventService>() ?? new EventService();
            }

            NotifierController notifier = FindObjectOfType<NotifierController>();
            if (notifier != null)
            {
                notifier.TimeLimitedEventDispatcher = _dispatcher;
            }

            UIWorldBannerComponent banner = FindObjectOfType<UIWorldBannerComponent>();
            if (banner != null)
            {
                banner.TimeLimitedEventDispatcher = _dispatcher;
            }

            WorldDataComponent worldData = FindObjectOfType<WorldDataComponent>();
            if (worldData != null)
            {
                worldData.TimeLimitedEventDispatcher = _dispatcher;
            }
        }
    }
}
