/*
 * Result of a behavior tree tick: failed, succeeded, or still running.
 */
namespace BehaviorTree
{
    public enum BehaviorReturnCode
    {
        Failure,
        Success,
        Running
    }
}
