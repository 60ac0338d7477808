/*
 * Lists effect kinds by position; None is 0 and the default, CriticalHit is 1 and
 * EpicIgnoreDefence is 31.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum EffectType
    {
        None,
        CriticalHit,
        Poison,
        Stun,
        DisableMelee,
        DisableRanged,
        DisableSpecial,
        DisableDefence,
        Root,
        IgnoreDefence,
        RearRankPenalty,
        ReloadDelay,
        PowerModifier,
        FocusRemoval,
        DefenceDamage,
        StatBuff,
        Wounded,
        /// <summary>
        /// ImmunityPoison through ImmunityWounded take the values 17 to 20.
        /// </summary>
        ImmunityPoison,
        ImmunityStun,
        ImmunityRoot,
        ImmunityWounded,
        RegenHealth,
        RemoveDefence,
        BoostDefence,
        ToxicGas,
        /// <summary>
        /// The Epic members occupy 25 to 31 at the end of the list.
        /// </summary>
        EpicWounded,
        EpicStun,
        EpicBuff,
        EpicHeal,
        EpicReloadDelay,
        EpicPoison,
        EpicIgnoreDefence

    }
}
