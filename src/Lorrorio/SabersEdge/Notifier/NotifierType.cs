/*
 * Lists notifier kinds, from Navigation 0 through Inbox 4.
 */
namespace Lorrorio.SabersEdge.Notifier
{
    public enum NotifierType
    {
        Navigation, 
        Crew,
        Loot,
        Forge,
        Inbox
    }
}
