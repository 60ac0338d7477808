namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Whether a buff helps or harms; STATS is a plain change of stats, such as a trait's.
    /// </summary>
    public enum BuffConnotation
    {
        Positive,
        Negative,
        STATS
    }
}
