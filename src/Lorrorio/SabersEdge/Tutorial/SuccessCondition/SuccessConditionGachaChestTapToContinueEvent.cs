/*
 * Completes a step on the first GachaChestTapToContinueEvent, through the generic
 * SuccessConditionOnEvent.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionGachaChestTapToContinueEvent : SuccessConditionOnEvent<GachaChestTapToContinueEvent>
    {
    }
}
