using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// Passed to the attacker's skills when it hits a target; the effects receive the target.
    /// </summary>
    public class AttackInfos : BaseSkillInfos
    {
        public AbilityType AbilityType { get; set; }
        public bool IsCritical { get; set; }
        public bool IsFumbled { get; set; }
        public bool IsFocus { get; set; }
    }
}
