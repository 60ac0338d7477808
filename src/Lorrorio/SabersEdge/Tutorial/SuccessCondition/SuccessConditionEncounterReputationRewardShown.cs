/*
 * Completes a step on the first ReputationRewardShownEvent, through the generic
 * SuccessConditionOnEvent.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionEncounterReputationRewardShown : SuccessConditionOnEvent<ReputationRewardShownEvent>
    {

    }
}
