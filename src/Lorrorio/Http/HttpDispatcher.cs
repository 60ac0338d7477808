using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Lorrorio.Http
{
    /// <summary>
    /// Starts each request handed over and runs its completion from Update, so callbacks come on
    /// the frame loop and never on the thread that received the reply. While replies are awaited
    /// a frame lasts at most one frame's length of real time, so that a count of frames still
    /// measures time when frames pass quicker than on a device.
    /// </summary>
    public class HttpDispatcher : IndestructibleSingletonBehaviour<HttpDispatcher>, IHttpDispatcher
    {
        private readonly List<HttpRequest> _pending = new List<HttpRequest>();

        void IHttpDispatcher.AddRequest(HttpRequest request)
        {
            request.Begin();
            _pending.Add(request);
        }

        private void Update()
        {
            if (_pending.Count == 0)
            {
                return;
            }

            Task.WaitAny(_pending.Select(r => r.Exchanging).ToArray(), TimeSpan.FromSeconds(Time.unscaledDeltaTime));

            // A callback may send new requests; they are completed in a later frame.
            foreach (var request in _pending.Where(r => r.IsDone).ToList())
            {
                _pending.Remove(request);

                try
                {
                    request.Complete();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
