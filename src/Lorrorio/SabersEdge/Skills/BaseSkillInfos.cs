namespace Lorrorio.SabersEdge.Skills
{
    /// <summary>
    /// What every skill trigger passes to the skill effects: the character whose skill fires and
    /// the stage it fights on.
    /// </summary>
    public class BaseSkillInfos
    {
        public CharacterComponent Character { get; set; }
        public StageManager StageManager { get; set; }
    }
}
