/*
 * Lists login event kinds; LoginCompleted is the only member, with value 0.
 */
namespace Lorrorio.SabersEdge.Events
{
    public enum LoginEventType
    {
        LoginCompleted
    }
}
