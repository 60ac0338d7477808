/*
 * Quest states have pinned values Locked 0, InProgress 2 and Completed 3; 1 has no member, so a
 * stored 1 casts to an unnamed value.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum QuestStateType
    {
        Locked = 0,
        InProgress = 2,
        Completed = 3
    }

}
