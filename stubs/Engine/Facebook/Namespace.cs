// Stand-in for the Facebook SDK for Unity: its namespace, which AuthenticationService imports without using
// any of its members.
namespace Facebook
{
    /// <summary>Only gives the namespace a type, so that the scripts' using directive resolves.</summary>
    public static class FacebookNamespace
    {
    }
}
