using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// The outcome of one action on one character, as its floating text shows it: the amount
    /// (negative for damage) and what changed it.
    /// </summary>
    public class ActionInfos
    {
        public ActionInfos()
        {
            TextType = HealthTextComponent.TextType.Damage;
            FactionDamageModifier = 1f;
            FactionPartyDamageModifier = 1f;
        }

        public int Amount { get; set; }
        public HealthTextComponent.TextType TextType { get; set; }

        public bool IsCritical { get; set; }
        public bool IsFumbled { get; set; }

        /// <summary>
        /// The attacker's faction, whose flag the text shows next to a faction or party bonus.
        /// </summary>
        public Faction Faction { get; set; }
        public bool IsFactionIncreased { get; set; }
        public bool IsFactionDecreased { get; set; }
        public float FactionDamageModifier { get; set; }
        public bool IsFactionParty { get; set; }
        public float FactionPartyDamageModifier { get; set; }

        public bool IsResisted { get; set; }
        public string ResistedBuffName { get; set; }

        public string TraitNamePlayer { get; set; }
        public string TraitNameEnemy { get; set; }

        /// <summary>
        /// A text that only names a trait or a resisted buff is shown without an amount; any other
        /// text with a zero amount is not shown.
        /// </summary>
        public bool NeedsAmount
        {
            get { return !IsResisted && string.IsNullOrEmpty(TraitNamePlayer) && string.IsNullOrEmpty(TraitNameEnemy); }
        }
    }
}
