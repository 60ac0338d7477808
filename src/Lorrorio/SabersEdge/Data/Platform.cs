/*
 * Lists login platforms; None is 0 and the default, followed by Local and Facebook.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum Platform
    {
        None,
        Local,
        Facebook
    }
}
