using System;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;

namespace Lorrorio.SabersEdge.Services
{
    public class KillSwitchService : BackendServiceBase, IKillSwitchService
    {
        /// <summary>
        /// Up only when the server answers that the services are enabled. A failed request or an
        /// answer that does not decode counts as Down, so nothing is bought or saved on a server
        /// that cannot say it is up.
        /// </summary>
        void IKillSwitchService.RequestKillSwitch(Action<KillSwitchResult> onComplete)
        {
            var url = string.Format("{0}/killswitch", EndpointUrl);

            SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders, new byte[0], response =>
            {
                if (!response.Succeeded)
                {
                    onComplete(KillSwitchResult.Down);
                    return;
                }

                ServiceResponseKillSwitch killSwitch = null;
                try
                {
                    killSwitch = ThriftSerializer.Decode<ServiceResponseKillSwitch>(response.ResponseData);
                }
                catch (DecodeFailedException)
                {
                    onComplete(KillSwitchResult.Down);
                    return;
                }

                onComplete(killSwitch.Enabled ? KillSwitchResult.Up : KillSwitchResult.Down);
            });
        }
    }
}
