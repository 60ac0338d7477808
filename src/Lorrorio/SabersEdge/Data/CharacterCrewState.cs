/*
 * Lists character crew states; InFight is 0, so an unset field reads as InFight.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum CharacterCrewState
    {
        InFight,
        InCrew,
        Locked
    }
}
