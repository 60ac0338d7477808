namespace Lorrorio.SabersEdge
{
    /// <summary>
    /// The shots of a turn's camera intro: the fighter who acts, then, on the enemy's turn, the
    /// fighter it aims at.
    /// </summary>
    public enum ECameraType
    {
        Actor,
        Target
    }
}
