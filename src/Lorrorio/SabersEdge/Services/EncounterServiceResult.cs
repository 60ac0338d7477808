/*
 * Lists encounter service outcomes; Error is 0 and the default, and NotEnoughEnergy is a separate
 * case at 3.
 */
namespace Lorrorio.SabersEdge.Services
{
    public enum EncounterServiceResult
    {
        Error,
        Failure,
        Success,
        NotEnoughEnergy
    }
}
