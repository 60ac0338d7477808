namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// Passed to the skills of a character that was healed; Healer is who healed it.
    /// </summary>
    public class HealInfos : BaseSkillInfos
    {
        public CharacterComponent Healer { get; set; }
        public int Amount { get; set; }
    }
}
