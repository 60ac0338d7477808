/*
 * Completes a step on the first OnGoingBackToWorldMapEvent, through the generic
 * SuccessConditionOnEvent.
 */
using Lorrorio.SabersEdge.Events;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionOnGoingBackToWorldMap : SuccessConditionOnEvent<OnGoingBackToWorldMapEvent>
    {
    }
}
