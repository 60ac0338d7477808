/*
 * Unity event type that passes a single EventInfo to its listeners.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.WorldMap
{
    public class SideQuestBannerClickedEvent : UnityEvent<EventInfo>
    {
    }
}
