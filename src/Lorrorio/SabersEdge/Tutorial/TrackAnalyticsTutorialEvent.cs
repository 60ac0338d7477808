/*
 * When disabled, reports a tutorial funnel step to the data tracker with all spaces removed from
 * the tracking id; a null or empty id sends nothing.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial
{
    public class TrackAnalyticsTutorialEvent : MonoBehaviour
    {
        [SerializeField]
        private string _trackingId;

        private void OnDisable()
        {
            if (!string.IsNullOrEmpty(_trackingId))
            {
                DataTracker.Instance.OnTutorialFunnelStep(_trackingId.Replace(" ", string.Empty));
            }
        }
    }
}
