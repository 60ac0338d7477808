/*
 * Holds a subscription tick's outcome and a flag, both set only by the constructor;
 * SubscriptionService fills the flag from the server's new-subscription-day field.
 */
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Data;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Store;

namespace Lorrorio.SabersEdge.Services
{
	public class TickResult
	{
		public TickResult(SubscriptionServiceResult result, bool newMessageAvailable)
		{
			Result = result;
			NewMessageAvailable = newMessageAvailable;
		}

		public SubscriptionServiceResult Result { get; private set; }
		public bool NewMessageAvailable { get; private set; }
	}
}
