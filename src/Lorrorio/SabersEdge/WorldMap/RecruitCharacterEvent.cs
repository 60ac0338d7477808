/*
 * Parameterless UnityEvent subclass declared as its own named event type.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.WorldMap
{
    public class RecruitCharacterEvent : UnityEvent
    {
    }
}
