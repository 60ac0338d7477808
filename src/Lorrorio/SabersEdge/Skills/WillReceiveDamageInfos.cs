using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// Passed to the skills of a character about to take damage, before defence and health change.
    /// Damage is positive; an effect may change it.
    /// </summary>
    public class WillReceiveDamageInfos : BaseSkillInfos
    {
        public AbilityType AbilityType { get; set; }
        public CharacterComponent Attacker { get; set; }
        public int Damage { get; set; }
    }
}
