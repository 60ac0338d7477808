/*
 * Play direction values, where Reverse and Forward carry signs -1 and +1.
 */
namespace AnimationOrTween
{
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
