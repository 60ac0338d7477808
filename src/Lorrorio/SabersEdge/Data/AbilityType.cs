/*
 * Lists ability kinds; None is 0 and the default, followed by attack, faction, special and move.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum AbilityType
    {
        None,
        AttackMelee,
        AttackRanged,
        Faction,
        Special,
        Move
    }
}
