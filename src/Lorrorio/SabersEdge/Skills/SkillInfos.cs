using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// The action a command executes: the ability, how strong the link was (Force, combo, focus)
    /// and the board around it.
    /// </summary>
    public class SkillInfos : BaseSkillInfos
    {
        /// <summary>
        /// The character's skill level for the ability.
        /// </summary>
        public int Level { get; set; }
        public bool IsFocus { get; set; }
        public AbilityType AbilityType { get; set; }
        public int Force { get; set; }
        public bool IsCombo { get; set; }
        /// <summary>
        /// The command runs again, as a repeat of the same link.
        /// </summary>
        public bool IsRepeat { get; set; }
        /// <summary>
        /// Extra power of a combo as a ratio: 0.5 gives half as much again.
        /// </summary>
        public float ComboBonus { get; set; }
        public int GridMeleeTilesCount { get; set; }
        public int GridRangedTilesCount { get; set; }
        public int GridSpecialTilesCount { get; set; }
        public int GridDefenseTilesCount { get; set; }
        public QuestType QuestType { get; set; }
        /// <summary>
        /// Fighters on the character's side, itself included, of the character's faction.
        /// </summary>
        public int SameFactionQuantity { get; set; }
    }
}
