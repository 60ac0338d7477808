/*
 * Lists fourteen perk kinds numbered by position, from WeaponResist 0 through Nimble 13;
 * WeaponResist is the default.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum PerkType
    {
        WeaponResist,
        FactionKiller,
        QuickRecovery,
        IronHealth,
        Resilient,
        Ruthless,
        ThickSkin, 
        BulletProof,
        Defender,
        NightOwl,
        Mate,
        Veteran,
        Plunderer,
        Nimble
    }
}
