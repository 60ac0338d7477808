namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// What a skill effect condition tests: the acting character, the character the effect would
    /// reach and how the action went.
    /// </summary>
    public class ConditionInfos
    {
        public CharacterComponent Character { get; set; }
        public CharacterComponent Target { get; set; }
        public AbilityType AbilityType { get; set; }
        public bool IsFocus { get; set; }
        public bool IsCritical { get; set; }
        public bool IsFumbled { get; set; }
    }
}
