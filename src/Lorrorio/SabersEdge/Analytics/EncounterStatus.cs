/*
 * Lists three encounter outcomes; Won is 0 and is the default value.
 */
namespace Lorrorio.SabersEdge.Analytics
{
    public enum EncounterStatus
    {
        Won,
        Lost,
        Abandoned
    }
}
