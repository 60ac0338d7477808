namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// Passed to the skills that fire when the fight starts.
    /// </summary>
    public class GameStartInfos : BaseSkillInfos
    {
    }
}
