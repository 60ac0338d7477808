/// <summary>
/// The four directions a swipe can be classified into.
/// </summary>
public enum SwipeDirection
{
    Left,
    Right,
    Up,
    Down,
}
