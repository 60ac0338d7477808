namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// An action outcome on a target, for a buff effect to say whether it played a part in it.
    /// </summary>
    public class BuffEffectTextDisplayInfos
    {
        public ActionOutcomeType ActionType { get; set; }
        public CharacterComponent Target { get; set; }
    }
}
