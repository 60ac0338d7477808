using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// Passed to the skills of a character that took damage; Damage is the positive amount taken.
    /// </summary>
    public class ReceiveDamageInfos : BaseSkillInfos
    {
        public AbilityType AbilityType { get; set; }
        public CharacterComponent Attacker { get; set; }
        public int Damage { get; set; }
    }
}
