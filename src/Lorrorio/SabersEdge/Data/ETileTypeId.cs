/*
 * Tile type ids are numbered by position, from DEFENCE 0 to EXOTIC_XENOLITH 52; no member has an
 * explicit value, so inserting one mid-list shifts every later number.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum ETileTypeId
    {
        DEFENCE,
        MOVE,
        ATTACK_AXE,
        ATTACK_BOMB,
        ATTACK_GLOVES,
        ATTACK_PISTOL,
        ATTACK_POLEARM,
        ATTACK_RIFLE,
        ATTACK_STAFF,
        ATTACK_SWORD,
        SPECIAL_HEAL,
        SPECIAL_METEOR,
        VARIATION_REINFORCEMENT,
        VARIATION_NO_DROP,
        VARIATION_NO_DROP_BLOCKING,
        VARIATION_GARBAGE,
        VARIATION_WALL,
        SPECIAL_LOCUST,
        SPECIAL_BLESSING,
        SPECIAL_BARREL,
        SPECIAL_CANNON,
        ATTACK_MACE,
        ATTACK_STEAM_GUN,
        SPECIAL_AIR_STRIKE,
        SPECIAL_RALLY,
        SPECIAL_SHOCKWAVE,
        SPECIAL_BACKSTAB,
        SPECIAL_RUM_HEALING,
        SPECIAL_GRAPE_SHOT,
        EXOTIC_EXTRA_ACTION,
        EXOTIC_EXTRA_DOUBLOONS,
        EXOTIC_EXTRA_STONES,
        EXOTIC_HEALING_POTION,
        /// <summary>
        /// VARIATION_EXOTIC is 33, between EXOTIC_HEALING_POTION 32 and SPECIAL_ZAP_GRENADE 34; the
        /// prefix groups interleave, so a group cannot be tested by a numeric range.
        /// </summary>
        VARIATION_EXOTIC,
        SPECIAL_ZAP_GRENADE,
        SPECIAL_TELEPORTING_STRIKE,
        SPECIAL_WHIRLWIND,
        SPECIAL_LIFE_DRAIN,
        SPECIAL_TOXIC_GAS,
        ATTACK_BOW,
        SPECIAL_BATTLE_CRY,
        SPECIAL_DART_PISTOL,
        ATTACK_EMPIRE_BOSS_MELEE,
        ATTACK_EMPIRE_BOSS_RANGE,
        SPECIAL_EMPIRE_BOSS_GEAR,
        SPECIAL_EMPIRE_BOSS_MEGADEFENCE,
        SPECIAL_GROUND_POUND,
        SPECIAL_THORNS,
        SPECIAL_INNER_EYE,
        /// <summary>
        /// SPECIAL_NONE is 49 and sits among the other members, not at 0, so the default of an
        /// unset field is DEFENCE.
        /// </summary>
        SPECIAL_NONE,
        ATTACK_XENOLITH_RANGE,
        ATTACK_XENOLITH_MELEE,
        EXOTIC_XENOLITH
    }
}
