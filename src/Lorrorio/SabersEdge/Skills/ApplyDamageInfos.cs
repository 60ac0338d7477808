using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// Passed to the attacker's skills once its damage landed; Damage is the positive amount dealt.
    /// </summary>
    public class ApplyDamageInfos : BaseSkillInfos
    {
        public AbilityType AbilityType { get; set; }
        public int Damage { get; set; }
    }
}
