namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// Passed to the skills that fire when the character's turn starts.
    /// </summary>
    public class TurnStartInfos : BaseSkillInfos
    {
    }
}
