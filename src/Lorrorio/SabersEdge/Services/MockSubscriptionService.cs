/*
 * Provides two ISubscriptionService implementations. The mock calls onComplete at once, reporting
 * success with the new-day flag set. The real service POSTs an empty body to the subscription tick
 * endpoint and passes on the decoded new-subscription-day flag. A failed request and a decode
 * failure both report Error with the flag false.
 */
using System;
using Lorrorio.Core;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Data;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Store;

namespace Lorrorio.SabersEdge.Services
{
	public class MockSubscriptionService : ISubscriptionService
	{
		void ISubscriptionService.Tick(Action<TickResult> onComplete)
		{
			onComplete(new TickResult(SubscriptionServiceResult.Success, true));
		}
	}

	public class SubscriptionService : BackendServiceBase, ISubscriptionService
	{
		void ISubscriptionService.Tick(Action<TickResult> onComplete)
		{
			var url = string.Format("{0}/store/subscription/tick", EndpointUrl);

			SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, new byte[0], delegate(IHttpRequest response)
			{
				if (!response.Succeeded)
				{
					onComplete(new TickResult(SubscriptionServiceResult.Error, false));
					return;
				}

				try {
				  var data = ThriftSerializer.Decode<ServiceResponseStoreSubscriptionTick>(response.ResponseData);
				  onComplete(new TickResult(SubscriptionServiceResult.Success, data.Is_new_subscription_day));
				} catch (Exception)
				{
					onComplete(new TickResult(SubscriptionServiceResult.Error, false));
				  return;
				}
			});
		}
	}
}
