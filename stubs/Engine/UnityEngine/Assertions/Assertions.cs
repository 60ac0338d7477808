// Stand-in for UnityEngine.Assertions (Unity engine): its namespace, which ContentUpdateEvents imports without
// using any of its members.
namespace UnityEngine.Assertions
{
    /// <summary>Only gives the namespace a type, so that the scripts' using directive resolves.</summary>
    public static class AssertionsNamespace
    {
    }
}
