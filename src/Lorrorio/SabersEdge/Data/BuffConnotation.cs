namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Whether a buff helps or harms.
    /// </summary>
    public enum BuffConnotation
    {
        Positive,
        Negative
    }
}
