// Stand-in for the Motion.Tween plug-in: its namespace, which DialogueSequence imports without using any of
// its members.
namespace Motion.Tween
{
    /// <summary>Only gives the namespace a type, so that the scripts' using directive resolves.</summary>
    public static class MotionTweenNamespace
    {
    }
}
