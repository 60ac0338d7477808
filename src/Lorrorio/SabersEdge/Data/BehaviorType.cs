/*
 * Lists behavior kinds; Default is 0, followed by Tutorial1 and EmpireBoss.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum BehaviorType
    {
        Default,
        Tutorial1,
        EmpireBoss
    }
}
