/*
 * Stat kinds run 0 to 12 by position; FumbleHitRatio is pinned at 14, leaving 13 unnamed, and the
 * list ends with SpeedAtStart at 17.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum StatsType
    {
        AttackMelee,
        AttackRanged,
        Faction,
        Special,
        Health,
        HealingRatio,
        ShieldRatio,
        MeleeDefenseRatio,
        RangedDefenseRatio,
        SpecialDefenseRatio,
        FactionDefenseRatio,
        ResistanceRatio,
        CriticalHitRatio,
        FumbleHitRatio = 14,
        SpeedRatio,
        ModifierPow,
        SpeedAtStart
    }
}
