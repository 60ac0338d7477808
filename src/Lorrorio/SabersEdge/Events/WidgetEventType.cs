/*
 * Lists widget event kinds from Continue 0 through Recruit 3.
 */
namespace Lorrorio.SabersEdge.Events
{
    public enum WidgetEventType
    {
        Continue,
        Crew,
        Upgrade,
        Recruit
    }
}
