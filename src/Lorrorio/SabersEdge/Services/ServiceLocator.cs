/*
 * Keeps one service instance per type in a static dictionary keyed by the generic type argument.
 * The first registration for a type wins, and later ones are ignored.
 */
using System;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Services
{
    public static class ServiceLocator
    {
		private static Dictionary<Type, object> _services = new Dictionary<Type, object>();

		public static void Register<T>(T service)
		{
			var key = typeof(T);

			if (!_services.ContainsKey(key))
				_services[key] = service;
		}

		public static T Get<T>()
		{
			object service = null;
			// For an unregistered type, service stays null and Get returns null. ITuningService is
			// the exception: a MockTuningService is registered for it on first request.
			_services.TryGetValue(typeof(T), out service);

            // auto register mock tuning service when needed
            if (service == null && typeof(T) == typeof(ITuningService))
            {
                ServiceLocator.Register<ITuningService>(new MockTuningService());
                _services.TryGetValue(typeof(T), out service);
            }

            return (T)service;
		}
    }
}
