/*
 * Whether to do nothing, or to enable the object and then play it.
 */
namespace AnimationOrTween
{
    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay,
    }
}
