using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// Passed to the skills of a character that is attacked; Attacker is who hits it.
    /// </summary>
    public class DefendInfos : BaseSkillInfos
    {
        public AbilityType AbilityType { get; set; }
        public CharacterComponent Attacker { get; set; }
        public bool IsCritical { get; set; }
        public bool IsFumbled { get; set; }
    }
}
